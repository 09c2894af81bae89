/*
 * Maps implementtype_activity, which pairs an implement type with an activity under a composite
 * key and stores limits for each pair. Both key columns are also required associations to their
 * parent mappings. Eight nullable Single columns hold minimum and maximum rpm and speed, first for
 * transfer and then for work. They are followed by a nullable string column and the required
 * version, which is the only column group.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
	public sealed class TipoImplementoAtividadeTableMapping : IndexedTableMapping
	{
		public const string TableName = "implementtype_activity";
		public const string TipoImplemento = "idimplementtype";
		public const string Atividade = "idactivity";
		public const string RpmMinimoTranslado = "minimumrpmtransfer";
		public const string RpmMaximoTranslado = "maximumrpmtransfer";
		public const string VelocidadeMinimaTranslado = "minimumspeedtransfer";
		public const string VelocidadeMaximaTranslado = "maximumspeedtransfer";
		public const string RpmMinimoTrabalho = "minimumrpmwork";
		public const string RpmMaximoTrabalho = "maximumrpmwork";
		public const string VelocidadeMinimaTrabalho = "minimumspeedwork";
		public const string VelocidadeMaximaTrabalho = "maximumspeedwork";
		public const string RecomencaoTipoImplemento = "implementtype_recommencation";
		public const string Version = "version";
	
		public TipoImplementoAtividadeTableMapping() : base(TableName, 
		                                 ColumnsIterator(), 
		                                 AssociationIterator(), 
		                                 ColumnGroupsIterator(),null)
		{
		
		}
	
		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			// The two isKey columns form a composite key, so a row is identified by the implement
			// type and activity together rather than by either one alone.
			yield return new ColumnInfo(TipoImplemento, DbType.Int32, isKey: true, notNull: true);
			yield return new ColumnInfo(Atividade, DbType.Int32, isKey: true, notNull: true);
			// Unlike the keys and version, the eight limit columns below have no notNull flag and
			// use DbType.Single. They come in minimum/maximum pairs: rpm then speed, for transfer
			// before work.
			yield return new ColumnInfo(RpmMinimoTranslado, DbType.Single);
			yield return new ColumnInfo(RpmMaximoTranslado, DbType.Single);
			yield return new ColumnInfo(VelocidadeMinimaTranslado, DbType.Single);
			yield return new ColumnInfo(VelocidadeMaximaTranslado, DbType.Single);
			yield return new ColumnInfo(RpmMinimoTrabalho, DbType.Single);
			yield return new ColumnInfo(RpmMaximoTrabalho, DbType.Single);
			yield return new ColumnInfo(VelocidadeMinimaTrabalho, DbType.Single);
			yield return new ColumnInfo(VelocidadeMaximaTrabalho, DbType.Single);
			yield return new ColumnInfo(RecomencaoTipoImplemento, DbType.String);
			yield return new ColumnInfo(Version, DbType.Int32, notNull: true);
		}

		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			// Only version is grouped, because this table has no name column to pass to
			// AddNameColumn.
			return new TableMappingColumnGroups().AddVersionColumn(Version);
		}

		private static IEnumerable<AssociationInfo> AssociationIterator()
		{
			// Each association uses one constant for both the local and the target column, so
			// these names must equal the key columns declared in TipoImplementoTableMapping and
			// AtividadeTableMapping.
			yield return new AssociationInfo(TipoImplemento, typeof(TipoImplementoTableMapping), TipoImplemento, notNull: true);
			yield return new AssociationInfo(Atividade, typeof(AtividadeTableMapping), Atividade, notNull: true);
		}
	}
}
