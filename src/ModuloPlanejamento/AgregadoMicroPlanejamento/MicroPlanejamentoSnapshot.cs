/*
 * Adds the stored EntityVersion to a MicroPlanejamento so a loaded record can satisfy
 * OptimisticallyLocked; the adapter creates it when reading a row.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoMicroPlanejamento
{
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMicroPlanejamento;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo;
    using Solribex.Domain.Infrastructure.Database;
    using Solribex.Domain.Model;
    using Solribex.Dominio.Modelo;

    internal sealed class MicroPlanejamentoSnapshot : MicroPlanejamento, OptimisticallyLocked
    {
        /// <summary>
        /// The identity types use qualified names because their namespace is not imported here;
        /// every value except the version goes straight to the base constructor.
        /// </summary>
        public MicroPlanejamentoSnapshot(
            Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento.IdentidadeMicroPlanejamento identidade,
            Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento.IdentidadePlanejamento identidadePlanejamento,
            NomeEntidade nome,
            NomeCurtoEntidade nomeCurto,
            EntityVersion version)
            : base(identidade, identidadePlanejamento, nome, nomeCurto)
        {
            this.Version = version;
        }

        public EntityVersion Version { get; }
    }
}
