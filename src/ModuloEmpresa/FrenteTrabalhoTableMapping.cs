/*
 * Describes the work-front table in the same shape as the company mapping. It declares typed
 * columns, with only the identity column given true as the third ColumnInfo argument, and a
 * column-group set naming the name and version columns, all passed to the base constructor.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa {

    public sealed class FrenteTrabalhoTableMapping : IndexedTableMapping {

        public const string TableName = "workfront";
        public const string Identidade = "idworkfront";
        public const string Nome = "name";
        /// <summary>
        /// Both permission columns are mapped as strings with no extra flags, unlike the name
        /// column.
        /// </summary>
        public const string PermissaoPlanejamento = "planning_permission";
        public const string PermissaoVisualizacaoPlanejamento = "planning_permission_visualization";
        public const string Version = "version";

        private static IEnumerable<ColumnInfo> ColumnsIterator() {
            yield return new ColumnInfo(Identidade, DbType.Int32, true);
            yield return new ColumnInfo(Nome, DbType.String, false, true);
            yield return new ColumnInfo(PermissaoPlanejamento, DbType.String);
            yield return new ColumnInfo(PermissaoVisualizacaoPlanejamento, DbType.String);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator() =>
            new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);

        public FrenteTrabalhoTableMapping() : base(TableName, ColumnsIterator(), ColumnGroupsIterator()) { }
    }
}
