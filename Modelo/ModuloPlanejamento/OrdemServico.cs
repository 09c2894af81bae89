/*
 * Models a service order that belongs to a micro-plan, which it references by identity, with a
 * name, an optional short name and a creation date. The read repository restores orders and checks
 * for existence by identity, name or short name. The write repository issues identities and adds,
 * saves or removes orders.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoOrdemServico
{
    /// <summary>A service order of a micro-plan; its short name is optional.</summary>
    public class OrdemServico
    {
        /// <summary>
        /// Stores the five values unchecked. The creation date arrives as a DataCriacaoOrdemServico
        /// record, which compares by value on its DateTime.
        /// </summary>
        public OrdemServico(IdentidadeOrdemServico identidade, IdentidadeMicroPlanejamento microPlanejamento, NomeEntidade nome, NomeCurtoEntidade nomeCurto, DataCriacaoOrdemServico dataCriacao)
        {
            Identidade = identidade;
            MicroPlanejamento = microPlanejamento;
            Nome = nome;
            NomeCurto = nomeCurto;
            DataCriacao = dataCriacao;
        }

        public IdentidadeOrdemServico Identidade { get; }

        /// <summary>
        /// Holds the parent micro-plan by identity. That micro-plan's Planejamento in turn leads to
        /// the plan, giving the chain order, micro-plan, plan.
        /// </summary>
        public IdentidadeMicroPlanejamento MicroPlanejamento { get; }

        public NomeEntidade Nome { get; }

        public NomeCurtoEntidade NomeCurto { get; }

        public DataCriacaoOrdemServico DataCriacao { get; }
    }

    public interface RepositorioLeituraOrdemServico
    {
        Task<OrdemServico> Restaurar(IdentidadeOrdemServico identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeOrdemServico identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);

        /// <summary>
        /// Checks the short name apart from the full name; the two use separate types.
        /// </summary>
        Task<bool> NomeCurtoExiste(NomeCurtoEntidade nomeCurto, CancellationToken cancellationToken = default);
    }

    public interface RepositorioOrdemServico
    {
        Task<IdentidadeOrdemServico> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(OrdemServico ordemServico, WorkContext context = null);

        Task Salvar(OrdemServico ordemServico, WorkContext context = null);

        Task Remover(OrdemServico ordemServico, WorkContext context = null);
    }
}
