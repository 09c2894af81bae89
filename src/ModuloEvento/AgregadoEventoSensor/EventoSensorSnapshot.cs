/*
 * Pairs a sensor event with the version it was loaded with, marking it as optimistically locked.
 * Because it derives from EventoSensor, it can be passed wherever a sensor event is expected.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoSensor;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoSensor
{
    internal sealed class EventoSensorSnapshot :
        EventoSensor,
        OptimisticallyLocked
    {
        public EventoSensorSnapshot(
            IdentidadeEventoSensor identidade,
            IdentidadeTipoEventoSensor identidadeTipoEventoSensor,
            NomeEntidade nome,
            UnidadeMedida unidadeMedida,
            ValorPadrao valorPadrao,
            EntityVersion version):
            base(
                identidade,
                identidadeTipoEventoSensor,
                nome,
                unidadeMedida,
                valorPadrao) =>
                    Version = version;

        /// <summary>
        /// Assigned only by the constructor, from the value the adapter reads out of the version
        /// column, and read-only afterwards.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
