using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoOperacao
{
    /// <summary>An operation of an activity, with an optional risk and how to prevent it.</summary>
    public class Operacao
    {
        public Operacao(IdentidadeOperacao identidade, IdentidadeAtividade atividade, NomeEntidade nome, PrevencaoDeRisco recomendacao)
        {
            Identidade = identidade;
            Atividade = atividade;
            Nome = nome;
            Recomendacao = recomendacao;
        }

        public IdentidadeOperacao Identidade { get; }

        public IdentidadeAtividade Atividade { get; }

        public NomeEntidade Nome { get; }

        public PrevencaoDeRisco Recomendacao { get; }
    }

    /// <summary>A risk of an operation and the instructions that prevent it.</summary>
    public sealed record PrevencaoDeRisco(string DescricaoRisco, string InstrucoesPrevencao)
    {
        /// <summary>The prevention of the given risk, or none when neither risk nor prevention is given.</summary>
        public static PrevencaoDeRisco Construir(string risco, string prevencao) =>
            risco is null && prevencao is null ? null : new PrevencaoDeRisco(risco, prevencao);
    }

    public interface RepositorioLeituraOperacao
    {
        Task<Operacao> Restaurar(IdentidadeOperacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeOperacao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioOperacao
    {
        Task<IdentidadeOperacao> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Operacao operacao, WorkContext context = null);

        Task Salvar(Operacao operacao, WorkContext context = null);

        Task Remover(Operacao operacao, WorkContext context = null);
    }
}
