/*
 * Pairs an occupation event with the EntityVersion read from its row and marks it
 * OptimisticallyLocked. The database adapter builds it, and the repository's find, update and
 * delete factories use it. The four domain fields go to the EventoOcupacao base.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoOcupacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoOcupacao
{
    internal sealed class EventoOcupacaoSnapshot : EventoOcupacao, OptimisticallyLocked
    {
        public EventoOcupacaoSnapshot(IdentidadeEventoOcupacao identidade,
                                      IdentidadeTipoEventoOcupacao identidadeTipoEventoOcupacao,
                                      NomeEntidade nome,
                                      UnidadeMedida unidadeMedida,
                                      EntityVersion version) : base(identidade,
                                                                    identidadeTipoEventoOcupacao,
                                                                    nome,
                                                                    unidadeMedida)
        {
            Version = version;
        }

        /// <summary>
        /// Set only in the constructor; it stays fixed whatever happens to the base entity.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
