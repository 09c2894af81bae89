/*
 * Maps the "itemrecipe" link table between recipes and products, where each row stores a
 * concentration. Recipe id and product id together form the key. Each id is also an association to
 * its parent mapping. No name or version groups are given, so rows carry neither.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto
{
    public sealed class ItemReceitaTableMapping : IndexedTableMapping
    {
        public const string TableName        = "itemrecipe";
        public const string Receita          = "idrecipe";
        public const string Produto          = "idproduct";
        public const string Concentracao     = "concentration";

        public ItemReceitaTableMapping()
        :   base(TableName, ColumnsIterator(), AssociationIterator())
        {
        }

        static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Together with the next column this forms a composite key, so a product can appear at
            // most once per recipe.
            yield return new ColumnInfo(Receita, DbType.Int32, isPrimaryKey: true);
            yield return new ColumnInfo(Produto, DbType.Int32, isPrimaryKey: true);
            yield return new ColumnInfo(Concentracao, DbType.Double);
        }

        static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The target column is given as this class's Receita constant, "idrecipe". That is the
            // same text as ReceitaTableMapping.Identidade, so renaming either one breaks the link.
            yield return new AssociationInfo(Receita, typeof(ReceitaTableMapping), Receita);
            yield return new AssociationInfo(Produto, typeof(ProdutoTableMapping), Produto);
        }
    }
}
