/*
 * Describes the table that links work fronts to plannings. It uses the same pattern as the other
 * link mappings: the table name constant, three Int32 columns, a version group and two
 * associations. These are passed once to the IndexedTableMapping base constructor. The static
 * builders hold no state, so every instance is built from identical definitions.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento
{
    public sealed class FrenteTrabalhoPlanejamentoTableMapping : IndexedTableMapping
    {
        public const string TableName = "workfront_planning";
        public const string FrenteTrabalho = "idworkfront";
        public const string Planejamento = "idplanning";
        public const string Version = "version";

        public FrenteTrabalhoPlanejamentoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator()) { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Both id columns pass true third, and the version column below passes false there.
            // Otherwise the flags match.
            yield return new ColumnInfo(FrenteTrabalho, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(Planejamento, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }
        /// <summary>
        /// The version group refers to the Version constant, which is also yielded as a column, so
        /// one string serves both roles.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator() => new TableMappingColumnGroups().AddVersionColumn(Version);
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(FrenteTrabalho, typeof(FrenteTrabalhoTableMapping), FrenteTrabalho, true);
            // As with the work front association, the Planejamento constant is used as both the
            // first and the third argument.
            yield return new AssociationInfo(Planejamento, typeof(PlanejamentoTableMapping),  Planejamento, true);
        }
    }
}
