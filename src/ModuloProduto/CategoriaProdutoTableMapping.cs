/*
 * Describes the productcategory table to the data-mapping layer: the column-name constants feed a
 * lazily yielded column list, passed with the column groups to the IndexedTableMapping base
 * constructor, so other code can refer to the same names.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto
{
    public sealed class CategoriaProdutoTableMapping : IndexedTableMapping
    {
        public const string TableName = "productcategory";

        public const string Identidade = "idproductcategory";

        public const string Nome = "name";

        public const string Version = "version";

        public CategoriaProdutoTableMapping()
            : base(TableName, ColumnsIterator(), ColumnGroupsIterator())
        {
        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Column order here is the order the base receives. Identidade is the primary key and
            // Nome carries a unique index, so two categories cannot share a name.
            yield return new ColumnInfo(Identidade, DbType.Int32, isPrimaryColumn: true);
            yield return new ColumnInfo(Nome, DbType.String, isUniqueIndexColumn: true);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        /// <summary>
        /// Tags Nome as the name column and Version as the version column by chaining on one new
        /// groups object.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
            => new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);
    }
}
