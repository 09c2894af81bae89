/*
 * Describes the activity table: five columns, two of them foreign keys, plus the name and version
 * groups. Unlike the app mapping, it also passes the base a list of associations. These tie
 * idactivitytype to the activity type mapping and idapp to the app mapping, letting the mapping
 * layer relate activity rows to those tables.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
  public sealed class AtividadeTableMapping : IndexedTableMapping
  {
    public const String TableName = "activity";
    public const String Identidade = "idactivity";
    public const String TipoAtividade = "idactivitytype";
    public const String Nome = "name";
    public const String Aplicativo = "idapp";
    public const String Version = "version";

    /// <summary>
    /// Associations sit between the columns and the groups, matching the four-argument base
    /// constructor used here.
    /// </summary>
    public AtividadeTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator()) { }

    private static IEnumerable<ColumnInfo> ColumnsIterator()
    {
      yield return new ColumnInfo(Identidade, DbType.Int32, isUnique: true, isReadOnly: false, isAutomaticallySet: false, isUpdatable: true);
      yield return new ColumnInfo(TipoAtividade, DbType.Int32, isUnique: false, isReadOnly: false, isAutomaticallySet: false, isUpdatable: true);
      yield return new ColumnInfo(Nome, DbType.String, isUnique: false, isReadOnly: true, isAutomaticallySet: false, isUpdatable: true);
      yield return new ColumnInfo(Aplicativo, DbType.Int32, isUnique: false, isReadOnly: false, isAutomaticallySet: false, isUpdatable: true);
      yield return new ColumnInfo(Version, DbType.Int32, isUnique: false, isReadOnly: false, isAutomaticallySet: false, isUpdatable: true);
    }

    private static TableMappingColumnGroups ColumnGroupsIterator()
    {
      return new TableMappingColumnGroups()
        .AddNameColumn(Nome)
        .AddVersionColumn(Version);
    }

    /// <summary>
    /// Each link pairs a local column constant with a mapping type and a column name, and both
    /// column arguments are the same constant. For the app link, "idapp" also equals
    /// AplicativoTableMapping.Identidade.
    /// </summary>
    private static IEnumerable<AssociationInfo> AssociationIterator()
    {
      yield return new AssociationInfo(TipoAtividade, typeof(TipoAtividadeTableMapping), TipoAtividade);
      yield return new AssociationInfo(Aplicativo, typeof(AplicativoTableMapping), Aplicativo);
    }
  }
}
