/*
 * Maps the "producttype" table: Int32 id, product-category reference, name and version. The name
 * is the user key and the name column, and version is the version column. The category column is
 * associated with CategoriaProdutoTableMapping.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto
{
    public sealed class TipoProdutoTableMapping : IndexedTableMapping
    {
        public const string TableName      = "producttype";
        public const string Identidade     = "idproducttype";
        public const string CategoriaProduto    = "idproductcategory";
        public const string Nome           = "name";
        public const string Version        = "version";

        public TipoProdutoTableMapping()
        :   base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
        {
        }

        static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, isPrimaryKey: true);
            yield return new ColumnInfo(CategoriaProduto, DbType.Int32);
            // The user key, so each product type is also identified by its name.
            yield return new ColumnInfo(Nome, DbType.String, isUserKey: true);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        static TableMappingColumnGroups ColumnGroupsIterator()
        =>  new TableMappingColumnGroups()
            .AddNameColumn(Nome)
            .AddVersionColumn(Version);
        
        static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Points to a column named "idproductcategory" in CategoriaProdutoTableMapping,
            // reusing this class's constant as the target column name.
            yield return new AssociationInfo(CategoriaProduto, typeof(CategoriaProdutoTableMapping), CategoriaProduto);
        }
    }
}
