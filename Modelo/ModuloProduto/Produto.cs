/*
 * Models a product that refers to its product type by identity, with a name and a unit of measure.
 * The product type in turn refers to its category. A read repository restores products and checks
 * identities and names, and a write repository issues identities and adds, saves or removes
 * products.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto
{
    /// <summary>A product of one product type, measured in its unit.</summary>
    public class Produto
    {
        /// <summary>
        /// Stores the values as given. The unit is an UnidadeProduto record wrapping a string, so
        /// two units with the same text are equal.
        /// </summary>
        public Produto(IdentidadeProduto identidade, IdentidadeTipoProduto tipoProduto, NomeEntidade nome, UnidadeProduto unidade)
        {
            Identidade = identidade;
            TipoProduto = tipoProduto;
            Nome = nome;
            Unidade = unidade;
        }

        public IdentidadeProduto Identidade { get; }

        /// <summary>
        /// The type is held by identity only, so a TipoProduto must be restored to reach its
        /// category.
        /// </summary>
        public IdentidadeTipoProduto TipoProduto { get; }

        public NomeEntidade Nome { get; }

        public UnidadeProduto Unidade { get; }
    }

    public interface RepositorioLeituraProduto
    {
        Task<Produto> Restaurar(IdentidadeProduto identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeProduto identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioProduto
    {
        Task<IdentidadeProduto> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Produto produto, WorkContext context = null);

        Task Salvar(Produto produto, WorkContext context = null);

        Task Remover(Produto produto, WorkContext context = null);
    }
}
