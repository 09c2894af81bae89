/*
 * Describes the implementchecklist table for the data-mapping layer. The constructor hands three
 * things to the IndexedTableMapping base: the table name, the three column descriptions from
 * ColumnsIterator, and the name and version column groups. ColumnsIterator is a lazy iterator, so
 * its columns are only produced when the base enumerates them.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist;

public sealed class ChecklistImplementoTableMapping : IndexedTableMapping
{
    public const string TableName = "implementchecklist";
    public const string Identidade = "idimplementchecklist";
    public const string Nome = "name";
    public const string Version = "version";


    public ChecklistImplementoTableMapping() : base(TableName, ColumnsIterator(), ColumnGroupsIterator()) { }


    private static IEnumerable<ColumnInfo> ColumnsIterator()
    {
        yield return new ColumnInfo(Identidade, DbType.Int32, true, false, false, true);
        yield return new ColumnInfo(Nome, DbType.String, false, true, false, true);
        yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
    }

    private static TableMappingColumnGroups ColumnGroupsIterator()
    {
        // Registers the same Nome and Version constants used in the column list as the name and
        // version columns. Renaming a constant therefore changes both the column definition and
        // its group together.
        return new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);
    }
}
