/*
 * Extends the FrenteTrabalhoPlanejamento entity with the EntityVersion read from the database, so
 * a loaded record carries the version that the OptimisticallyLocked contract exposes.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento
{
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
    using Solribex.Domain.Infrastructure.Database;
    using Solribex.Domain.Model;

    internal sealed class FrenteTrabalhoPlanejamentoSnapshot : FrenteTrabalhoPlanejamento, OptimisticallyLocked
    {
        public FrenteTrabalhoPlanejamentoSnapshot(
            IdentidadeFrenteTrabalhoPlanejamento identidade,
            EntityVersion version)
            : base(identidade)
        {
            // Version is set once here and is read-only afterwards; the identity goes to the base.
            this.Version = version;
        }

        public EntityVersion Version { get; }
    }
}
