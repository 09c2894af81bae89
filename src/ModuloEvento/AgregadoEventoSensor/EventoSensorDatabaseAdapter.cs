/*
 * Converts between sensor event rows and objects. FromDataReader rebuilds a snapshot, including
 * its version, from a result row. The ToDbParameters overloads turn an identity or a whole entity
 * into named parameters. Reads and writes use the same column names, so the two sides must stay in
 * agreement.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoSensor;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using MappedDbDataReaderExtensions = Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoSensor
{
    internal sealed class EventoSensorDatabaseAdapter: 
        DatabaseAdapter<EventoSensorSnapshot>,
        ObjectToDatabaseAdapter<EventoSensor>,
        ObjectToDatabaseAdapter<IdentidadeEventoSensor>
    {
        /// <summary>
        /// Columns are read by name, so renaming a column means changing both this method and the
        /// parameter overloads.
        /// </summary>
        public EventoSensorSnapshot FromDataReader(MappedDbDataReader reader) =>
            new EventoSensorSnapshot(
                new IdentidadeEventoSensor(reader.GetInt32("idsensorevent")),
                new IdentidadeTipoEventoSensor(reader.GetInt32("idsensoreventtype")),
                new NomeEntidade(reader.GetNotNullString("name")),
                (UnidadeMedida)reader.GetInt32("measurementunit"),
                reader.GetNullableFloat("defaultvalue") is { } defaultValueValue
                    ? new ValorPadrao(defaultValueValue)
                    : default,
                MappedDbDataReaderExtensions.GetEntityVersion(reader, "version"));
        
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeEventoSensor value)
        {
            yield return new DbParameterDefinition("idsensorevent", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoSensor value)
        {
            yield return new DbParameterDefinition("idsensorevent", value.Identidade.Valor);
            yield return new DbParameterDefinition("idsensoreventtype", value.TipoEventoSensor.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            // The unit enum is stored as its integer value and cast back on read, so renumbering
            // enum members changes the meaning of rows already stored.
            yield return new DbParameterDefinition("measurementunit", (int)value.UnidadeMedida);
            yield return new DbParameterDefinition("defaultvalue", value.ValorPadrao?.Valor);
        }

        /// <summary>
        /// A snapshot is written with the same five parameters as the plain entity; its Version is
        /// not among them.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(
            EventoSensorSnapshot value) =>
                ToDbParameters((EventoSensor)value);
    }
}
