/*
 * Extends TipoImplementoAtividade with the EntityVersion read from the database, which is what
 * lets it satisfy OptimisticallyLocked. The database adapter builds it from a row. Every domain
 * field is passed unchanged to the base constructor, and only the version is held here.
 */
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplementoAtividade;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoImplementoAtividade
{
    internal sealed class TipoImplementoAtividadeSnapshot : TipoImplementoAtividade, OptimisticallyLocked
    {
        /// <summary>
        /// Parameters follow the base constructor's order with version appended last; a swapped
        /// pair, such as min and max, would compile silently because the types match.
        /// </summary>
        public TipoImplementoAtividadeSnapshot(IdentidadeTipoImplementoAtividade identidade,
                                                   float? rpmMinimoTranslado,
                                                   float? rpmMaximoTranslado,
                                                   KilometrePerHour? velocidadeMinimoTranslado,
                                                   KilometrePerHour? velocidadeMaximoTranslado,
                                                   float? rpmMinimoTrabalho,
                                                   float? rpmMaximoTrabalho,
                                                   KilometrePerHour? velocidadeMinimoTrabalho,
                                                   KilometrePerHour? velocidadeMaximoTrabalho,
                                                   string recomencaoTipoImplemento,
                                                   EntityVersion version)
            : base(identidade,
                   rpmMinimoTranslado,
                   rpmMaximoTranslado,
                   velocidadeMinimoTranslado,
                   velocidadeMaximoTranslado,
                   rpmMinimoTrabalho,
                   rpmMaximoTrabalho,
                   velocidadeMinimoTrabalho,
                   velocidadeMaximoTrabalho,
                   recomencaoTipoImplemento)
        {
            Version = version;
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so a snapshot's version never changes
        /// after it is built.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
