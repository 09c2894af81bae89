/*
 * Maps the sector table for the data-mapping layer: its six columns, a required link to the farm
 * table, and column groups that say which column carries the name and which carries the version.
 * The constructor passes the table name and these three sources to the IndexedTableMapping base.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal
{
    public sealed class BlocoTableMapping : IndexedTableMapping
    {
        public const string TableName = "sector";

        public const string Identidade = "idsector";

        public const string Fazenda = "idfarm";

        public const string Nome = "name";

        public const string Area = "area";

        public const string Contorno = "boundary";

        public const string Version = "version";

        public BlocoTableMapping() :
        base(TableName,
        ColumnsIterator(),
        AssociationIterator(),
        ColumnGroupsIterator())
        {
        }

        /// <summary>
        /// Runs lazily, only when the base enumerates it. Identity, farm key, name and version are
        /// non-null and used for concurrency detection, while area and boundary keep the ColumnInfo
        /// constructor's defaults.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, identityColumn: true, isIndexed: false, nullable: false, isConcurrencyDetection: true);

            yield return new ColumnInfo(Fazenda, DbType.Int32, identityColumn: false, isIndexed: false, nullable: false, isConcurrencyDetection: true);

            yield return new ColumnInfo(Nome, DbType.String, identityColumn: false, isIndexed: true, nullable: false, isConcurrencyDetection: true);

            yield return new ColumnInfo(Area, DbType.Double);

            yield return new ColumnInfo(Contorno, DbType.Binary);

            yield return new ColumnInfo(Version, DbType.Int32, identityColumn: false, isIndexed: false, nullable: false, isConcurrencyDetection: true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator() =>
            VersionedModelColumnGroup.AddVersionColumn(NamedModelColumnGroup.AddNameColumn(new TableMappingColumnGroups(), Nome), Version);

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The local idfarm column points at the farm mapping's column of the same name, which
            // is that table's identity column.
            yield return new AssociationInfo(Fazenda, typeof(FazendaTableMapping), Fazenda, required: true);
        }
    }
}
