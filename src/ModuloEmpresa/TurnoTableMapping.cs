/*
 * Describes the work-shift table: typed columns, an association from its company column to the
 * company mapping, and name and version column groups. All of these are handed to the base
 * constructor overload that also takes associations.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa {

    public sealed class TurnoTableMapping : IndexedTableMapping {

        public const string TableName = "workshift";
        public const string Identidade = "idworkshift";
        /// <summary>
        /// Holds the same text as the company identity column, so one constant names both the local
        /// column and the referenced column in the association below.
        /// </summary>
        public const string Empresa = "idcompany";
        public const string Nome = "name";
        public const string Inicio = "start";
        public const string Fim = "end";
        public const string Version = "version";

        private static IEnumerable<ColumnInfo> ColumnsIterator() {
            yield return new ColumnInfo(Identidade, DbType.Int32, true);
            yield return new ColumnInfo(Empresa, DbType.Int32);
            yield return new ColumnInfo(Nome, DbType.String, false, true);
            // Start and end are mapped as integers, not as date or time types.
            yield return new ColumnInfo(Inicio, DbType.Int32);
            yield return new ColumnInfo(Fim, DbType.Int32);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static IEnumerable<AssociationInfo> AssociationsIterator() {
            yield return new AssociationInfo(Empresa, typeof(EmpresaTableMapping), Empresa, true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator() =>
            new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);

        public TurnoTableMapping() : base(TableName, ColumnsIterator(), AssociationsIterator(), ColumnGroupsIterator()) { }
    }
}
