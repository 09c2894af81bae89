/*
 * Models a product type, the middle of the chain category, type, product. It holds its own
 * identity, the identity of the category it belongs to, and a name. Reading is through a
 * repository that restores types or tests identity and name existence. Writing is through one that
 * issues identities and adds, saves or removes types.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoTipoProduto
{
    /// <summary>A type of product, within one product category.</summary>
    public class TipoProduto
    {
        /// <summary>
        /// Keeps the identity, parent category and name exactly as passed.
        /// </summary>
        public TipoProduto(IdentidadeTipoProduto identidade, IdentidadeCategoriaProduto categoriaProduto, NomeEntidade nome)
        {
            Identidade = identidade;
            CategoriaProduto = categoriaProduto;
            Nome = nome;
        }

        public IdentidadeTipoProduto Identidade { get; }

        /// <summary>
        /// The parent category is held by identity only; Produto likewise holds its type by
        /// identity.
        /// </summary>
        public IdentidadeCategoriaProduto CategoriaProduto { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraTipoProduto
    {
        Task<TipoProduto> Restaurar(IdentidadeTipoProduto identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTipoProduto identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Tests the name alone, with no category, so the check covers all categories.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTipoProduto
    {
        Task<IdentidadeTipoProduto> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(TipoProduto tipoProduto, WorkContext context = null);

        Task Salvar(TipoProduto tipoProduto, WorkContext context = null);

        Task Remover(TipoProduto tipoProduto, WorkContext context = null);
    }
}
