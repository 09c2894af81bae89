/*
 * Maps EventoGasto rows to and from the database. FromDataReader builds a versioned
 * EventoGastoSnapshot from one row. The ToDbParameters overloads turn an identity, an entity or a
 * snapshot into named parameters whose names match the columns read back.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoGasto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoGasto
{
    internal sealed class EventoGastoDatabaseAdapter : DatabaseAdapter<EventoGastoSnapshot>, ObjectToDatabaseAdapter<EventoGasto>, ObjectToDatabaseAdapter<IdentidadeEventoGasto>
    {
        public EventoGastoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // A NULL defaultvalue column becomes a null ValorPadrao; for example, a stored 2.5
            // becomes new ValorPadrao(2.5).
            var defaultValue = reader.GetNullableFloat("defaultvalue");

            return new EventoGastoSnapshot(
                new IdentidadeEventoGasto(reader.GetInt32("idexpenseevent")),
                new IdentidadeTipoEventoGasto(reader.GetInt32("idexpenseeventtype")),
                new NomeEntidade(reader.GetNotNullString("name")),
                (UnidadeMedida)reader.GetInt32("measurementunit"),
                defaultValue.HasValue
                    ? new ValorPadrao(defaultValue.Value)
                    : null,
                reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeEventoGasto value)
        {
            // Emits only the key column, for operations that need nothing but the identity.
            yield return new DbParameterDefinition("idexpenseevent", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoGasto value)
        {
            yield return new DbParameterDefinition("idexpenseevent", value.Identidade.Valor);
            yield return new DbParameterDefinition("idexpenseeventtype", value.TipoEventoGasto.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            yield return new DbParameterDefinition("measurementunit", (int)value.UnidadeMedida);
            // A missing ValorPadrao still produces the parameter, with a null value, rather than
            // omitting it.
            yield return new DbParameterDefinition("defaultvalue", value.ValorPadrao?.Valor);
        }

        /// <summary>
        /// The cast is an upcast, so it selects the EventoGasto overload instead of recursing. The
        /// version is therefore not among the emitted parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoGastoSnapshot value) => this.ToDbParameters((EventoGasto)value);
    }
}
