/*
 * Holds, for one implement in one operation, the engine speed and travel speed bounds used in
 * transfer and in work, plus a recommendation text. It is keyed by the pair of implement and
 * operation identities. Its repositories restore and check it by that pair and add, save or remove
 * it. There is no identity creation, because the key comes from the two ids it links.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Mathematics.Model.Dimensions.Speed;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplementoOperacao
{
    /// <summary>
    /// The engine speed (rpm) and travel speed limits of an implement in an operation, for transfer
    /// and for work, each one optional, and a recommendation text.
    /// </summary>
    public class ImplementoOperacao
    {
        /// <summary>
        /// Takes the eight bounds in a fixed order: transfer rpm min and max, transfer speed min
        /// and max, then the same four for work. The constructor stores them without comparing
        /// minimum to maximum, so a caller that needs min at most max has to check that before
        /// building.
        /// </summary>
        public ImplementoOperacao(IdentidadeImplementoOperacao identidade,
                                  float? rpmMinimoTranslado,
                                  float? rpmMaximoTranslado,
                                  KilometrePerHour? velocidadeMinimaTranslado,
                                  KilometrePerHour? velocidadeMaximaTranslado,
                                  float? rpmMinimoTrabalho,
                                  float? rpmMaximoTrabalho,
                                  KilometrePerHour? velocidadeMinimaTrabalho,
                                  KilometrePerHour? velocidadeMaximaTrabalho,
                                  string recomendacaoImplemento)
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
            RecomendacaoImplemento = recomendacaoImplemento;
        }

        public IdentidadeImplementoOperacao Identidade { get; }

        /// <summary>
        /// A null bound means no limit is set on that side; for example, a minimum of 1200 with a
        /// null maximum bounds rpm only from below.
        /// </summary>
        public float? RpmMinimoTranslado { get; }

        public float? RpmMaximoTranslado { get; }

        /// <summary>
        /// Speeds use KilometrePerHour while rpm stays a bare float, so the two kinds of bound
        /// can't be swapped by type.
        /// </summary>
        public KilometrePerHour? VelocidadeMinimaTranslado { get; }

        public KilometrePerHour? VelocidadeMaximaTranslado { get; }

        public float? RpmMinimoTrabalho { get; }

        public float? RpmMaximoTrabalho { get; }

        public KilometrePerHour? VelocidadeMinimaTrabalho { get; }

        public KilometrePerHour? VelocidadeMaximaTrabalho { get; }

        /// <summary>
        /// Stored as given; a null text is accepted.
        /// </summary>
        public string RecomendacaoImplemento { get; }
    }

    public interface RepositorioLeituraImplementoOperacao
    {
        Task<ImplementoOperacao> Restaurar(IdentidadeImplementoOperacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeImplementoOperacao identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioImplementoOperacao
    {
        Task Adicionar(ImplementoOperacao implementoOperacao, WorkContext context = null);

        Task Salvar(ImplementoOperacao implementoOperacao, WorkContext context = null);

        Task Remover(ImplementoOperacao implementoOperacao, WorkContext context = null);
    }
}
