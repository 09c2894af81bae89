/*
 * Describes the "field" table that backs Talhao. It gives each column's name, database type and
 * flags, links idsector to the table described by BlocoTableMapping, and marks which columns hold
 * the name and the version. The constants are public so the adapter and queries share one spelling
 * of every column name.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal {

    public sealed class TalhaoTableMapping : IndexedTableMapping {

        public const string TableName = "field";

        public const string Identidade = "idfield";

        public const string Bloco = "idsector";

        public const string Nome = "name";

        public const string Area = "area";

        public const string Contorno = "boundary";

        public const string Version = "version";

        /// <summary>
        /// Passes the column, association and column-group definitions produced by the static
        /// helpers below, with null as the final argument.
        /// </summary>
        public TalhaoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator(), null) { }

        private static IEnumerable<ColumnInfo> ColumnsIterator() {
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false, false, true, null, 0);
            yield return new ColumnInfo(Bloco, DbType.Int32, false, false, false, true, null, 0);
            yield return new ColumnInfo(Nome, DbType.String, false, true, false, true, null, 0);
            yield return new ColumnInfo(Area, DbType.Double, false, false, false, false, null, 0);
            yield return new ColumnInfo(Contorno, DbType.Binary, false, false, false, false, null, 0);
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true, null, 0);
        }

        /// <summary>
        /// Tags name as the table's name column and version as its version column.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator() =>
            (new TableMappingColumnGroups()).AddNameColumn(Nome).AddVersionColumn(Version);

        private static IEnumerable<AssociationInfo> AssociationIterator() { 
            // Links this table's idsector column to the same-named column of the table mapped by
            // BlocoTableMapping.
            yield return new AssociationInfo(Bloco, typeof(BlocoTableMapping), Bloco, true);
        }

    }

}
