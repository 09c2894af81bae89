/*
 * Repository for checklist implements, built on a versioned database base class. The constructor
 * passes the identity generator, the table-creation, existence, insert, find, update and delete
 * factories, and the connection manager to the base. It keeps only the name lookup for itself.
 * Insert works on the plain entity, while find, update and delete are typed on the snapshot, so
 * those operations take an object that carries the version read from the database.
 */
using System.Threading;
using System.Threading.Tasks;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoChecklistImplemento;

internal sealed class DatabaseRepositorioChecklistImplemento :
  BancoDadosRepositorioVersionadoComIdentidade<ChecklistImplemento, ChecklistImplementoSnapshot, IdentidadeChecklistImplemento>,
  RepositorioChecklistImplemento,
  RepositorioLeituraChecklistImplemento
{
  public DatabaseRepositorioChecklistImplemento(
    Int32IdentityGenerator<Domain.Infrastructure.IdentityGeneration.ByTypeIdentityScope<ChecklistImplemento>> identityGenerator,
    CreateTableFactory<ChecklistImplemento> createTableFactory,
    ExistsFactory<ChecklistImplemento, IdentidadeChecklistImplemento> existsFactory,
    NameExistsFactory<ChecklistImplemento> nameExistsFactory,
    Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<ChecklistImplemento> insertOneFactory,
    Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<ChecklistImplementoSnapshot, IdentidadeChecklistImplemento> findOneFactory,
    Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<ChecklistImplementoSnapshot> updateOneFactory,
    Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<ChecklistImplementoSnapshot, IdentidadeChecklistImplemento> deleteOneFactory,
    ConnectionManager connectionManager) : base(
      identityGenerator,
      createTableFactory,
      existsFactory,
      insertOneFactory,
      findOneFactory,
      updateOneFactory,
      deleteOneFactory,
      connectionManager)
  {
    // The name query is built once here and reused by every NomeExiste call.
    nameExistsQuery = nameExistsFactory.Create();
  }

  /// <summary>
  /// Awaits the next integer from the generator scoped to ChecklistImplemento and wraps it; nothing
  /// here checks the value against the table.
  /// </summary>
  public async Task<IdentidadeChecklistImplemento> CriarNovaIdentidade(CancellationToken cancellationToken = default)
  {
    var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
    return new IdentidadeChecklistImplemento(value);
  }

  /// <summary>
  /// Passes only the raw Valor string to the query, so matching depends entirely on how the query
  /// treats that text.
  /// </summary>
  public Task<bool> NomeExiste(Solribex.Dominio.Modelo.NomeEntidade nome, CancellationToken cancellationToken = default) =>
    nameExistsQuery.Execute(nome.Valor, cancellationToken);

  /// <summary>
  /// The explicit implementation routes the read interface's Existe to the base class's existence
  /// check by identity.
  /// </summary>
  Task<bool> RepositorioLeituraChecklistImplemento.Existe(IdentidadeChecklistImplemento identidade, CancellationToken cancellationToken) =>
    base.Existe(identidade, cancellationToken);

  private readonly RepositoryQuery<string, bool> nameExistsQuery;
}
