/*
 * Adds, removes, saves and restores drivers, each through one command or query built from its
 * factory in the constructor. The base class receives only the table-creation and existence
 * factories. Each write checks its argument and opens a ScopedUnitOfWork over the caller's context
 * or a new one. It then runs the command inside that scope and commits. If the command throws,
 * Commit is skipped and the scope is still disposed. Remove and save accept only MotoristaSnapshot
 * instances, the type that Restaurar returns.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMotorista;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Validation;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoMotorista;

internal sealed class DatabaseRepositorioMotorista: BancoDadosRepositorio<Motorista, IdentidadeMotorista>, RepositorioMotorista, RepositorioLeituraMotorista
{
    /// <summary>
    /// Kept only to build a unit-of-work scope for each add, remove and save call.
    /// </summary>
    private readonly ConnectionManager connectionManager;
    private readonly RepositoryCommand<Motorista> insertCommand;
    private readonly RepositoryQuery<IdentidadeMotorista, MotoristaSnapshot> findOneQuery;
    private readonly RepositoryCommand<MotoristaSnapshot> updateCommand;
    private readonly RepositoryCommand<MotoristaSnapshot> deleteCommand;

    public DatabaseRepositorioMotorista
    (
        CreateTableFactory<Motorista> createTableFactory,
        ExistsFactory<Motorista, IdentidadeMotorista> existsFactory,
        InsertOneEntityFactory<Motorista> insertOneFactory,
        FindOneEntityFactory<MotoristaSnapshot, IdentidadeMotorista> findOneFactory,
        UpdateOneEntityFactory<MotoristaSnapshot> updateOneFactory,
        DeleteOneEntityFactory<MotoristaSnapshot, IdentidadeMotorista> deleteOneFactory,
        ConnectionManager connectionManager
    )
        : base(createTableFactory, existsFactory)
    {
        this.connectionManager = connectionManager;
        insertCommand = insertOneFactory.Create();
        findOneQuery = findOneFactory.Create();
        updateCommand = updateOneFactory.Create();
        deleteCommand = deleteOneFactory.Create();
    }

    public async Task Adicionar(Motorista motorista, WorkContext context = null)
    {
        // A null driver is rejected before any scope is opened, so no connection work is started.
        Requires.NotNull(motorista, nameof(motorista));

        // The using declaration disposes the scope when the method exits. An exception from
        // Execute therefore leaves the scope disposed without Commit.
        using var scope = new ScopedUnitOfWork(context, connectionManager);
        // Begin must finish first so that the command runs on scope.Context rather than on the
        // possibly null caller context.
        await scope.Begin().NoSync();
        await insertCommand.Execute(motorista, scope.Context).NoSync();
        scope.Commit();
    }

    public async Task Remover(Motorista motorista, WorkContext context = null)
    {
        Requires.NotNull(motorista, nameof(motorista));

        // A Motorista that was created in memory and is not a snapshot gives null here.
        // Verify.Operation then rejects it with the "remove not-added entity" message.
        var motoristaSnapshot = motorista as MotoristaSnapshot;
        Verify.Operation(motoristaSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

        using var scope = new ScopedUnitOfWork(context, connectionManager);
        await scope.Begin().NoSync();
        await deleteCommand.Execute(motoristaSnapshot, scope.Context).NoSync();
        scope.Commit();
    }

    Task<bool> RepositorioLeituraMotorista.Existe(IdentidadeMotorista identidade, CancellationToken cancellationToken)
        => base.Existe(identidade, cancellationToken);

    /// <summary>
    /// The query yields a MotoristaSnapshot, so the returned driver carries the Version that
    /// Remover and Salvar later need.
    /// </summary>
    public async Task<Motorista> Restaurar(IdentidadeMotorista identidade, CancellationToken cancellationToken = default)
        => await findOneQuery.Execute(identidade, cancellationToken).NoSync();

    public async Task Salvar(Motorista motorista, WorkContext context = null)
    {
        Requires.NotNull(motorista, nameof(motorista));

        // The same snapshot-only rule as Remover applies here. A driver that was never loaded
        // cannot be saved.
        var motoristaSnapshot = motorista as MotoristaSnapshot;
        Verify.Operation(motoristaSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

        using var scope = new ScopedUnitOfWork(context, connectionManager);
        await scope.Begin().NoSync();
        // The snapshot passed here still holds the Version it had when it was restored.
        await updateCommand.Execute(motoristaSnapshot, scope.Context).NoSync();
        scope.Commit();
    }
}
