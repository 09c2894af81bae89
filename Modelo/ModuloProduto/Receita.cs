/*
 * Models a recipe as a name plus a list of items, each pairing a product identity with a
 * Porcentagem concentration. The constructor and later edits both pass the items through
 * AlterarItems, which copies them into a private array that Items then exposes. The read
 * repository restores recipes and checks identities and names, and the write repository issues
 * identities and adds, saves or removes recipes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoReceita
{
    /// <summary>A recipe: a named mix of products, each at its concentration.</summary>
    public class Receita
    {
        /// <summary>
        /// Holds a copy taken by ToArray, which keeps the input's order and duplicates; for
        /// example, two equal items stay as two entries.
        /// </summary>
        private ItemReceita[] items;

        /// <summary>
        /// Goes through AlterarItems, so the first item list is copied the same way as later
        /// replacements. A null items argument makes ToArray throw ArgumentNullException.
        /// </summary>
        public Receita(IdentidadeReceita identidade, NomeEntidade nome, IEnumerable<ItemReceita> items)
        {
            Identidade = identidade;
            Nome = nome;
            AlterarItems(items);
        }

        public IdentidadeReceita Identidade { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// Returns the stored array itself, so reads see the same items until AlterarItems replaces
        /// them.
        /// </summary>
        public IEnumerable<ItemReceita> Items => items;

        /// <summary>Replaces the items of the recipe by the given ones.</summary>
        public void AlterarItems(IEnumerable<ItemReceita> other) => items = other.ToArray();
    }

    /// <summary>One product of a recipe at its concentration; two items are equal when both parts are.</summary>
    public sealed record ItemReceita
    {
        /// <summary>
        /// Both parts are compared by value, since Porcentagem is also a record. For example,
        /// product P at 25 equals P at 25 but not P at 30.
        /// </summary>
        public ItemReceita(IdentidadeProduto produto, Porcentagem concentracao)
        {
            Produto = produto;
            Concentracao = concentracao;
        }

        public IdentidadeProduto Produto { get; }

        public Porcentagem Concentracao { get; }
    }

    public interface RepositorioLeituraReceita
    {
        Task<Receita> Restaurar(IdentidadeReceita identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeReceita identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioReceita
    {
        Task<IdentidadeReceita> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Receita receita, WorkContext context = null);

        Task Salvar(Receita receita, WorkContext context = null);

        Task Remover(Receita receita, WorkContext context = null);
    }
}
