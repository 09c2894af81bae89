/*
 * Maps the activitytype table: an integer key, a required visible name and a version, with name
 * and version registered as column groups. It passes no association list to the base constructor,
 * and no column here references another mapping.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
	public sealed class TipoAtividadeTableMapping : IndexedTableMapping
	{
		public const string TableName = "activitytype";
		public const string Identidade = "idactivitytype";
		public const string Nome = "name";
		public const string Version = "version";
	
		public TipoAtividadeTableMapping() : base(TableName, 
		                                 ColumnsIterator(), 
		                                 ColumnGroupsIterator(),null)
		{
		
		}
	
		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			yield return new ColumnInfo(Identidade, DbType.Int32, isKey: true, notNull: true);
			// Nome is the column flagged isVisible and also the one handed to AddNameColumn below.
			yield return new ColumnInfo(Nome, DbType.String, notNull: true, isVisible: true);
			yield return new ColumnInfo(Version, DbType.Int32, notNull: true);
		}

		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			return new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);
		}
	}
}
