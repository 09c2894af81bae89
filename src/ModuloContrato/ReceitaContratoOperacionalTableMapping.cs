/*
 * Describes the recipe_operationalcontract table, which links a recipe row to an operational
 * contract row and stores figures for that link. Its three id columns are flagged alike, and two
 * of them together point at the operational contract mapping. Unlike the contract tables, the
 * column groups register only a version column and no name column.
 */
using System;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato
{
    public sealed class ReceitaContratoOperacionalTableMapping : IndexedTableMapping
    {
		public ReceitaContratoOperacionalTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator()) { }

        public const string TableName = "recipe_operationalcontract";

		public const string Receita = "idrecipe";
		public const string OrdemServico = "idorderservice";
		public const string Operacao = "idoperation";
		public const string NumeroControlador = "controlling_number";
		public const string Dosagem = "dosage";
		public const string TotalProduto = "total_product";

		public const string Version = "version";

        private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			// idrecipe, idorderservice and idoperation are the only columns with the first flag
			// set, and each has a matching association below.
			yield return new ColumnInfo(Receita, System.Data.DbType.Int32, true, false, false, true);
			yield return new ColumnInfo(OrdemServico, System.Data.DbType.Int32, true, false, false, true);
			yield return new ColumnInfo(Operacao, System.Data.DbType.Int32, true, false, false, true);
			// controlling_number is a 16-bit integer, while dosage and total_product are doubles.
			yield return new ColumnInfo(NumeroControlador, System.Data.DbType.Int16, false, false, false, false);
			yield return new ColumnInfo(Dosagem, System.Data.DbType.Double, false, false, false, false);
			yield return new ColumnInfo(TotalProduto, System.Data.DbType.Double, false, false, false, false);
			yield return new ColumnInfo(Version, System.Data.DbType.Int32, false, false, false, true);
		}
		private static IEnumerable<AssociationInfo> AssociationIterator()
		{
			// idrecipe references the column of the same name in ReceitaTableMapping.
			yield return new AssociationInfo(Receita, typeof(ReceitaTableMapping), Receita, true);
			// Both idorderservice and idoperation target ContratoOperacionalTableMapping. That
			// table's own idorderservice and idoperation columns are the ones flagged first there,
			// so a row here points at one operational contract through the pair.
			yield return new AssociationInfo(OrdemServico, typeof(ContratoOperacionalTableMapping), OrdemServico, true);
			yield return new AssociationInfo(Operacao, typeof(ContratoOperacionalTableMapping), Operacao, true);
		}
		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			return new TableMappingColumnGroups()
				.AddVersionColumn(Version);
		}
	}
}
