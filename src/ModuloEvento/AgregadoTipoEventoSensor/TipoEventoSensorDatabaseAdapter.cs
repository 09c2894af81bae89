/*
 * Converts TipoEventoSensor data between database rows and objects. FromDataReader builds a
 * versioned snapshot, and the ToDbParameters overloads emit named parameters for an identity, an
 * entity or a snapshot. Unlike the occupation event type, there is no classification column.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoSensor;

using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoSensor;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

internal sealed class TipoEventoSensorDatabaseAdapter : DatabaseAdapter<TipoEventoSensorSnapshot>, ObjectToDatabaseAdapter<TipoEventoSensor>, ObjectToDatabaseAdapter<IdentidadeTipoEventoSensor>
{
    /// <summary>
    /// Reads idsensoreventtype, name and version from the current row and builds the snapshot from
    /// them.
    /// </summary>
    public TipoEventoSensorSnapshot FromDataReader(MappedDbDataReader reader)
    {
        return new TipoEventoSensorSnapshot(
            new IdentidadeTipoEventoSensor(
                reader.GetInt32("idsensoreventtype")
            ),
            new NomeEntidade(
                reader.GetNotNullString("name")
            ),
            reader.GetEntityVersion("version")
        );
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTipoEventoSensor value)
    {
        yield return new("idsensoreventtype", value.Valor);
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(TipoEventoSensor value)
    {
        yield return new("idsensoreventtype", value.Identidade.Valor);
        yield return new("name", value.Nome.Valor);
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(TipoEventoSensorSnapshot value)
    {
        // Upcasts and reuses the entity overload, so only the identity and name are emitted and
        // the Version is left out.
        return ToDbParameters((TipoEventoSensor)value);
    }
}
