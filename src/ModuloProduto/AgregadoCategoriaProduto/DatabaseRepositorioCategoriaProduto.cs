/*
 * Serves product categories from the database on top of a versioned repository base. The
 * constructor hands the identity generator, factories and connection manager to the base. It also
 * builds the name-existence query once and keeps it for every NomeExiste call. CriarNovaIdentidade
 * draws the next integer from the generator and wraps it as a category identity. The read-only
 * repository's Existe is forwarded to the inherited check.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoCategoriaProduto
{
    using Estrutura.Modelo.ModuloProduto;
    using Modelo.ModuloProduto.AgregadoCategoriaProduto;
    using Solribex.Domain.Infrastructure.IdentityGeneration;

    internal sealed class DatabaseRepositorioCategoriaProduto
        : BancoDadosRepositorioVersionadoComIdentidade<CategoriaProduto, CategoriaProdutoSnapshot, IdentidadeCategoriaProduto>,
          RepositorioCategoriaProduto,
          RepositorioLeituraCategoriaProduto
    {
        /// <summary>
        /// Built once in the constructor; the query takes the name string and yields whether it is
        /// already stored.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioCategoriaProduto(Int32IdentityGenerator<ByTypeIdentityScope<CategoriaProduto>> identityGenerator,
                                                   CreateTableFactory<CategoriaProduto> createTableFactory,
                                                   ExistsFactory<CategoriaProduto, IdentidadeCategoriaProduto> existsFactory,
                                                   NameExistsFactory<CategoriaProduto> nameExistsFactory,
                                                   Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<CategoriaProduto> insertOneFactory,
                                                   Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<CategoriaProdutoSnapshot, IdentidadeCategoriaProduto> findOneFactory,
                                                   Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<CategoriaProdutoSnapshot> updateOneFactory,
                                                   Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<CategoriaProdutoSnapshot, IdentidadeCategoriaProduto> deleteOneFactory,
                                                   ConnectionManager connectionManager) :
            base(identityGenerator,
                 createTableFactory,
                 existsFactory,
                 insertOneFactory,
                 findOneFactory,
                 updateOneFactory,
                 deleteOneFactory,
                 connectionManager)
            => nameExistsQuery = nameExistsFactory.Create();

        /// <summary>
        /// Each call awaits a fresh integer from the generator and wraps it. The identity is only
        /// produced here, and nothing is inserted.
        /// </summary>
        public async Task<IdentidadeCategoriaProduto> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            int value = await IdentityGenerator.NextId(cancellationToken).NoSync();

            return new IdentidadeCategoriaProduto(value);
        }

        /// <summary>
        /// Checks by the name's raw string value, reusing the same query object across calls
        /// instead of rebuilding it.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
            => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// The unqualified call cannot reach this explicit interface member, so it binds to the
        /// inherited Existe instead of recursing. RepositorioLeituraCategoriaProduto callers thus
        /// get the same check as the base repository.
        /// </summary>
        Task<bool> RepositorioLeituraCategoriaProduto.Existe(IdentidadeCategoriaProduto identidade, CancellationToken cancellationToken)
            => Existe(identidade, cancellationToken);
    }
}
