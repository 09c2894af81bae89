/*
 * Describes the operationalcontract table to the data-mapping layer: its name, eight columns, two
 * associations, and which columns serve as the name and the version. The constructor passes the
 * three private builders to IndexedTableMapping. The public constants let other mappings, such as
 * the recipe table, refer to these columns by name.
 */
using System;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato
{
    public sealed class ContratoOperacionalTableMapping : IndexedTableMapping
    {
		public ContratoOperacionalTableMapping() : base(TableName, ColumnsIterator(), AssociationsIterator(), ColumnGroupsIterator()) {}

        public const string TableName = "operationalcontract";

		public const string OrdemServico = "idorderservice";
		public const string Operacao = "idoperation";
		public const string Nome = "name";
		public const string DataInicio = "startdate";
		public const string DataFim = "enddate";
		public const string EstaAberto = "isopen"; 
		public const string MapaAplicacao = "applicationmap";

		public const string Version = "version";

        private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			// idorderservice and idoperation are the only columns with the first flag set. They
			// also carry the last flag, as do isopen and version.
			yield return new ColumnInfo(OrdemServico, System.Data.DbType.Int32, true, false, false, true);
			yield return new ColumnInfo(Operacao, System.Data.DbType.Int32, true, false, false, true);
			yield return new ColumnInfo(Nome, System.Data.DbType.String, false, true, false, false);
			// Start and end dates are stored as 64-bit integers rather than as a date type.
			yield return new ColumnInfo(DataInicio, System.Data.DbType.Int64, false, false, false, false);
			yield return new ColumnInfo(DataFim, System.Data.DbType.Int64, false, false, false, false);
			yield return new ColumnInfo(EstaAberto, System.Data.DbType.Boolean, false, false, false, true);
			// The application map is kept as raw binary. It is the one column this table has that
			// tacticalcontract lacks.
			yield return new ColumnInfo(MapaAplicacao, System.Data.DbType.Binary, false, false, false, false);
			yield return new ColumnInfo(Version, System.Data.DbType.Int32, false, false, false, true);
		}
		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			// Registers name as the table's name column and version as its version column.
			return new TableMappingColumnGroups()
				.AddNameColumn(Nome)
				.AddVersionColumn(Version);
		}
		private static IEnumerable<AssociationInfo> AssociationsIterator()
		{
			// Each id column references the column of the same name in OrdemServicoTableMapping or
			// OperacaoTableMapping, with the final argument true for both.
			yield return new AssociationInfo(OrdemServico, typeof(OrdemServicoTableMapping), OrdemServico, true);
			yield return new AssociationInfo(Operacao, typeof(OperacaoTableMapping), Operacao, true);
		}
	}
}
