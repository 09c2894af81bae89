/*
 * Maps the "recipe" table: Int32 id, name as user key, and a version column. It declares no
 * associations, so it uses the base constructor that takes only columns and column groups.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto
{
    public sealed class ReceitaTableMapping : IndexedTableMapping
    {
        public const string TableName      = "recipe";
        public const string Identidade     = "idrecipe";
        public const string Nome           = "name";
        public const string Version        = "version";

        public ReceitaTableMapping()
        :   base(TableName, ColumnsIterator(), ColumnGroupsIterator())
        {
        }

        static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, isPrimaryKey: true);
            yield return new ColumnInfo(Nome, DbType.String, isUserKey: true);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        /// <summary>
        /// Registers "name" as the name column and "version" as the version column.
        /// </summary>
        static TableMappingColumnGroups ColumnGroupsIterator()
        =>  new TableMappingColumnGroups()
            .AddNameColumn(Nome)
            .AddVersionColumn(Version);
    }
}
