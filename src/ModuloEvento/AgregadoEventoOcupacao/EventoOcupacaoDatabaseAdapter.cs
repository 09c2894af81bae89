/*
 * Converts occupation events between database rows and domain objects. Rows become
 * EventoOcupacaoSnapshot objects that carry their version. Entities, snapshots and identities
 * become named parameters, and occupation events have no default-value column. A snapshot is
 * written through the entity overload.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoOcupacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoOcupacao
{
    internal sealed class EventoOcupacaoDatabaseAdapter : DatabaseAdapter<EventoOcupacaoSnapshot>, ObjectToDatabaseAdapter<EventoOcupacao>, ObjectToDatabaseAdapter<Estrutura.Modelo.ModuloEvento.IdentidadeEventoOcupacao>
    {
        public EventoOcupacaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The order must match the snapshot constructor: id, type id, name, unit, version. The
            // unit int is cast to the enum unchecked.
            return new(new(reader.GetInt32("idocupationevent")),
                       new(reader.GetInt32("idocupationeventtype")),
                       new(reader.GetNotNullString("name")),
                       (UnidadeMedida)reader.GetInt32("measurementunit"),
                       reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Estrutura.Modelo.ModuloEvento.IdentidadeEventoOcupacao value)
        {
            // Shares its name with the entity's key parameter, so lookups and writes agree.
            yield return new("idocupationevent", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoOcupacao value)
        {
            yield return new("idocupationevent", value.Identidade.Valor);
            yield return new("idocupationeventtype", value.TipoEventoOcupacao.Valor);
            yield return new("name", value.Nome.Valor);
            // Stored as an int, mirroring the cast when reading.
            yield return new("measurementunit", (int)value.UnidadeMedida);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoOcupacaoSnapshot value)
        {
            // The upcast selects the EventoOcupacao overload, so the version is not sent as a
            // parameter.
            return ToDbParameters((EventoOcupacao) value);
        }
    }
}
