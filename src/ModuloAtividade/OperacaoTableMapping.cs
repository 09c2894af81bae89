/*
 * Describes the operation table for the data-mapping layer: six columns, one required association
 * to the activity mapping, and the name and version column groups. The constructor passes the
 * results of the three static builders, plus a null last argument, to the IndexedTableMapping
 * base, and the builders reuse the same constants for column names.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
	public sealed class OperacaoTableMapping : IndexedTableMapping
	{
		public const string TableName = "operation";
		public const string Identidade = "idoperation";
		public const string Atividade = "idactivity";
		public const string Nome = "name";
		public const string Risco = "risk";
		public const string Prevencao = "prevention";
		public const string Version = "version";
	
		public OperacaoTableMapping() : base(TableName, 
		                                 ColumnsIterator(), 
		                                 AssociationIterator(), 
		                                 ColumnGroupsIterator(),null)
		{
		
		}
	
		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			// This is the single integer key column, and ReceitaOperacaoTableMapping references
			// this table through the same column name.
			yield return new ColumnInfo(Identidade, DbType.Int32, isKey: true, notNull: true);
			yield return new ColumnInfo(Atividade, DbType.Int32, notNull: true);
			yield return new ColumnInfo(Nome, DbType.String, notNull: true, isVisible: true);
			yield return new ColumnInfo(Risco, DbType.String);
			yield return new ColumnInfo(Prevencao, DbType.String);
			yield return new ColumnInfo(Version, DbType.Int32, notNull: true);
		}

		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			return new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);
		}

		private static IEnumerable<AssociationInfo> AssociationIterator()
		{
			// Links idactivity here to the column of the same name in AtividadeTableMapping,
			// marked required to match its notNull column definition.
			yield return new AssociationInfo(Atividade, typeof(AtividadeTableMapping), Atividade, notNull: true);
		}
	}
}
