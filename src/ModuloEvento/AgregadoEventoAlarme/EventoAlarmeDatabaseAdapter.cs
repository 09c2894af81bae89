/*
 * Converts between alarm-event rows and domain objects. FromDataReader builds an
 * EventoAlarmeSnapshot from a mapped reader, and the ToDbParameters overloads turn an identity, an
 * alarm event or a snapshot into named parameters whose names match the columns read.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoAlarme;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoAlarme {
    internal sealed class EventoAlarmeDatabaseAdapter : DatabaseAdapter<EventoAlarmeSnapshot>,
        ObjectToDatabaseAdapter<EventoAlarme>,
        ObjectToDatabaseAdapter<IdentidadeEventoAlarme> {

        public EventoAlarmeSnapshot FromDataReader(MappedDbDataReader reader) {
            // A null defaultvalue column gives a null ValorPadrao rather than a zero default.
            var valorPadrao = reader.GetNullableFloat("defaultvalue");
            return new EventoAlarmeSnapshot(
                identidade: new IdentidadeEventoAlarme(reader.GetInt32("idalarmevent")),
                identidadeTipoEventoAlarme: new IdentidadeTipoEventoAlarme(reader.GetInt32("idalarmeventtype")),
                nome: new NomeEntidade(reader.GetNotNullString("name")),
                unidadeMedida: (UnidadeMedida)reader.GetInt32("measurementunit"),
                valorPadrao: valorPadrao.HasValue ? new ValorPadrao(valorPadrao.Value) : null,
                version: reader.GetEntityVersion("version"));
        }

        /// <summary>
        /// Yields only the key, under the same parameter name used in the full parameter list
        /// below.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeEventoAlarme value) {
            yield return new DbParameterDefinition("idalarmevent", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoAlarme value) {
            yield return new DbParameterDefinition("idalarmevent", value.Identidade.Valor);
            yield return new DbParameterDefinition("idalarmeventtype", value.TipoEventoAlarme.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            yield return new DbParameterDefinition("measurementunit", (int)value.UnidadeMedida);
            // A missing ValorPadrao sends null, mirroring the nullable read above.
            yield return new DbParameterDefinition("defaultvalue", value.ValorPadrao?.Valor);
        }

        /// <summary>
        /// The snapshot is an EventoAlarme, so the cast reuses the list above, and its Version is
        /// not sent as a parameter.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoAlarmeSnapshot value) =>
            ToDbParameters((EventoAlarme)value);
    }
}
