/*
 * Adds the stored EntityVersion to a maintenance event, marking it OptimisticallyLocked. The
 * database adapter creates it from a row, and the repository's find, update and delete factories
 * are typed on it. All domain fields are passed to the EventoManutencao base.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoManutencao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoManutencao
{
// ReSharper disable UnusedType.Global
    internal sealed class EventoManutencaoSnapshot : EventoManutencao, OptimisticallyLocked
    {
        /// <summary>
        /// valorPadrao may be null; the adapter passes null when the defaultvalue column is NULL.
        /// </summary>
        public EventoManutencaoSnapshot(IdentidadeEventoManutencao identidade,
                                        IdentidadeTipoEventoManutencao identidadeTipoEventoManutencao,
                                        NomeEntidade nome,
                                        UnidadeMedida unidadeMedida,
                                        ValorPadrao valorPadrao,
                                        EntityVersion version) : base(identidade,
                                                                      identidadeTipoEventoManutencao,
                                                                      nome,
                                                                      unidadeMedida,
                                                                      valorPadrao)
        {
            Version = version;
        }

        /// <summary>
        /// Get-only and set once in the constructor, so later changes made through base-class
        /// members leave it unchanged.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
