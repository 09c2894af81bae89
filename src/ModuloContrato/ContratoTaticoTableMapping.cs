/*
 * Describes the tacticalcontract table to the data-mapping layer. Its layout matches
 * operationalcontract without the binary application map, and it is keyed by idmicroplanning and
 * idactivity instead of idorderservice and idoperation. The constructor hands the column,
 * association and group builders to IndexedTableMapping. The constants expose the column names to
 * other code.
 */
using System;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato
{
    public sealed class ContratoTaticoTableMapping : IndexedTableMapping
    {
		public ContratoTaticoTableMapping() : base(TableName, ColumnsIterator(), AssociationsIterator(), ColumnGroupsIterator()) {}

        public const string TableName = "tacticalcontract";

		public const string MicroPlanejamento = "idmicroplanning";
		public const string Atividade = "idactivity";
		public const string Nome = "name";
		public const string DataInicio = "startdate";
		public const string DataFim = "enddate";
		public const string EstaAberto = "isopen"; 

		public const string Version = "version";

        private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			// Only idmicroplanning and idactivity have the first flag set, matching the pair of
			// associations declared below.
			yield return new ColumnInfo(MicroPlanejamento, System.Data.DbType.Int32, true, false, false, true);
			yield return new ColumnInfo(Atividade, System.Data.DbType.Int32, true, false, false, true);
			yield return new ColumnInfo(Nome, System.Data.DbType.String, false, true, false, false);
			// Dates are Int64 columns, as in operationalcontract.
			yield return new ColumnInfo(DataInicio, System.Data.DbType.Int64, false, false, false, false);
			yield return new ColumnInfo(DataFim, System.Data.DbType.Int64, false, false, false, false);
			yield return new ColumnInfo(EstaAberto, System.Data.DbType.Boolean, false, false, false, true);
			yield return new ColumnInfo(Version, System.Data.DbType.Int32, false, false, false, true);
		}
		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			// Registers name as the name column and version as the version column.
			return new TableMappingColumnGroups()
				.AddNameColumn(Nome)
				.AddVersionColumn(Version);
		}
		private static IEnumerable<AssociationInfo> AssociationsIterator()
		{
			// Each id column references the column of the same name in
			// MicroPlanejamentoTableMapping or AtividadeTableMapping.
			yield return new AssociationInfo(MicroPlanejamento, typeof(MicroPlanejamentoTableMapping), MicroPlanejamento, true);
			yield return new AssociationInfo(Atividade, typeof(AtividadeTableMapping), Atividade, true);
		}
	}
}
