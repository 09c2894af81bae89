/*
 * Pairs a recipe's integer identity with one of its items, so the insert command gets one row
 * value that carries the owning recipe next to the item.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoReceita;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoReceita
{
    internal sealed class AssociacaoItemReceita
    {
        public AssociacaoItemReceita(int identidadeReceita, ItemReceita itemReceita)
        {
            IdentidadeReceita = identidadeReceita;
            ItemReceita = itemReceita;
        }

        public int IdentidadeReceita { get; }

        public ItemReceita ItemReceita { get; }
    }
}
