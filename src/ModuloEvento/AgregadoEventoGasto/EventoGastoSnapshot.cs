/*
 * Versioned form of EventoGasto. It holds the same fields plus the EntityVersion read from the
 * version column, which lets it satisfy OptimisticallyLocked. The repository's find, update and
 * delete factories are typed on this class.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoGasto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoGasto
{
    internal sealed class EventoGastoSnapshot : EventoGasto, OptimisticallyLocked
    {
        public EventoGastoSnapshot(IdentidadeEventoGasto identidade, IdentidadeTipoEventoGasto identidadeTipoEventoGasto, NomeEntidade nome, UnidadeMedida unidadeMedida, ValorPadrao valorPadrao, EntityVersion version) :
            base(identidade, identidadeTipoEventoGasto, nome, unidadeMedida, valorPadrao)
        {
            // The version is fixed at construction and exposed read-only.
            this.Version = version;
        }

        public EntityVersion Version { get; }
    }
}
