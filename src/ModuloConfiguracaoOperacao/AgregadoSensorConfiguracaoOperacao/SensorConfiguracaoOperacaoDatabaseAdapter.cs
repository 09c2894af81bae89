/*
 * Translates SensorConfiguracaoOperacao data between database rows and domain objects.
 * FromDataReader rebuilds a snapshot, including its version, from one row. The ToDbParameters
 * overloads turn an identity, an entity or a snapshot into named parameters whose names match the
 * columns read back. The entity and snapshot overloads reuse the identity overload, so the two key
 * columns are produced in one place.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao
{
    internal sealed class SensorConfiguracaoOperacaoDatabaseAdapter :
        DatabaseAdapter<SensorConfiguracaoOperacaoSnapshot>,
        DatabaseToObjectAdapter<SensorConfiguracaoOperacaoSnapshot>,
        ObjectToDatabaseAdapter<SensorConfiguracaoOperacaoSnapshot>,
        ObjectToDatabaseAdapter<SensorConfiguracaoOperacao>,
        ObjectToDatabaseAdapter<IdentidadeSensorConfiguracaoOperacao>
    {
        /// <summary>
        /// Column names must match those used in ToDbParameters. The two integer columns become the
        /// composite identity, and the version column is kept for optimistic locking.
        /// </summary>
        public SensorConfiguracaoOperacaoSnapshot FromDataReader(MappedDbDataReader reader)
            => new SensorConfiguracaoOperacaoSnapshot(
                new IdentidadeSensorConfiguracaoOperacao(
                    new IdentidadeConfiguracaoOperacao(reader.GetInt32("idoperationconfiguration")),
                    new IdentidadeEventoSensor(reader.GetInt32("idsensorevent"))),
                new NomeEntidade(reader.GetNotNullString("name")),
                new NumeroSensor(reader.GetInt32("sensor_number")),
                reader.GetEntityVersion("version"));

        /// <summary>
        /// Emits only the two key columns. For configuration 3 and sensor event 7 it yields
        /// idoperationconfiguration=3, then idsensorevent=7.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSensorConfiguracaoOperacao value)
        {
            yield return new DbParameterDefinition("idoperationconfiguration", value.ConfiguracaoOperacao.Valor);
            yield return new DbParameterDefinition("idsensorevent", value.EventoSensor.Valor);
        }

        /// <summary>
        /// Yields the identity's key parameters first, then name and sensor_number. No version
        /// parameter is produced here.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorConfiguracaoOperacao value)
        {
            foreach (var par in ToDbParameters(value.Identidade))
                yield return par;

            yield return new DbParameterDefinition("name", value.Nome.Valor);
            yield return new DbParameterDefinition("sensor_number", value.NumeroSensor.Valor);
        }

        /// <summary>
        /// Treats the snapshot as its base entity, so the stored version is not emitted as a
        /// parameter.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorConfiguracaoOperacaoSnapshot value)
            => ToDbParameters((SensorConfiguracaoOperacao)value);
    }
}
