/*
 * Holds a sensor-controller entity together with the EntityVersion it was loaded with, and marks
 * it OptimisticallyLocked. The constructor passes identity, name and sensor number to the base
 * entity and keeps the version.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorControlador;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using NumeroSensor = Solribex.Capacidade.Dominio.Estrutura.Modelo.NumeroSensor;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorControlador
{
    internal sealed class SensorControladorSnapshot
        : SensorControlador,
            OptimisticallyLocked
    {
        public SensorControladorSnapshot(
            IdentidadeSensorControlador identidade, NomeEntidade nome,
            NumeroSensor numeroSensor, EntityVersion version
        ) : base(
            identidade, nome, numeroSensor
        )
        {
            Version = version;
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so it keeps the version that was read
        /// with the row.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
