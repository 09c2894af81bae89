/*
 * Converts sensor-controller data between database rows and domain objects. FromDataReader reads
 * the controller id, sensor event id, name, sensor number and version columns and rebuilds a
 * snapshot from them. The ToDbParameters overloads go the other way and emit parameters named
 * after the same columns. The entity overload reuses the identity overload, so the two key columns
 * always come first. The snapshot overload casts up to the entity, so version is not among the
 * parameters it produces.
 */
#region

using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorControlador;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

#endregion

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorControlador
{
    internal sealed class SensorControladorDatabaseAdapter
        : DatabaseAdapter<SensorControladorSnapshot>, ObjectToDatabaseAdapter<SensorControlador>, ObjectToDatabaseAdapter<IdentidadeSensorControlador>
    {
        public SensorControladorSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The composite identity comes from two integer columns; the name uses
            // GetNotNullString, and version is read last into the snapshot.
            return new SensorControladorSnapshot(
                new IdentidadeSensorControlador(
                    new IdentidadeControlador(
                        reader.GetInt32("idcontroller")
                    ), new IdentidadeEventoSensor(
                        reader.GetInt32("idsensorevent")
                    )
                ), new NomeEntidade(
                    reader.GetNotNullString("name")
                ), new Estrutura.Modelo.NumeroSensor(
                    reader.GetInt32("sensor_number")
                ), reader.GetEntityVersion("version")
            );
        }

        /// <summary>
        /// Yields only the two key columns, which is enough parameters to address a single row.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSensorControlador value)
        {
            yield return new DbParameterDefinition("idcontroller", value.Controlador.Valor);
            yield return new DbParameterDefinition("idsensorevent", value.EventoSensor.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorControlador value)
        {
            // Identity parameters are yielded first, then name and sensor_number, giving four
            // parameters in total; because of yield, nothing is read from value until the sequence
            // is enumerated.
            foreach (var parameterDefinition in ToDbParameters(value.Identidade))
                yield return parameterDefinition;

            yield return new DbParameterDefinition("name", value.Nome.Valor);
            yield return new DbParameterDefinition("sensor_number", value.NumeroSensor.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorControladorSnapshot value)
        {
            // Casting to the base type selects the entity overload, so the snapshot's Version is
            // not turned into a parameter.
            return ToDbParameters((SensorControlador) value);
        }
    }
}
