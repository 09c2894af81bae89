using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoManutencao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoManutencao
{
    /// <summary>
    /// A maintenance event as loaded from storage. The EntityVersion lets an update or delete
    /// detect that the row changed after it was read.
    /// </summary>
    internal sealed class EventoManutencaoSnapshot : EventoManutencao, OptimisticallyLocked
    {
        public EventoManutencaoSnapshot(IdentidadeEventoManutencao identidade, IdentidadeTipoEventoManutencao identidadeTipoEventoManutencao, NomeEntidade nome, UnidadeMedida unidadeMedida, ValorPadrao valorPadrao, EntityVersion version) :
            base(identidade, identidadeTipoEventoManutencao, nome, unidadeMedida, valorPadrao)
        {
            // Read-only after construction, so the version always matches the state the snapshot
            // was read with.
            this.Version = version;
        }

        public EntityVersion Version { get; }
    }
}
