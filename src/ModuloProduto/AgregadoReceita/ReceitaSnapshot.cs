/*
 * A recipe as loaded from storage that carries its entity version for optimistic locking and keeps
 * the item array it was given on restore. The base constructor receives a one-item placeholder
 * list, because items arrive separately. RestaurarItems then stores the loaded array and replaces
 * the recipe's items with it.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoReceita;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoReceita
{
    internal sealed class ReceitaSnapshot : Receita,
        OptimisticallyLocked
    {
        /// <summary>
        /// Null until RestaurarItems runs.
        /// </summary>
        private ItemReceita[]? itensSnapshot;

        public ReceitaSnapshot(IdentidadeReceita identidade, NomeEntidade nome, EntityVersion version)
            : base(identidade, nome, GetTempItems())
        {
            Version = version;
        }

        /// <summary>
        /// Yields an empty sequence when RestaurarItems was never called.
        /// </summary>
        public IEnumerable<ItemReceita> ItensOriginais => itensSnapshot.OrEmptyIfNull();

        public EntityVersion Version { get; }

        public void RestaurarItems(ItemReceita[] itensRecuperados)
        {
            // The same array is stored and then passed to AlterarItems, so ItensOriginais returns
            // the loaded items.
            itensSnapshot = itensRecuperados;
            AlterarItems(other: itensSnapshot);
        }

        private static ItemReceita[] GetTempItems()
        {
            // Placeholder of one item with product identity -1 at Porcentagem.Cem, used only until
            // the real items are restored.
            return new ItemReceita[] 
            {
                new ItemReceita(
                    produto: new IdentidadeProduto(valor: -1),
                    concentracao: Porcentagem.Cem
                )
            };
        }
    }
}
