/*
 * Extends ChecklistImplemento with the EntityVersion read from the database and exposes it through
 * Version to satisfy OptimisticallyLocked. The adapter creates these objects, and the repository's
 * find, update and delete factories are typed on this class.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoChecklistImplemento;

internal sealed class ChecklistImplementoSnapshot : ChecklistImplemento, OptimisticallyLocked
{
  public ChecklistImplementoSnapshot(
    IdentidadeChecklistImplemento identidade,
    Solribex.Dominio.Modelo.NomeEntidade nome,
    EntityVersion version) : base(identidade, nome)
  {
    Version = version;

  }
  public EntityVersion Version { get; }
}
