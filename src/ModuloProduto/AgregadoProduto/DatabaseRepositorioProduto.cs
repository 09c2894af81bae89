/*
 * Database-backed repository for products that builds on a versioned base repository with
 * identities, which receives every factory except the name query. It adds two things: new
 * identities drawn from an integer generator scoped to the Produto type, and a name-existence
 * check through a query created once in the constructor. The read-only interface's existence check
 * forwards to the base implementation, so both interfaces use the same lookup.
 */
using Solribex.Dominio.Modelo;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoProduto
{
    internal sealed class DatabaseRepositorioProduto : BancoDadosRepositorioVersionadoComIdentidade<Produto, ProdutoSnapshot, IdentidadeProduto>,
        RepositorioProduto,
        RepositorioLeituraProduto
    {
        /// <summary>
        /// Built once from its factory and reused by every NomeExiste call; it takes a name string
        /// and returns whether a stored product has it.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioProduto(
            Int32IdentityGenerator<ByTypeIdentityScope<Produto>> identityGenerator,
            CreateTableFactory<Produto> createTableFactory,
            ExistsFactory<Produto, IdentidadeProduto> existsFactory,
            NameExistsFactory<Produto> nameExistsFactory,
            InsertOneEntityFactory<Produto> insertOneFactory,
            FindOneEntityFactory<ProdutoSnapshot, IdentidadeProduto> findOneFactory,
            UpdateOneEntityFactory<ProdutoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ProdutoSnapshot, IdentidadeProduto> deleteOneFactory,
            ConnectionManager connectionManager
        ) : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        {
            // The name factory stays in this class, while all other factories go to the base
            // constructor.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeProduto> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            // Each call draws the next integer from the generator and wraps it, so every call
            // consumes one number.
            int value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeProduto(value);
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            // Only the raw string inside the name is sent to the query.
            return nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        /// <summary>
        /// Explicit implementation for the read interface that delegates to the base class Existe,
        /// keeping a single existence check.
        /// </summary>
        Task<bool> RepositorioLeituraProduto.Existe(IdentidadeProduto identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
    }
}
