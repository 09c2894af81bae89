/*
 * Converts recipe items between database rows and domain objects. Reading builds an ItemReceita
 * from the product and concentration columns. Writing yields parameters either for the key alone
 * (recipe and product) or for a full association, which adds the concentration. Reading and
 * writing use the same column names.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoReceita;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoReceita
{
    internal sealed class ItemReceitaDatabaseAdapter : DatabaseToObjectAdapter<ItemReceita>,
        ObjectToDatabaseAdapter<AssociacaoItemReceita>,
        ObjectToDatabaseAdapter<IdentidadeItemReceita>
    {
        /// <summary>
        /// The idrecipe column is not read here, because the resulting item holds only a product
        /// and a concentration.
        /// </summary>
        public ItemReceita FromDataReader(MappedDbDataReader reader)
        {
            return new ItemReceita(
                produto: new IdentidadeProduto(
                    valor: reader.GetInt32("idproduct")
                ),
                concentracao: new Estrutura.Modelo.Porcentagem(
                    valor: reader.GetFloat("concentration")
                )
            );
        }

        /// <summary>
        /// Yields only the two key columns and no concentration.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeItemReceita value)
        {
            yield return new DbParameterDefinition("idrecipe", value.IdentidadeReceita);
            yield return new DbParameterDefinition("idproduct", value.IdentidadeProduto);
        }

        /// <summary>
        /// Product identity and concentration are unwrapped to their raw Valor before they are
        /// yielded.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(AssociacaoItemReceita value)
        {
            yield return new DbParameterDefinition("idrecipe", value.IdentidadeReceita);
            yield return new DbParameterDefinition("idproduct", value.ItemReceita.Produto.Valor);
            yield return new DbParameterDefinition("concentration", value.ItemReceita.Concentracao.Valor);
        }
    }
}
