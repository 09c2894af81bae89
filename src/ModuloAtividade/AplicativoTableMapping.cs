/*
 * Describes the app table to the shared mapping layer: an integer identity, a string name and an
 * integer version. It also marks which of those columns act as the name and version columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
  public sealed class AplicativoTableMapping : IndexedTableMapping
  {
    public const String TableName = "app";
    public const String Identidade = "idapp";
    public const String Nome = "name";
    public const String Version = "version";

    /// <summary>
    /// The column sequence is lazy, so every enumeration by the base builds a fresh set of
    /// ColumnInfo objects.
    /// </summary>
    public AplicativoTableMapping() : base(TableName, ColumnsIterator(), ColumnGroupsIterator()) { }

    private static IEnumerable<ColumnInfo> ColumnsIterator()
    {
      yield return new ColumnInfo(Identidade, DbType.Int32, isUnique: true, isReadOnly: false, isAutomaticallySet: false, isUpdatable: true);
      yield return new ColumnInfo(Nome, DbType.String, isUnique: false, isReadOnly: true, isAutomaticallySet: false, isUpdatable: true);
      yield return new ColumnInfo(Version, DbType.Int32, isUnique: false, isReadOnly: false, isAutomaticallySet: false, isUpdatable: true);
    }

    /// <summary>
    /// Marks name and version as the special columns, reusing the same constants that
    /// ColumnsIterator yields.
    /// </summary>
    private static TableMappingColumnGroups ColumnGroupsIterator()
    {
      return new TableMappingColumnGroups()
        .AddNameColumn(Nome)
        .AddVersionColumn(Version);
    }
  }
}
