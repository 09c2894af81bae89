/*
 * Describes the table that links work fronts to service orders. It declares two Int32 id columns
 * and an Int32 version column, marks the version column in the column groups, and adds one
 * association per id column. All of this goes through the base constructor, which receives three
 * statically built sequences. The class stores nothing itself and has the same shape as the other
 * work front link mappings.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento
{
    public sealed class FrenteTrabalhoOrdemServicoTableMapping : IndexedTableMapping
    {
        public const string TableName = "workfront_orderservice";
        public const string FrenteTrabalho = "idworkfront";
        public const string OrdemServico = "idorderservice";
        public const string Version = "version";

        public FrenteTrabalhoOrdemServicoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator()) { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // The id columns share the same flags. Version passes false only in the third
            // position, which sets it apart from the two ids.
            yield return new ColumnInfo(FrenteTrabalho, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(OrdemServico, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }
        /// <summary>
        /// The Version constant appears both here and in the column list, so the group and the
        /// column stay tied to one name.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator() => new TableMappingColumnGroups().AddVersionColumn(Version);
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The same constant fills the first and third arguments, and typeof selects the
            // mapping on the other side.
            yield return new AssociationInfo(FrenteTrabalho, typeof(FrenteTrabalhoTableMapping), FrenteTrabalho, true);
            yield return new AssociationInfo(OrdemServico, typeof(OrdemServicoTableMapping), OrdemServico, true);
        }
    }
}
