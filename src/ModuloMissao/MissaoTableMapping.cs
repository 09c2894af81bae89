/*
 * Describes the mission table for the data-mapping layer: its column names and types, which other
 * tables its id columns point to, and which columns act as the name and version columns. The
 * constructor feeds three static iterators into IndexedTableMapping. ReceitaMissaoTableMapping
 * repeats the three id column names and points its associations back at this mapping.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao
{
	public sealed class MissaoTableMapping : IndexedTableMapping
	{
		public const string TableName = "mission";

		/// <summary>
		/// Only these three id columns have the first ColumnInfo flag set. Each one matches a
		/// column of the same name in the table it is associated with.
		/// </summary>
		public const string OrdemServico = "idorderservice";
		public const string Operacao = "idoperation";
		public const string Talhao = "idfield";

		public const string Nome = "name";

		/// <summary>
		/// Start and end dates are declared as Int64 columns, not as a database date type.
		/// </summary>
		public const string DataInicio = "startdate";
		public const string DataFim = "enddate";
		public const string EstaAberta = "isopen";
		public const string MapaAplicacao = "applicationmap";

		public const string Version = "version";

		public MissaoTableMapping() : base
		(
			TableName,
			ColumnsIterator(),
			AssociationsIterator(),
			ColumnGroupsIterator(),
			null
		)
		{
		}

		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			yield return new ColumnInfo(OrdemServico, DbType.Int32, true, false, false, true, null, 0);
			yield return new ColumnInfo(Operacao, DbType.Int32, true, false, false, true, null, 0);
			yield return new ColumnInfo(Talhao, DbType.Int32, true, false, false, true, null, 0);

			yield return new ColumnInfo(Nome, DbType.String, false, true, false, false, null, 0);

			yield return new ColumnInfo(DataInicio, DbType.Int64, false, false, false, false, null, 0);
			yield return new ColumnInfo(DataFim, DbType.Int64, false, false, false, false, null, 0);
			yield return new ColumnInfo(EstaAberta, DbType.Boolean, false, false, false, true, null, 0);
			yield return new ColumnInfo(MapaAplicacao, DbType.Binary, false, false, false, false, null, 0);

			yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true, null, 0);
		}

		/// <summary>
		/// Marks Nome as the name column and Version as the version column. It reuses the constants
		/// that ColumnsIterator also yields, so each grouped name matches a declared column.
		/// </summary>
		private static TableMappingColumnGroups ColumnGroupsIterator() =>
			new TableMappingColumnGroups()
				.AddNameColumn(Nome)
				.AddVersionColumn(Version);

		/// <summary>
		/// Order service and operation both reference ContratoOperacionalTableMapping, and field
		/// references TalhaoTableMapping. Each link uses a column of the same name on both sides.
		/// </summary>
		private static IEnumerable<AssociationInfo> AssociationsIterator()
		{
			yield return
				new AssociationInfo
				(
					OrdemServico,
					typeof(ContratoOperacionalTableMapping),
					OrdemServico,
					true
				);

			yield return
				new AssociationInfo
				(
					Operacao,
					typeof(ContratoOperacionalTableMapping),
					Operacao,
					true
				);

			yield return
				new AssociationInfo
				(
					Talhao,
					typeof(TalhaoTableMapping),
					Talhao,
					true
				);
		}
	}
}
