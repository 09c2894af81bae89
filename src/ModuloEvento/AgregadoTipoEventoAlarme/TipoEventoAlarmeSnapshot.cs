/*
 * Extends an alarm event type with the version it was read at, so persistence can treat it as
 * optimistically locked.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoAlarme;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoAlarme
{
    internal sealed class TipoEventoAlarmeSnapshot :
        TipoEventoAlarme,
        OptimisticallyLocked
    {
        public TipoEventoAlarmeSnapshot(
            IdentidadeTipoEventoAlarme identidade,
            NomeEntidade nome,
            EntityVersion version):
            base(identidade, nome) =>
                Version = version;

        /// <summary>
        /// Set once in the constructor and never changed.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
