/*
 * Stores and loads Operacao aggregates through a versioned repository base class. The base class
 * receives the identity generator, the factories for the create-table, exists, insert, find,
 * update and delete queries, and the connection manager. On top of the base, it issues new
 * identities from an Int32 generator scoped to Operacao. It checks whether a name is already
 * taken, using a query built once at construction. It also exposes the base existence check
 * through the read-only repository interface.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoOperacao {
    internal sealed class DatabaseRepositorioOperacao
        : BancoDadosRepositorioVersionadoComIdentidade<Operacao, OperacaoSnapshot, IdentidadeOperacao>
        , RepositorioOperacao
        , RepositorioLeituraOperacao {
        /// <summary>
        /// Built from its factory once in the constructor and reused by every NomeExiste call; it
        /// takes the raw name string and yields whether that name exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioOperacao(
            Int32IdentityGenerator<ByTypeIdentityScope<Operacao>> identityGenerator,
            CreateTableFactory<Operacao> createTableFactory,
            ExistsFactory<Operacao, IdentidadeOperacao> existsFactory,
            NameExistsFactory<Operacao> nameExistsFactory,
            InsertOneEntityFactory<Operacao> insertOneFactory,
            FindOneEntityFactory<OperacaoSnapshot, IdentidadeOperacao> findOneFactory,
            UpdateOneEntityFactory<OperacaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<OperacaoSnapshot, IdentidadeOperacao> deleteOneFactory,
            ConnectionManager connectionManager
        ) : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager) {
            this.nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeOperacao> CriarNovaIdentidade(CancellationToken cancellationToken = default) {
            // The generator yields an int, which is only wrapped as the identity; no row is
            // written to the table here.
            var value = await this.IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeOperacao(
                value
            );
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
            => this.nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// This explicit implementation routes the read interface's Existe to the base class check,
        /// so callers that hold only RepositorioLeituraOperacao run the same query.
        /// </summary>
        Task<bool> RepositorioLeituraOperacao.Existe(IdentidadeOperacao identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
