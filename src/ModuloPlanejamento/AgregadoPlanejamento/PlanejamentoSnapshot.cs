/*
 * Pairs a planning with the entity version read from storage, so it can be handled as
 * OptimisticallyLocked. Only the adapter's row reading creates it.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoPlanejamento
{
    internal sealed class PlanejamentoSnapshot : Planejamento, OptimisticallyLocked
    {
        public PlanejamentoSnapshot(
            IdentidadePlanejamento identidade,
            NomeEntidade nome,
            EntityVersion version)
            : base(identidade, nome)
        {
            // Assigned once and read-only after, so the snapshot keeps its loaded version.
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
