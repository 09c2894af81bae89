/*
 * Describes the company table to the data-mapping layer. It declares three typed columns, with
 * only the identity column given true as the third ColumnInfo argument, and a column-group set
 * naming the name and version columns. The constructor passes both to the IndexedTableMapping
 * base.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa {

    public sealed class EmpresaTableMapping : IndexedTableMapping {

        public const string TableName = "company";
        public const string Identidade = "idcompany";
        public const string Nome = "name";
        public const string Version = "version";

        private static IEnumerable<ColumnInfo> ColumnsIterator() {
            yield return new ColumnInfo(Identidade, DbType.Int32, true);
            yield return new ColumnInfo(Nome, DbType.String, false, true);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        /// <summary>
        /// Builds the groups from the same constants as the column list, so the column names in
        /// both stay the same.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator() =>
            new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);

        public EmpresaTableMapping() : base(TableName, ColumnsIterator(), ColumnGroupsIterator()) { }
    }
}
