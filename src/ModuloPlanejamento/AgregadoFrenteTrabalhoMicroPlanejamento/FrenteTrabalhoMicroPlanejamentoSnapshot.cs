/*
 * A micro-planning link together with the storage version it was read with. The type is marked
 * OptimisticallyLocked, and its identity handling is inherited unchanged from the entity.
 */
using System;

using Solribex.Capacidade.Dominio.Campo.Modelo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento
{
    internal sealed class FrenteTrabalhoMicroPlanejamentoSnapshot : FrenteTrabalhoMicroPlanejamento, OptimisticallyLocked
    {
        /// <summary>
        /// Identity goes to the base entity, and the version is set once here; nothing else can
        /// change it afterward.
        /// </summary>
        public FrenteTrabalhoMicroPlanejamentoSnapshot(IdentidadeFrenteTrabalhoMicroPlanejamento identidade, EntityVersion version) : base(identidade)
        {
            Version = version;
        }
        public EntityVersion Version { get; }
    }
}
