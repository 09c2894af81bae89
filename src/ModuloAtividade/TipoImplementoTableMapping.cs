/*
 * Describes the implementtype table. It lists four columns and a link from its checklist column to
 * the checklist table mapping, and it marks which columns hold the name and the version. The
 * public constants are the column names the adapter reads and writes.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
    public sealed class TipoImplementoTableMapping : IndexedTableMapping
    {
        public const string TableName = "implementtype";
        public const string Identidade = "idimplementtype";
        public const string Nome = "name";
        public const string ChecklistImplemento = "idimplementchecklist";
        public const string Version = "version";

        /// <summary>
        /// The base constructor receives the columns, associations and column groups from the three
        /// helpers below.
        /// </summary>
        public TipoImplementoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator(), null) { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false, false, true);

            yield return new ColumnInfo(Nome, DbType.String, false, true, false, true);

            // This is the only column whose last flag differs from the others, and the adapter
            // treats it as nullable.
            yield return new ColumnInfo(ChecklistImplemento, DbType.Int32, false, false, false, false);

            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Registers Nome as the name column and Version as the version column for the shared
            // repository machinery.
            return new TableMappingColumnGroups().AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Uses the same column name on both sides, linking this table's checklist column to
            // ChecklistImplementoTableMapping.
            yield return new AssociationInfo(
                ChecklistImplemento, typeof(ChecklistImplementoTableMapping),
                ChecklistImplemento, false);
        }
    }
}
