/*
 * Maps the farm table in the same way as the sector mapping, with a company key in place of a farm
 * key. It declares the identity, an indexed name, the company id, area, a binary boundary and a
 * version, plus a required association to the company mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal
{
    public sealed class FazendaTableMapping : IndexedTableMapping
    {
        public const string TableName = "farm";

        public const string Identidade = "idfarm";

        public const string Nome = "name";

        public const string Empresa = "idcompany";

        public const string Area = "area";

        public const string Contorno = "boundary";

        public const string Version = "version";

        public FazendaTableMapping() :
        base(TableName,
        ColumnsIterator(),
        AssociationIterator(),
        ColumnGroupsIterator())
        {
        }

        /// <summary>
        /// Deferred until the base enumerates it. Only area and boundary omit the explicit flags,
        /// so they take whatever defaults ColumnInfo gives.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, identityColumn: true, isIndexed: false, nullable: false, isConcurrencyDetection: true);

            yield return new ColumnInfo(Nome, DbType.String, identityColumn: false, isIndexed: true, nullable: false, isConcurrencyDetection: true);

            yield return new ColumnInfo(Empresa, DbType.Int32, identityColumn: false, isIndexed: false, nullable: false, isConcurrencyDetection: true);

            yield return new ColumnInfo(Area, DbType.Double);

            yield return new ColumnInfo(Contorno, DbType.Binary);

            yield return new ColumnInfo(Version, DbType.Int32, identityColumn: false, isIndexed: false, nullable: false, isConcurrencyDetection: true);
        }

        /// <summary>
        /// The version column is added to the groups value that comes back from adding the name
        /// column, so the name group is registered first.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator() =>
            VersionedModelColumnGroup.AddVersionColumn(NamedModelColumnGroup.AddNameColumn(new TableMappingColumnGroups(), Nome), Version);

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The same idcompany name is given both as the local column and as the target column
            // in the company mapping.
            yield return new AssociationInfo(Empresa, typeof(Campo.Modelo.Infrastructure.ModuloEmpresa.EmpresaTableMapping), Empresa, required: true);
        }
    }
}
