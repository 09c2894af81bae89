/*
 * Describes the ocupationevent table to the data layer. The constructor gives the base class the
 * table name, five column definitions, one association and the column groups, each built by a
 * static helper from the constants below.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using Solribex.Infrastructure.Database.DataMapping;


  public sealed class EventoOcupacaoTableMapping : IndexedTableMapping
  {
    /// <summary>
    /// These names are shared by the column list, the group helper and the association helper, so
    /// renaming a constant changes every use.
    /// </summary>
    public const string TableName = "ocupationevent";
    public const string Identidade = "idocupationevent";
    public const string TipoEventoOcupacao = "idocupationeventtype";
    public const string Nome = "name";
    public const string UnidadeMedida = "measurementunit";
    public const string Version = "version";


    /// <summary>
    /// The two iterator helpers are lazy: their records are only produced when the base class
    /// enumerates them.
    /// </summary>
    public EventoOcupacaoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
    {
    }

    private static IEnumerable<ColumnInfo> ColumnsIterator()
    {
      // This column is auto-increment and read-only but not flagged as primary key; that flag is
      // on the name column.
      yield return new ColumnInfo(Identidade, DbType.Int32, autoIncrement: true, isPrimaryKey: false, allowNull: false, readOnly: true, defaultValue: null);
      yield return new ColumnInfo(TipoEventoOcupacao, DbType.Int32, autoIncrement: false, isPrimaryKey: false, allowNull: false, readOnly: true, defaultValue: null);
      yield return new ColumnInfo(Nome, DbType.String, autoIncrement: false, isPrimaryKey: true, allowNull: false, readOnly: true, defaultValue: null);
      // This is the only column not marked read-only.
      yield return new ColumnInfo(UnidadeMedida, DbType.Int32, autoIncrement: false, isPrimaryKey: false, allowNull: false, readOnly: false, defaultValue: null);
      yield return new ColumnInfo(Version, DbType.Int32, autoIncrement: false, isPrimaryKey: false, allowNull: false, readOnly: true, defaultValue: null);
    }

    private static TableMappingColumnGroups ColumnGroupsIterator()
    {
      // Each call returns the groups object used by the next call, which lets the name and version
      // roles chain.
      return new TableMappingColumnGroups()
        .AddNameColumn(Nome)
        .AddVersionColumn(Version)
        ;
    }

    private static IEnumerable<AssociationInfo> AssociationIterator()
    {
      // Links the type id column to the same-named column of the event type mapping.
      yield return new AssociationInfo(TipoEventoOcupacao, typeof(TipoEventoOcupacaoTableMapping), TipoEventoOcupacao, principalKeysChildrenOnDelete: true);
    }
  }
}
