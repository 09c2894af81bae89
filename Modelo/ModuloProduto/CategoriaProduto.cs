/*
 * Models a product category, the top of the chain category, type, product, as an identity and a
 * name. Its read repository restores a category and reports whether an identity or a name exists.
 * Its write repository hands out new identities and adds, saves or removes categories, with an
 * optional WorkContext.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoCategoriaProduto
{
    /// <summary>A category that groups product types.</summary>
    public class CategoriaProduto
    {
        /// <summary>
        /// Both arguments are stored unchecked.
        /// </summary>
        public CategoriaProduto(IdentidadeCategoriaProduto identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadeCategoriaProduto Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraCategoriaProduto
    {
        Task<CategoriaProduto> Restaurar(IdentidadeCategoriaProduto identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeCategoriaProduto identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Checks only the name, not the identity, so a caller can test a name before creating the
        /// category.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioCategoriaProduto
    {
        Task<IdentidadeCategoriaProduto> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(CategoriaProduto categoriaProduto, WorkContext context = null);

        Task Salvar(CategoriaProduto categoriaProduto, WorkContext context = null);

        Task Remover(CategoriaProduto categoriaProduto, WorkContext context = null);
    }
}
