/*
 * Describes the vehiclechecklist table: its name, its id, name and version columns, and which of
 * those act as the name and version columns. The shape matches the implement checklist mapping,
 * and only the table and id column names differ.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist;

public sealed class ChecklistVeiculoTableMapping : IndexedTableMapping
{
    public const string TableName = "vehiclechecklist";
    public const string Identidade = "idvehiclechecklist";
    public const string Nome = "name";
    public const string Version = "version";


    public ChecklistVeiculoTableMapping() : base(TableName, ColumnsIterator(), ColumnGroupsIterator()) { }


    private static IEnumerable<ColumnInfo> ColumnsIterator()
    {
        // Columns are yielded in key, name, version order each time the iterator is enumerated;
        // the flag pattern on each line is the same as in the implement checklist mapping.
        yield return new ColumnInfo(Identidade, DbType.Int32, true, false, false, true);
        yield return new ColumnInfo(Nome, DbType.String, false, true, false, true);
        yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
    }

    private static TableMappingColumnGroups ColumnGroupsIterator()
    {
        // Name and version groups point at the Nome and Version constants, so they always name
        // columns that ColumnsIterator also yields.
        return new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);
    }
}
