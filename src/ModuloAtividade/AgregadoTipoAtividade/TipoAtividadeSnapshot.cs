/*
 * Extends TipoAtividade with the EntityVersion read from its row, which makes it
 * OptimisticallyLocked. The identity and name pass to the base constructor unchanged.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Model;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoAtividade {
    internal sealed class TipoAtividadeSnapshot : TipoAtividade, OptimisticallyLocked {
        public TipoAtividadeSnapshot(
            IdentidadeTipoAtividade identidade,
            NomeEntidade nome,
            EntityVersion version
        ) : base(identidade, nome) {
            Version = version;
        }

        /// <summary>
        /// Fixed at construction, since the property has no setter.
        /// </summary>
        public EntityVersion Version {
            get;
        }
    }
}
