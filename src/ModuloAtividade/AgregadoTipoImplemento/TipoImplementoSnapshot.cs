/*
 * Adds the row version to a TipoImplemento, so that an entity read from the database remembers
 * which version it came from, for optimistic locking. The adapter creates it on every read.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoImplemento
{
    internal sealed class TipoImplementoSnapshot : TipoImplemento, OptimisticallyLocked
    {
        /// <summary>
        /// The checklist is optional because a null column value comes through as null.
        /// </summary>
        public TipoImplementoSnapshot(IdentidadeTipoImplemento identidade, NomeEntidade nome, IdentidadeChecklistImplemento? checklistImplemento, EntityVersion version)
            : base(identidade, nome, checklistImplemento)
        {
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
