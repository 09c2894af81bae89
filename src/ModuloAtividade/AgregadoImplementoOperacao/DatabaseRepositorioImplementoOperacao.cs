/*
 * Persists ImplementoOperacao aggregates through the generic versioned repository base, which runs
 * table creation, existence, insert, find, update and delete through the factories injected here.
 * Rows are read back as ImplementoOperacaoSnapshot, which carries the version, and are keyed by
 * IdentidadeImplementoOperacao. The read-only contract's existence check is forwarded to the
 * inherited implementation.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplementoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoImplementoOperacao
{
    /// <summary>
    /// One instance implements both the writable and the read-only interfaces, so both share one
    /// connection manager and one set of factories.
    /// </summary>
    internal sealed class DatabaseRepositorioImplementoOperacao :
        BancoDadosRepositorioVersionadoComIdentidade<
            ImplementoOperacao,
            ImplementoOperacaoSnapshot,
            IdentidadeImplementoOperacao>,
        RepositorioImplementoOperacao,
        RepositorioLeituraImplementoOperacao
    {

        /// <summary>
        /// The constructor passes every dependency straight to the base; the identity generator is
        /// scoped to the ImplementoOperacao type.
        /// </summary>
        public DatabaseRepositorioImplementoOperacao(
            Int32IdentityGenerator<ByTypeIdentityScope<ImplementoOperacao>> identityGenerator,
            CreateTableFactory<ImplementoOperacao> createTableFactory,
            ExistsFactory<ImplementoOperacao, IdentidadeImplementoOperacao> existsFactory,
            InsertOneEntityFactory<ImplementoOperacao> insertOneFactory,
            FindOneEntityFactory<ImplementoOperacaoSnapshot, IdentidadeImplementoOperacao> findOneFactory,
            UpdateOneEntityFactory<ImplementoOperacaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ImplementoOperacaoSnapshot, IdentidadeImplementoOperacao>
             deleteOneFactory,
            ConnectionManager connectionManager) :
            base(
            identityGenerator,
            createTableFactory,
            existsFactory,
            insertOneFactory,
            findOneFactory,
            updateOneFactory,
            deleteOneFactory,
            connectionManager)
        {
        }
        /// <summary>
        /// Reachable only through a RepositorioLeituraImplementoOperacao reference, and it forwards
        /// to the base Existe unchanged.
        /// </summary>
        Task<bool> RepositorioLeituraImplementoOperacao.Existe(IdentidadeImplementoOperacao identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
    }
}
