/*
 * Maps the recipe_operation link table, whose key is the pair of recipe and operation ids. Each of
 * those ids is also a required association to its own table mapping. Only a version column sits
 * beside the keys, so the column groups register a version column and no name column.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
	public sealed class ReceitaOperacaoTableMapping : IndexedTableMapping
	{
		public const string TableName = "recipe_operation";
		public const string Receita = "idrecipe";
		public const string Operacao = "idoperation";
		public const string Version = "version";
	
		public ReceitaOperacaoTableMapping() : base(TableName, 
		                                 ColumnsIterator(), 
		                                 AssociationIterator(), 
		                                 ColumnGroupsIterator(),null)
		{
		
		}
	
		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			// Both id columns carry isKey, so a row is identified by the combination, and one
			// recipe id can appear with many operation ids.
			yield return new ColumnInfo(Receita, DbType.Int32, isKey: true, notNull: true);
			yield return new ColumnInfo(Operacao, DbType.Int32, isKey: true, notNull: true);
			yield return new ColumnInfo(Version, DbType.Int32, notNull: true);
		}

		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			return new TableMappingColumnGroups().AddVersionColumn(Version);
		}

		private static IEnumerable<AssociationInfo> AssociationIterator()
		{
			yield return new AssociationInfo(Receita, typeof(ReceitaTableMapping), Receita, notNull: true);
			yield return new AssociationInfo(Operacao, typeof(OperacaoTableMapping), Operacao, notNull: true);
		}
	}
}
