/*
 * Models a product applied under an operation set-up as an immutable identity, set-up identity and
 * name. It declares repositories for reading and for writing. Sections and sensor links of the
 * product refer back to it by IdentidadeProdutoAplicacao.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao
{
    /// <summary>A product applied under an operation set-up.</summary>
    public class ProdutoAplicacao
    {
        /// <summary>
        /// Stores its three arguments unchecked.
        /// </summary>
        public ProdutoAplicacao(IdentidadeProdutoAplicacao identidade, IdentidadeConfiguracaoOperacao configuracaoOperacao, NomeEntidade nome)
        {
            Identidade = identidade;
            // The set-up is held by identity only, so it is not loaded or verified here.
            ConfiguracaoOperacao = configuracaoOperacao;
            Nome = nome;
        }

        public IdentidadeProdutoAplicacao Identidade { get; }

        public IdentidadeConfiguracaoOperacao ConfiguracaoOperacao { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraProdutoAplicacao
    {
        Task<ProdutoAplicacao> Restaurar(IdentidadeProdutoAplicacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeProdutoAplicacao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// The identity for a new product is issued here and then passed into the constructor before
    /// Adicionar.
    /// </summary>
    public interface RepositorioProdutoAplicacao
    {
        Task<IdentidadeProdutoAplicacao> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(ProdutoAplicacao produtoAplicacao, WorkContext context = null);

        Task Salvar(ProdutoAplicacao produtoAplicacao, WorkContext context = null);

        Task Remover(ProdutoAplicacao produtoAplicacao, WorkContext context = null);
    }
}
