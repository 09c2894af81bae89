/*
 * Persists FrotaAtividade aggregates by specialising the generic versioned repository base, which
 * does the table creation, existence checks, insert, find, update and delete through the injected
 * factories and connection manager. FrotaAtividadeSnapshot is the type loaded back and updated,
 * and IdentidadeFrotaAtividade keys each row. The class also answers the read-only repository
 * contract by forwarding its existence check to the inherited implementation.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoFrotaAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoFrotaAtividade
{
    /// <summary>
    /// Serves both the writable and the read-only repository interfaces from one instance, so both
    /// views share one connection manager and one set of factories.
    /// </summary>
    internal sealed class DatabaseRepositorioFrotaAtividade :
        BancoDadosRepositorioVersionadoComIdentidade<
            FrotaAtividade,
            FrotaAtividadeSnapshot,
            IdentidadeFrotaAtividade>,
        RepositorioFrotaAtividade,
        RepositorioLeituraFrotaAtividade
    {

        /// <summary>
        /// Adds no logic and only hands each injected collaborator to the base; the identity
        /// generator is scoped by ByTypeIdentityScope&lt;FrotaAtividade&gt;.
        /// </summary>
        public DatabaseRepositorioFrotaAtividade(
            Int32IdentityGenerator<ByTypeIdentityScope<FrotaAtividade>> identityGenerator,
            CreateTableFactory<FrotaAtividade> createTableFactory,
            ExistsFactory<FrotaAtividade, IdentidadeFrotaAtividade> existsFactory,
            InsertOneEntityFactory<FrotaAtividade> insertOneFactory,
            FindOneEntityFactory<FrotaAtividadeSnapshot, IdentidadeFrotaAtividade> findOneFactory,
            UpdateOneEntityFactory<FrotaAtividadeSnapshot> updateOneFactory,
            DeleteOneEntityFactory<FrotaAtividadeSnapshot, IdentidadeFrotaAtividade> deleteOneFactory,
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
        /// This explicit implementation can be called only through a
        /// RepositorioLeituraFrotaAtividade reference, and it delegates to the inherited Existe
        /// with the same identity and token.
        /// </summary>
        Task<bool> RepositorioLeituraFrotaAtividade.Existe(IdentidadeFrotaAtividade identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
    }
}
