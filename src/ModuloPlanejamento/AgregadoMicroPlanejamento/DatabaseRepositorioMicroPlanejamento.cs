/*
 * Stores micro-planning aggregates by passing the generic table, existence, insert, find, update
 * and delete factories and the connection manager to the base class. This class adds identity
 * generation and checks for whether a name or short name already exists. The two name queries are
 * built once in the constructor and then reused by every call. New identities come from an integer
 * generator held by the base class, and each integer is wrapped in the aggregate's identity type.
 * The read-side existence check forwards to the base class implementation.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Modelo;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoMicroPlanejamento;

internal sealed class DatabaseRepositorioMicroPlanejamento: BancoDadosRepositorioVersionadoComIdentidade<MicroPlanejamento, MicroPlanejamentoSnapshot, IdentidadeMicroPlanejamento>, RepositorioMicroPlanejamento, RepositorioLeituraMicroPlanejamento
{
    /// <summary>
    /// Built once by its factory. Each call takes the raw name string and returns whether a stored
    /// aggregate already has it.
    /// </summary>
    private readonly RepositoryQuery<string, bool> nameExistsQuery;
    private readonly RepositoryQuery<string, bool> shortNameExistsQuery;

    public DatabaseRepositorioMicroPlanejamento
    (
        Int32IdentityGenerator<ByTypeIdentityScope<MicroPlanejamento>> identityGenerator,
        CreateTableFactory<MicroPlanejamento> createTableFactory,
        ExistsFactory<MicroPlanejamento, IdentidadeMicroPlanejamento> existsFactory,
        NameExistsFactory<MicroPlanejamento> nameExistsFactory,
        ShortNameExistsFactory<MicroPlanejamento> shortNameExistsFactory,
        InsertOneEntityFactory<MicroPlanejamento> insertOneFactory,
        FindOneEntityFactory<MicroPlanejamentoSnapshot, IdentidadeMicroPlanejamento> findOneFactory,
        UpdateOneEntityFactory<MicroPlanejamentoSnapshot> updateOneFactory,
        DeleteOneEntityFactory<MicroPlanejamentoSnapshot, IdentidadeMicroPlanejamento> deleteOneFactory,
        ConnectionManager connectionManager
    )
        : base
        (
            identityGenerator,
            createTableFactory,
            existsFactory,
            insertOneFactory,
            findOneFactory,
            updateOneFactory,
            deleteOneFactory,
            connectionManager
        )
    {
        // Only the built queries are kept and the factories are dropped, so every later check
        // reuses the same query objects.
        nameExistsQuery = nameExistsFactory.Create();
        shortNameExistsQuery = shortNameExistsFactory.Create();
    }

    public async Task<IdentidadeMicroPlanejamento> CriarNovaIdentidade(CancellationToken cancellationToken = default)
    {
        // Each call takes the next integer from the generator before any aggregate with that
        // identity is inserted.
        int id = await IdentityGenerator.NextId(cancellationToken).NoSync();
        return new IdentidadeMicroPlanejamento(id);
    }

    /// <summary>
    /// This explicit implementation makes the read interface's Existe resolve to the base class
    /// check.
    /// </summary>
    Task<bool> RepositorioLeituraMicroPlanejamento.Existe(IdentidadeMicroPlanejamento identidade, CancellationToken cancellationToken)
        => base.Existe(identidade, cancellationToken);

    /// <summary>
    /// Only the wrapped string value reaches the query.
    /// </summary>
    public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        => nameExistsQuery.Execute(nome.Valor, cancellationToken);

    /// <summary>
    /// Works like NomeExiste, but uses the separate short-name query.
    /// </summary>
    public Task<bool> NomeCurtoExiste(NomeCurtoEntidade nome, CancellationToken cancellationToken = default)
        => shortNameExistsQuery.Execute(nome.Valor, cancellationToken);
}
