/*
 * Models one section of an application product with its identity, owning product identity, name, X
 * and Y offsets and a width in Metre. Instances cannot change after construction. Controlador
 * refers to a section through IdentidadeSecaoProdutoAplicacao, and
 * IdentidadeSensorSecaoProdutoAplicacao pairs a section with a sensor event. The read and write
 * repositories follow the same split as the other aggregates.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao
{
    /// <summary>A section of an application product, with its X/Y offsets and its width.</summary>
    public class SecaoProdutoAplicacao
    {
        /// <summary>
        /// Stores every argument without validation, so nulls, negative widths and any float
        /// offsets pass through unchanged.
        /// </summary>
        public SecaoProdutoAplicacao(IdentidadeSecaoProdutoAplicacao identidade, IdentidadeProdutoAplicacao produtoAplicacao, NomeEntidade nome, float deslocamentoX, float deslocamentoY, Metre largura)
        {
            Identidade = identidade;
            ProdutoAplicacao = produtoAplicacao;
            Nome = nome;
            DeslocamentoX = deslocamentoX;
            DeslocamentoY = deslocamentoY;
            Largura = largura;
        }

        public IdentidadeSecaoProdutoAplicacao Identidade { get; }

        public IdentidadeProdutoAplicacao ProdutoAplicacao { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// The offsets are bare floats with no unit type, while Largura below is typed as Metre.
        /// </summary>
        public float DeslocamentoX { get; }

        public float DeslocamentoY { get; }

        public Metre Largura { get; }
    }

    public interface RepositorioLeituraSecaoProdutoAplicacao
    {
        Task<SecaoProdutoAplicacao> Restaurar(IdentidadeSecaoProdutoAplicacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeSecaoProdutoAplicacao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSecaoProdutoAplicacao
    {
        /// <summary>
        /// Issues the identity that the constructor needs for a brand-new section, ahead of
        /// Adicionar.
        /// </summary>
        Task<IdentidadeSecaoProdutoAplicacao> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(SecaoProdutoAplicacao secaoProdutoAplicacao, WorkContext context = null);

        Task Salvar(SecaoProdutoAplicacao secaoProdutoAplicacao, WorkContext context = null);

        Task Remover(SecaoProdutoAplicacao secaoProdutoAplicacao, WorkContext context = null);
    }
}
