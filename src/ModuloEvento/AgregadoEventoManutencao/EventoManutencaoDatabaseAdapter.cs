/*
 * Converts maintenance events between database rows and domain objects. Reading builds an
 * EventoManutencaoSnapshot from named columns that include the row version. Writing yields one
 * parameter per column, and both an identity and a snapshot are handled: the identity as the
 * single key parameter, and the snapshot by reusing the entity mapping. The column names must
 * match in both directions.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoManutencao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoManutencao
{
    internal sealed class EventoManutencaoDatabaseAdapter : DatabaseAdapter<EventoManutencaoSnapshot>, ObjectToDatabaseAdapter<EventoManutencao>, ObjectToDatabaseAdapter<Estrutura.Modelo.ModuloEvento.IdentidadeEventoManutencao>
    {
        /// <summary>
        /// The warning concerns valorPadrao.Value below, which runs only after HasValue has been
        /// checked.
        /// </summary>
        [SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
        public EventoManutencaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // A NULL in defaultvalue becomes a null ValorPadrao, and a value is wrapped: 2.5 gives
            // new ValorPadrao(2.5).
            float? valorPadrao = reader.GetNullableFloat("defaultvalue");
            // The argument order must follow the snapshot constructor: id, type id, name, unit,
            // default value, version. The stored int is cast to UnidadeMedida without any range
            // check.
            return new(new(reader.GetInt32("idmaintenanceevent")),
                       new(reader.GetInt32("idmaintenanceeventtype")),
                       new(reader.GetNotNullString("name")),
                       (UnidadeMedida)reader.GetInt32("measurementunit"),
                       valorPadrao.HasValue ? new ValorPadrao(valorPadrao.Value) : null,
                       reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Estrutura.Modelo.ModuloEvento.IdentidadeEventoManutencao value)
        {
            // Uses the same column name as the entity's key parameter, so identity lookups and row
            // writes share one parameter name.
            yield return new("idmaintenanceevent", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoManutencao value)
        {
            yield return new("idmaintenanceevent", value.Identidade.Valor);
            yield return new("idmaintenanceeventtype", value.TipoEventoManutencao.Valor);
            yield return new("name", value.Nome.Valor);
            // Written as an int, the reverse of the cast in FromDataReader.
            yield return new("measurementunit", (int)value.UnidadeMedida);
            // The ?. operator yields a null parameter value when the event has no default value.
            yield return new("defaultvalue", value.ValorPadrao?.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoManutencaoSnapshot value)
        {
            // The cast picks the EventoManutencao overload, so Version is not among the emitted
            // parameters.
            return ToDbParameters((EventoManutencao) value);
        }
    }
}
