/*
 * Keeps the link between a work front and a plan as an object carrying only its two-part identity.
 * It pairs that object with a read repository that restores it or reports whether it exists, and a
 * write repository that adds, saves or removes it. The identity comes from the caller rather than
 * from the repository.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento
{
    /// <summary>The link between a work front and a plan, keyed by the pair.</summary>
    public class FrenteTrabalhoPlanejamento
    {
        /// <summary>
        /// Because the identity is a record, the same work front and plan give equal keys.
        /// </summary>
        public FrenteTrabalhoPlanejamento(IdentidadeFrenteTrabalhoPlanejamento identidade) => Identidade = identidade;

        public IdentidadeFrenteTrabalhoPlanejamento Identidade { get; }
    }

    public interface RepositorioLeituraFrenteTrabalhoPlanejamento
    {
        Task<FrenteTrabalhoPlanejamento> Restaurar(IdentidadeFrenteTrabalhoPlanejamento identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeFrenteTrabalhoPlanejamento identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioFrenteTrabalhoPlanejamento
    {
        Task Adicionar(FrenteTrabalhoPlanejamento frenteTrabalhoPlanejamento, WorkContext context = null);

        Task Salvar(FrenteTrabalhoPlanejamento frenteTrabalhoPlanejamento, WorkContext context = null);

        Task Remover(FrenteTrabalhoPlanejamento frenteTrabalhoPlanejamento, WorkContext context = null);
    }
}
