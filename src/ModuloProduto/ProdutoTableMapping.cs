/*
 * Maps the "product" table: Int32 id, product-type reference, name, unit and version. The name is
 * marked as the user key and recorded as the name column, and version is recorded as the version
 * column. The product-type column is associated with TipoProdutoTableMapping.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto
{
    public sealed class ProdutoTableMapping : IndexedTableMapping
    {
        public const string TableName      = "product";
        public const string Identidade     = "idproduct";
        public const string TipoProduto    = "idproducttype";
        public const string Nome           = "name";
        public const string Unidade        = "unit";
        public const string Version        = "version";

        public ProdutoTableMapping()
        :   base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
        {
        }

        static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, isPrimaryKey: true);
            yield return new ColumnInfo(TipoProduto, DbType.Int32);
            // Flagged as the user key, a second identity besides idproduct. It is also registered
            // below as the name column.
            yield return new ColumnInfo(Nome, DbType.String, isUserKey: true);
            yield return new ColumnInfo(Unidade, DbType.String);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        /// <summary>
        /// Tells the base which column holds the name and which holds the version.
        /// </summary>
        static TableMappingColumnGroups ColumnGroupsIterator()
        =>  new TableMappingColumnGroups()
            .AddNameColumn(Nome)
            .AddVersionColumn(Version);

        static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Links to the column named "idproducttype" in TipoProdutoTableMapping. That matches
            // its Identidade only because the two strings are equal.
            yield return new AssociationInfo(TipoProduto, typeof(TipoProdutoTableMapping), TipoProduto);
        }
    }
}
