/*
 * Extends the ImplementoOperacao domain object with the entity version read from storage, so the
 * repository can apply optimistic locking when it updates. All domain values go unchanged to the
 * base constructor.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplementoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Domain.Model;
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoImplementoOperacao
{
    /// <summary>
    /// Implementing OptimisticallyLocked marks the object as one whose updates depend on the
    /// version it carries.
    /// </summary>
    internal sealed class ImplementoOperacaoSnapshot : ImplementoOperacao, OptimisticallyLocked
    {
        /// <summary>
        /// The version is fixed at construction and has no setter.
        /// </summary>
        public EntityVersion Version { get; }
        public ImplementoOperacaoSnapshot(
        IdentidadeImplementoOperacao identidade,
        float? rpmMinimoTranslado,
        float? rpmMaximoTranslado,
        KilometrePerHour? velocidadeMinimoTranslado,
        KilometrePerHour? velocidadeMaximoTranslado,
        float? rpmMinimoTrabalho,
        float? rpmMaximoTrabalho,
         KilometrePerHour? velocidadeMinimoTrabalho,
         KilometrePerHour? velocidadeMaximoTrabalho,
        string recomendacaoImplemento,
        EntityVersion version) : base(identidade, rpmMinimoTranslado, rpmMaximoTranslado, velocidadeMinimoTranslado, velocidadeMaximoTranslado, rpmMinimoTrabalho, rpmMaximoTrabalho, velocidadeMinimoTrabalho, velocidadeMaximoTrabalho, recomendacaoImplemento)
        {
            // Only the version is stored here; the base keeps every other value.
            Version = version;
        }
    }
}
