/*
 * Pairs a SensorConfiguracaoOperacao read from the database with the version it was read at. This
 * lets the versioned repository treat it as an optimistically locked entity.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Dominio.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao
{
    internal sealed class SensorConfiguracaoOperacaoSnapshot
        : SensorConfiguracaoOperacao, OptimisticallyLocked
    {
        public SensorConfiguracaoOperacaoSnapshot(
            IdentidadeSensorConfiguracaoOperacao identidade,
            NomeEntidade nome, NumeroSensor numeroSensor, EntityVersion version)
        : base(identidade, nome, numeroSensor)
        {
            Version = version;
        }

        /// <summary>
        /// Set once at construction from the row's version column and never changed by this class.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
