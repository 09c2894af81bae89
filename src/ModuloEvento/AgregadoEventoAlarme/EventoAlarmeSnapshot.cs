/*
 * Pairs an alarm event with the entity version it was read with. The adapter builds it from a row,
 * passing the domain fields to the EventoAlarme base and keeping the version here.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoAlarme;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoAlarme {
    internal sealed class EventoAlarmeSnapshot : EventoAlarme, OptimisticallyLocked {

        public EventoAlarmeSnapshot(
            IdentidadeEventoAlarme identidade,
            IdentidadeTipoEventoAlarme identidadeTipoEventoAlarme,
            NomeEntidade nome,
            UnidadeMedida unidadeMedida,
            ValorPadrao valorPadrao,
            EntityVersion version) : base(identidade, identidadeTipoEventoAlarme, nome, unidadeMedida, valorPadrao) =>
            Version = version;

        /// <summary>
        /// Set only in the constructor and exposed through OptimisticallyLocked.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
