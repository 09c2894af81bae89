/*
 * Holds the link between a work front and a service order as an object made of nothing but its
 * pair identity. The read repository restores the link or reports whether it exists, and the write
 * repository adds, saves or removes it. The pair is built by the caller, so no identity is ever
 * generated.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico
{
    /// <summary>The link between a work front and a service order, keyed by the pair.</summary>
    public class FrenteTrabalhoOrdemServico
    {
        /// <summary>
        /// Equality of the record identity compares the work front and the service order by value.
        /// </summary>
        public FrenteTrabalhoOrdemServico(IdentidadeFrenteTrabalhoOrdemServico identidade) => Identidade = identidade;

        public IdentidadeFrenteTrabalhoOrdemServico Identidade { get; }
    }

    public interface RepositorioLeituraFrenteTrabalhoOrdemServico
    {
        Task<FrenteTrabalhoOrdemServico> Restaurar(IdentidadeFrenteTrabalhoOrdemServico identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeFrenteTrabalhoOrdemServico identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioFrenteTrabalhoOrdemServico
    {
        Task Adicionar(FrenteTrabalhoOrdemServico frenteTrabalhoOrdemServico, WorkContext context = null);

        Task Salvar(FrenteTrabalhoOrdemServico frenteTrabalhoOrdemServico, WorkContext context = null);

        Task Remover(FrenteTrabalhoOrdemServico frenteTrabalhoOrdemServico, WorkContext context = null);
    }
}
