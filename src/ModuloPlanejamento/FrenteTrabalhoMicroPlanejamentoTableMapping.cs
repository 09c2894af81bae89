/*
 * Describes the table that links work fronts to micro plannings. It gives the table name, three
 * Int32 columns, a version column group and two associations to other table mappings. The
 * parameterless constructor hands the results of the three static builders straight to the
 * IndexedTableMapping base, so this class keeps no instance state of its own. Each constant is
 * reused across the column, group and association builders, so renaming one changes every place it
 * is used.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento
{
    public sealed class FrenteTrabalhoMicroPlanejamentoTableMapping : IndexedTableMapping
    {
        public const string TableName = "workfront_microplanning";
        public const string FrenteTrabalho = "idworkfront";
        public const string MicroPlanejamento = "idmicroplanning";
        public const string Version = "version";

        public FrenteTrabalhoMicroPlanejamentoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator()) { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Both id columns pass true as their third argument; the version column differs from
            // them only by passing false there.
            yield return new ColumnInfo(FrenteTrabalho, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(MicroPlanejamento, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }
        /// <summary>
        /// A new group object is built on each construction, and it names the same Version constant
        /// that the column list yields.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator() => new TableMappingColumnGroups().AddVersionColumn(Version);
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The column constant is passed twice, as the first and third arguments, and the
            // target mapping is given by its type.
            yield return new AssociationInfo(FrenteTrabalho, typeof(FrenteTrabalhoTableMapping), FrenteTrabalho, true);
            yield return new AssociationInfo(MicroPlanejamento, typeof(MicroPlanejamentoTableMapping), MicroPlanejamento, true);
        }
    }
}
