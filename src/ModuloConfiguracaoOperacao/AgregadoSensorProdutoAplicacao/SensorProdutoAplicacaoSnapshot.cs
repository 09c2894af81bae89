/*
 * Pairs a sensor-product-application entity with the EntityVersion it was loaded with, and marks
 * it OptimisticallyLocked. The constructor hands identity, name and sensor number to the base
 * entity and stores the version separately.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using NumeroSensor = Solribex.Capacidade.Dominio.Estrutura.Modelo.NumeroSensor;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao
{
    internal sealed class SensorProdutoAplicacaoSnapshot
        : SensorProdutoAplicacao,
            OptimisticallyLocked
    {
        public SensorProdutoAplicacaoSnapshot(
            IdentidadeSensorProdutoAplicacao identidade, NomeEntidade nome,
            NumeroSensor numeroSensor, EntityVersion version
        ) : base(
            identidade, nome, numeroSensor
        )
        {
            Version = version;
        }

        /// <summary>
        /// Read-only and set only in the constructor, so it stays equal to the version that was
        /// read from storage.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
