/*
 * Describes the layout of the strategic contract table for the database mapping layer. It gives
 * the table name and seven columns with their database types and flag values, marks which columns
 * hold the name and the version, and declares two associations to other table mappings. The
 * constructor passes three lazily built column and association sequences and a column-group object
 * to IndexedTableMapping, which consumes them. The column name constants are public so other code
 * can refer to the same names.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato
{
    public sealed class ContratoEstrategicoTableMapping : IndexedTableMapping
    {
        public const string TableName = "strategiccontract";
        public const string Planejamento = "idplanning";
        public const string TipoAtividade = "idactivitytype";
        public const string Nome = "name";
        public const string DataInicio = "startdate";
        public const string DataFim = "enddate";
        public const string EstaAberto = "isopen";
        public const string Version = "version";

        /// <summary>
        /// The helper methods are static because they are called in the base constructor's argument
        /// list, before any instance exists.
        /// </summary>
        public ContratoEstrategicoTableMapping() : base(TableName, ColumnsIterator(), AssociationsIterator(), ColumnGroupsIterator()) { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Planejamento, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(TipoAtividade, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(Nome, DbType.String, false, true, false, false);
            // Both date columns are stored as 64-bit integers rather than a date type.
            yield return new ColumnInfo(DataInicio, DbType.Int64, false, false, false, false);
            yield return new ColumnInfo(DataFim, DbType.Int64, false, false, false, false);
            yield return new ColumnInfo(EstaAberto, DbType.Boolean, false, false, false, true);
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator() => new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);

        private static IEnumerable<AssociationInfo> AssociationsIterator()
        {
            yield return new AssociationInfo(Planejamento, typeof(Campo.Modelo.Infrastructure.ModuloPlanejamento.PlanejamentoTableMapping), Planejamento);
            yield return new AssociationInfo(TipoAtividade, typeof(Campo.Modelo.Infrastructure.ModuloAtividade.TipoAtividadeTableMapping), TipoAtividade);
        }
    }
}
