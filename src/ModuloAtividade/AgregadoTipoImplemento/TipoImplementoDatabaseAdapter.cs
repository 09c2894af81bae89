/*
 * Converts TipoImplemento rows to objects and back, using the column names from
 * TipoImplementoTableMapping. Reads always produce a TipoImplementoSnapshot with the row's
 * version. Writes emit parameters for the identity, name and optional checklist, or for the
 * identity alone when a key is enough.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoImplemento
{
    internal sealed class TipoImplementoDatabaseAdapter : DatabaseAdapter<TipoImplementoSnapshot>,
        DatabaseToObjectAdapter<TipoImplementoSnapshot>, ObjectToDatabaseAdapter<TipoImplementoSnapshot>,
        ObjectToDatabaseAdapter<TipoImplemento>, ObjectToDatabaseAdapter<IdentidadeTipoImplemento>
    {
        public TipoImplementoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The checklist column may be NULL. A NULL gives a snapshot with no checklist, while a
            // value such as 7 becomes IdentidadeChecklistImplemento(7).
            var checklistImplementoId = reader.GetNullableInt32(TipoImplementoTableMapping.ChecklistImplemento);

            return new TipoImplementoSnapshot(new IdentidadeTipoImplemento(reader.GetInt32(TipoImplementoTableMapping.Identidade)),
                                              new NomeEntidade(reader.GetNotNullString(TipoImplementoTableMapping.Nome)),
                                              checklistImplementoId != null
                                                  ? new IdentidadeChecklistImplemento(checklistImplementoId.Value)
                                                  : null,
                                              reader.GetEntityVersion(TipoImplementoTableMapping.Version));
        }

        /// <summary>
        /// The cast is required. A snapshot is a TipoImplemento, so without the cast this call
        /// would resolve to this same overload and recurse forever. As a result, the version is not
        /// among these parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoImplementoSnapshot value) => ToDbParameters((TipoImplemento)value);

        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoImplemento value)
        {
            yield return new DbParameterDefinition(TipoImplementoTableMapping.Identidade, value.Identidade.Valor);

            yield return new DbParameterDefinition(TipoImplementoTableMapping.Nome, value.Nome.Valor);

            // Passes null when there is no checklist, which matches the nullable column in the
            // mapping.
            yield return new DbParameterDefinition(TipoImplementoTableMapping.ChecklistImplemento, value.ChecklistImplemento?.Valor);
        }

        /// <summary>
        /// Used where only the key is needed, so it writes the identity column alone.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTipoImplemento value)
        {
            yield return new DbParameterDefinition(TipoImplementoTableMapping.Identidade, value.Valor);
        }
    }
}
