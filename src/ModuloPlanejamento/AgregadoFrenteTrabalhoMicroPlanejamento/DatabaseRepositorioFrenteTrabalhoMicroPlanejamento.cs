/*
 * Stores and looks up the link between a work front and a micro planning in a database, using a
 * generic base repository for entities that have an identity and a version. The class adds no
 * storage logic of its own. Its constructor passes the identity generator, each table and row
 * factory, and the connection manager on to the base. Its only member of its own lets callers that
 * hold the read-only repository interface ask whether a link exists.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Threading;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento
{
    /// <summary>
    /// Generic arguments tie the base to the domain entity, the versioned snapshot the factories
    /// read and write, and the two-part identity used as key. The class also implements both the
    /// read-write and the read-only repository interfaces for this link.
    /// </summary>
    internal sealed class DatabaseRepositorioFrenteTrabalhoMicroPlanejamento :
        BancoDadosRepositorioVersionadoComIdentidade
        <
            FrenteTrabalhoMicroPlanejamento, FrenteTrabalhoMicroPlanejamentoSnapshot,
            IdentidadeFrenteTrabalhoMicroPlanejamento
        >,
        RepositorioFrenteTrabalhoMicroPlanejamento,
        RepositorioLeituraFrenteTrabalhoMicroPlanejamento
    {
    	/// <summary>
    	/// Arguments go to the base positionally, so their order here must match the base
    	/// constructor's parameter order. Each factory is typed on the entity, the snapshot or the
    	/// identity, so swapping two of them would fail to compile or give mismatched operations.
    	/// </summary>
    	public DatabaseRepositorioFrenteTrabalhoMicroPlanejamento
        (Int32IdentityGenerator<ByTypeIdentityScope<FrenteTrabalhoMicroPlanejamento>> identityGenerator,
        CreateTableFactory<FrenteTrabalhoMicroPlanejamento> createTableFactory,
        ExistsFactory<FrenteTrabalhoMicroPlanejamento, IdentidadeFrenteTrabalhoMicroPlanejamento>
        existsFactory,
        InsertOneEntityFactory<FrenteTrabalhoMicroPlanejamento> insertOneFactory,
        FindOneEntityFactory<FrenteTrabalhoMicroPlanejamentoSnapshot, IdentidadeFrenteTrabalhoMicroPlanejamento>
		findOneFactory,
        UpdateOneEntityFactory<FrenteTrabalhoMicroPlanejamentoSnapshot> updateOneFactory,
        DeleteOneEntityFactory<FrenteTrabalhoMicroPlanejamentoSnapshot, IdentidadeFrenteTrabalhoMicroPlanejamento> deleteOneFactory,
        ConnectionManager connectionManager)
        : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory,
        updateOneFactory, deleteOneFactory, connectionManager)
        {
        }
        /// <summary>
        /// An explicit interface implementation, so it is reachable only through a reference typed
        /// as the read-only interface. It forwards the identity and cancellation token unchanged to
        /// the base class's Existe and returns that task.
        /// </summary>
        Task<bool> RepositorioLeituraFrenteTrabalhoMicroPlanejamento.Existe
        (
            IdentidadeFrenteTrabalhoMicroPlanejamento identidade,
            CancellationToken cancellationToken
        ) => base.Existe(identidade, cancellationToken);
    }
}
