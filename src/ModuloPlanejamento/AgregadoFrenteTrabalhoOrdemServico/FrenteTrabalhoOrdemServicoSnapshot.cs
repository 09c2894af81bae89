/*
 * A service-order link paired with the version it was loaded with. It implements
 * OptimisticallyLocked and otherwise behaves as the base entity.
 */
using System;

using Solribex.Capacidade.Dominio.Campo.Modelo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico
{
    internal sealed class FrenteTrabalhoOrdemServicoSnapshot : FrenteTrabalhoOrdemServico, OptimisticallyLocked
    {
        /// <summary>
        /// The base entity gets the identity, and the version is fixed here because the property
        /// has no setter.
        /// </summary>
        public FrenteTrabalhoOrdemServicoSnapshot(IdentidadeFrenteTrabalhoOrdemServico identidade, EntityVersion version) : base(identidade)
        {
            Version = version;
        }
        public EntityVersion Version { get; }
    }
}
