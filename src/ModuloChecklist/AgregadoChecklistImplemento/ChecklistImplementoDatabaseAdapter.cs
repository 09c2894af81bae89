/*
 * Converts between checklist implement rows and domain objects. FromDataReader builds a snapshot
 * from the idimplementchecklist, name and version columns. The ToDbParameters overloads turn an
 * identity, an entity or a snapshot into named parameters. The version is read in but never
 * emitted as a parameter.
 */
using System.Collections.Generic;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoChecklistImplemento;

internal sealed class ChecklistImplementoDatabaseAdapter :
  DatabaseAdapter<ChecklistImplementoSnapshot>,
  DatabaseToObjectAdapter<ChecklistImplementoSnapshot>,
  ObjectToDatabaseAdapter<ChecklistImplementoSnapshot>,
  ObjectToDatabaseAdapter<ChecklistImplemento>,
  ObjectToDatabaseAdapter<IdentidadeChecklistImplemento>
{
  public ChecklistImplementoSnapshot FromDataReader(MappedDbDataReader reader) =>
    new ChecklistImplementoSnapshot(
      new IdentidadeChecklistImplemento(reader.GetInt32("idimplementchecklist")),
      new Solribex.Dominio.Modelo.NomeEntidade(reader.GetNotNullString("name")),
      reader.GetEntityVersion("version"));

  public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeChecklistImplemento value)
  {
    // Uses the same parameter name as the entity overload, so identity and entity parameters share
    // the idimplementchecklist key.
    yield return new DbParameterDefinition("idimplementchecklist", value.Valor);
  }

  public IEnumerable<DbParameterDefinition> ToDbParameters(ChecklistImplemento value)
  {
    yield return new DbParameterDefinition("idimplementchecklist", value.Identidade.Valor);
    yield return new DbParameterDefinition("name", value.Nome.Valor);
  }

  /// <summary>
  /// The upcast selects the ChecklistImplemento overload; without it the call would resolve to this
  /// method again and recurse forever.
  /// </summary>
  public IEnumerable<DbParameterDefinition> ToDbParameters(ChecklistImplementoSnapshot value) =>
    ToDbParameters((ChecklistImplemento)value);
}
