/*
 * Stores and reads ProdutoAplicacao aggregates. The create, exists, insert, find, update and
 * delete work is delegated to the versioned base repository, which is built from the injected
 * factories. On top of that, this class issues new identities through the Int32 identity generator
 * and checks whether a name is already taken. It also exposes the inherited Existe through the
 * read-only repository interface.
 */
using System.Threading;
using System.Threading.Tasks;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao
{
    internal sealed class DatabaseRepositorioProdutoAplicacao : BancoDadosRepositorioVersionadoComIdentidade<Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao, ProdutoAplicacaoSnapshot, IdentidadeProdutoAplicacao>, RepositorioProdutoAplicacao, RepositorioLeituraProdutoAplicacao
    {
        /// <summary>
        /// Built once in the constructor and reused by every NomeExiste call; it takes the raw name
        /// string and yields whether that name exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioProdutoAplicacao(Int32IdentityGenerator<Domain.Infrastructure.IdentityGeneration.ByTypeIdentityScope<Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao>> identityGenerator, CreateTableFactory<Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao> createTableFactory, ExistsFactory<Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao, IdentidadeProdutoAplicacao> existsFactory, NameExistsFactory<Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao> nameExistsFactory, InsertOneEntityFactory<Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao> insertOneFactory, FindOneEntityFactory<ProdutoAplicacaoSnapshot, IdentidadeProdutoAplicacao> findOneFactory, UpdateOneEntityFactory<ProdutoAplicacaoSnapshot> updateOneFactory, DeleteOneEntityFactory<ProdutoAplicacaoSnapshot, IdentidadeProdutoAplicacao> deleteOneFactory, ConnectionManager connectionManager) : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        {
            nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeProdutoAplicacao> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            // Each call draws a new integer from the generator scoped by type to ProdutoAplicacao,
            // and only then wraps it in the identity type.
            var value = await IdentityGenerator.NextId(cancellationToken)
                                               .NoSync();

            return new IdentidadeProdutoAplicacao(value);
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            // The value object is unwrapped to its string before the query runs.
            return nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        Task<bool> RepositorioLeituraProdutoAplicacao.Existe(IdentidadeProdutoAplicacao identidade, CancellationToken cancellationToken)
        {
            // Explicit interface members can't be reached by simple name, so this call binds to
            // the inherited Existe rather than to itself and does not recurse.
            return Existe(identidade, cancellationToken);
        }
    }
}
