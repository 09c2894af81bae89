/*
 * Pairs a fleet–activity link with the version read from its row, so the loaded link can take part
 * in optimistic locking.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoFrotaAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoFrotaAtividade
{
    internal sealed class FrotaAtividadeSnapshot : FrotaAtividade, OptimisticallyLocked
    {
        public FrotaAtividadeSnapshot(IdentidadeFrotaAtividade identidade, EntityVersion version) : base(identidade)
        {
            // Set once when the link is loaded and read-only afterward.
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
