/*
 * Describes the recipe_mission table, which links a recipe to a mission and records figures for
 * each link: controlling number, dosage and total product, plus a version column. Its id columns
 * carry the same names as the mission table's, so each association reuses one column name on both
 * sides. The constructor wires columns, associations and a version-only column group into
 * IndexedTableMapping.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao
{
	public sealed class ReceitaMissaoTableMapping : IndexedTableMapping
	{
		public const string TableName = "recipe_mission";

		public const string Receita = "idrecipe";
		public const string OrdemServico = "idorderservice";
		public const string Operacao = "idoperation";
		public const string Talhao = "idfield";

		public const string NumeroControlador = "controlling_number";
		public const string Dosagem = "dosage";
		public const string TotalProduto = "total_product";

		public const string Version = "version";

		public ReceitaMissaoTableMapping() : base
		(
			TableName,
			ColumnsIterator(),
			AssociationIterator(),
			ColumnGroupsIterator(),
			null
		)
		{
		}

		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			// Four id columns have the first ColumnInfo flag set: the recipe id plus the three ids
			// that also appear in the mission table.
			yield return new ColumnInfo(Receita, DbType.Int32, true, false, false, true, null, 0);

			yield return new ColumnInfo(OrdemServico, DbType.Int32, true, false, false, true, null, 0);
			yield return new ColumnInfo(Operacao, DbType.Int32, true, false, false, true, null, 0);
			yield return new ColumnInfo(Talhao, DbType.Int32, true, false, false, true, null, 0);

			// Controlling number is narrowed to Int16, while dosage and total product are Double.
			yield return new ColumnInfo(NumeroControlador, DbType.Int16, false, false, false, false, null, 0);

			yield return new ColumnInfo(Dosagem, DbType.Double, false, false, false, false, null, 0);
			yield return new ColumnInfo(TotalProduto, DbType.Double, false, false, false, false, null, 0);

			yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true, null, 0);
		}

		/// <summary>
		/// Order service, operation and field are declared as three separate associations to
		/// MissaoTableMapping. These are the same three columns that the mission mapping in turn
		/// links to its own parents. Only idrecipe goes to ReceitaTableMapping.
		/// </summary>
		private static IEnumerable<AssociationInfo> AssociationIterator()
		{
			yield return
				new AssociationInfo
				(
					Receita,
					typeof(ReceitaTableMapping),
					Receita,
					true
				);

			yield return
				new AssociationInfo
				(
					OrdemServico,
					typeof(MissaoTableMapping),
					OrdemServico,
					true
				);

			yield return
				new AssociationInfo
				(
					Operacao,
					typeof(MissaoTableMapping),
					Operacao,
					true
				);

			yield return
				new AssociationInfo
				(
					Talhao,
					typeof(MissaoTableMapping),
					Talhao,
					true
				);
		}

		/// <summary>
		/// Only a version column is grouped here; unlike the mission mapping, this table has no
		/// name column.
		/// </summary>
		private static TableMappingColumnGroups ColumnGroupsIterator() =>
			new TableMappingColumnGroups()
				.AddVersionColumn(Version);
	}
}
