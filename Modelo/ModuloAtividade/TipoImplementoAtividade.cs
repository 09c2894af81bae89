/*
 * Holds, for one implement type in one activity, the engine speed and travel speed bounds used in
 * transfer and in work, plus a recommendation text. It has the same shape as ImplementoOperacao,
 * but it is keyed by the pair of implement type and activity instead of implement and operation.
 * It is restored, checked, added, saved and removed by that pair, and it has no identity creation.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Mathematics.Model.Dimensions.Speed;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplementoAtividade
{
    /// <summary>
    /// The engine speed (rpm) and travel speed limits of an implement type in an activity, for
    /// transfer and for work, each one optional, and a recommendation text.
    /// </summary>
    public class TipoImplementoAtividade
    {
        /// <summary>
        /// Takes the bounds in the order transfer rpm min and max, transfer speed min and max, then
        /// work rpm min and max and work speed min and max. Swapping two float arguments still
        /// compiles, so the order matters. No bound is compared with its pair, so minimum above
        /// maximum is not rejected here.
        /// </summary>
        public TipoImplementoAtividade(IdentidadeTipoImplementoAtividade identidade,
                                       float? rpmMinimoTranslado,
                                       float? rpmMaximoTranslado,
                                       KilometrePerHour? velocidadeMinimaTranslado,
                                       KilometrePerHour? velocidadeMaximaTranslado,
                                       float? rpmMinimoTrabalho,
                                       float? rpmMaximoTrabalho,
                                       KilometrePerHour? velocidadeMinimaTrabalho,
                                       KilometrePerHour? velocidadeMaximaTrabalho,
                                       string recomencaoTipoImplemento)
        {
            Identidade = identidade;
            RpmMinimoTranslado = rpmMinimoTranslado;
            RpmMaximoTranslado = rpmMaximoTranslado;
            VelocidadeMinimaTranslado = velocidadeMinimaTranslado;
            VelocidadeMaximaTranslado = velocidadeMaximaTranslado;
            RpmMinimoTrabalho = rpmMinimoTrabalho;
            RpmMaximoTrabalho = rpmMaximoTrabalho;
            VelocidadeMinimaTrabalho = velocidadeMinimaTrabalho;
            VelocidadeMaximaTrabalho = velocidadeMaximaTrabalho;
            RecomencaoTipoImplemento = recomencaoTipoImplemento;
        }

        public IdentidadeTipoImplementoAtividade Identidade { get; }

        /// <summary>
        /// Null means no lower rpm limit in transfer; each of the eight bounds is independent, so
        /// any mix of set and unset sides is allowed.
        /// </summary>
        public float? RpmMinimoTranslado { get; }

        public float? RpmMaximoTranslado { get; }

        /// <summary>
        /// KilometrePerHour keeps travel speeds apart from the rpm floats, so a speed can't be
        /// passed where an rpm is expected.
        /// </summary>
        public KilometrePerHour? VelocidadeMinimaTranslado { get; }

        public KilometrePerHour? VelocidadeMaximaTranslado { get; }

        public float? RpmMinimoTrabalho { get; }

        public float? RpmMaximoTrabalho { get; }

        public KilometrePerHour? VelocidadeMinimaTrabalho { get; }

        public KilometrePerHour? VelocidadeMaximaTrabalho { get; }

        /// <summary>
        /// Stored as given, null included.
        /// </summary>
        public string RecomencaoTipoImplemento { get; }
    }

    public interface RepositorioLeituraTipoImplementoAtividade
    {
        /// <summary>
        /// Looks up by the pair, so the same implement type can carry different bounds in each
        /// activity it takes part in.
        /// </summary>
        Task<TipoImplementoAtividade> Restaurar(IdentidadeTipoImplementoAtividade identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTipoImplementoAtividade identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTipoImplementoAtividade
    {
        Task Adicionar(TipoImplementoAtividade tipoImplementoAtividade, WorkContext context = null);

        Task Salvar(TipoImplementoAtividade tipoImplementoAtividade, WorkContext context = null);

        Task Remover(TipoImplementoAtividade tipoImplementoAtividade, WorkContext context = null);
    }
}
