/*
 * Pairs a SensorSecaoProdutoAplicacao with the EntityVersion read from its row and marks it
 * OptimisticallyLocked. Identity, name and sensor number go to the base entity. The version stays
 * only on this subclass, which the adapter produces on reads.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao
{
    internal sealed class SensorSecaoProdutoAplicacaoSnapshot
        : SensorSecaoProdutoAplicacao,
        OptimisticallyLocked
    {
        public SensorSecaoProdutoAplicacaoSnapshot(
            IdentidadeSensorSecaoProdutoAplicacao identidade,
            NomeEntidade nome,
            Solribex.Capacidade.Dominio.Estrutura.Modelo.NumeroSensor numeroSensor,
            EntityVersion version)
            : base(
                identidade,
                nome,
                numeroSensor)
        {
            // Set once here and exposed read-only, so a snapshot's version always equals the one
            // it was loaded with.
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
