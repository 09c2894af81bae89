/*
 * Maps the version table: a value column and a last-update column, with no associations.
 * RestaurarVersaoQuery and the adapter take the table and column names from these constants.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVersionamento
{
	public sealed class VersaoGicTableMapping : IndexedTableMapping
	{
		public const string TableName = "gicversion";
		public const string Valor = "value";
		public const string UltimaAtualizacao = "lastupdate";

        public VersaoGicTableMapping()
			: base(TableName, ColumnsIterator(), associations: null)
		{
		}

		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			yield return new ColumnInfo(Valor, DbType.String, true, false, false, true, null, 255);
			// The last update is held as an Int64; DateTimeAdapter converts it to and from
			// DateTime.
			yield return new ColumnInfo(UltimaAtualizacao, DbType.Int64);
		}
	}
}
