/*
 * Stores and loads SecaoProdutoAplicacao entities through a versioned base repository that also
 * holds an integer identity generator. The constructor passes the table, exists, insert, find,
 * update and delete factories to the base class. It keeps only the name-exists factory, and builds
 * that query once. Callers get a new identity from CriarNovaIdentidade before creating an entity.
 * Names and identities can be checked through both the write and the read repository interfaces.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao
{
    internal sealed class DatabaseRepositorioSecaoProdutoAplicacao : BancoDadosRepositorioVersionadoComIdentidade<SecaoProdutoAplicacao, SecaoProdutoAplicacaoSnapshot, IdentidadeSecaoProdutoAplicacao>,
        RepositorioSecaoProdutoAplicacao,
        RepositorioLeituraSecaoProdutoAplicacao
    {
        /// <summary>
        /// Built once in the constructor and reused by every NomeExiste call. It takes the raw name
        /// string and returns whether that name already exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioSecaoProdutoAplicacao(
            Int32IdentityGenerator<ByTypeIdentityScope<SecaoProdutoAplicacao>> identityGenerator,
            CreateTableFactory<SecaoProdutoAplicacao> createTableFactory,
            ExistsFactory<SecaoProdutoAplicacao, IdentidadeSecaoProdutoAplicacao> existsFactory,
            NameExistsFactory<SecaoProdutoAplicacao> nameExistsFactory,
            InsertOneEntityFactory<SecaoProdutoAplicacao> insertOneFactory,
            FindOneEntityFactory<SecaoProdutoAplicacaoSnapshot, IdentidadeSecaoProdutoAplicacao> findOneFactory,
            UpdateOneEntityFactory<SecaoProdutoAplicacaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<SecaoProdutoAplicacaoSnapshot, IdentidadeSecaoProdutoAplicacao> deleteOneFactory,
            ConnectionManager connectionManager)
        : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        {
            nameExistsQuery = nameExistsFactory.Create();
        }

        /// <summary>
        /// Asks the base class's generator, scoped to the SecaoProdutoAplicacao type, for the next
        /// integer and wraps it in the identity type.
        /// </summary>
        public async Task<IdentidadeSecaoProdutoAplicacao> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            var valorId = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeSecaoProdutoAplicacao(valorId);
        }

        /// <summary>
        /// Unwraps the name first, so the query only ever sees its string value.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
            => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Explicit implementation that routes the read interface's Existe to the base class's
        /// existence check for this identity.
        /// </summary>
        Task<bool> RepositorioLeituraSecaoProdutoAplicacao.Existe(IdentidadeSecaoProdutoAplicacao identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
