/*
 * Converts sensor-product-application data between database rows and domain objects.
 * FromDataReader reads the product application id, sensor event id, name, sensor number and
 * version columns and rebuilds a snapshot from them. The ToDbParameters overloads emit parameters
 * under those same column names. The entity overload yields the identity's two keys first and then
 * name and sensor number. The snapshot overload casts to the entity, so version is never emitted
 * as a parameter.
 */
#region

using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

#endregion

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao
{
    internal sealed class SensorProdutoAplicacaoDatabaseAdapter
        : DatabaseAdapter<SensorProdutoAplicacaoSnapshot>, ObjectToDatabaseAdapter<SensorProdutoAplicacao>, ObjectToDatabaseAdapter<IdentidadeSensorProdutoAplicacao>
    {
        public SensorProdutoAplicacaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The identity pairs idproductapplication with idsensorevent; the name is read with
            // GetNotNullString, and version goes to the snapshot.
            return new SensorProdutoAplicacaoSnapshot(
                new IdentidadeSensorProdutoAplicacao(
                    new IdentidadeProdutoAplicacao(
                        reader.GetInt32("idproductapplication")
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
        /// Only the two key columns are produced, which is the minimum needed to address one row.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSensorProdutoAplicacao value)
        {
            yield return new DbParameterDefinition("idproductapplication", value.ProdutoAplicacao.Valor);
            yield return new DbParameterDefinition("idsensorevent", value.EventoSensor.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorProdutoAplicacao value)
        {
            // Because of yield, evaluation is lazy; enumeration produces the two key parameters,
            // then name, then sensor_number.
            foreach (var parameterDefinition in ToDbParameters(value.Identidade))
                yield return parameterDefinition;

            yield return new DbParameterDefinition("name", value.Nome.Valor);
            yield return new DbParameterDefinition("sensor_number", value.NumeroSensor.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorProdutoAplicacaoSnapshot value)
        {
            // The upcast picks the entity overload, so Version is dropped from the parameters.
            return ToDbParameters((SensorProdutoAplicacao) value);
        }
    }
}
