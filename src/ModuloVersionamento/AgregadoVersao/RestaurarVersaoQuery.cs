/*
 * Reads the current version. It first checks that the version table exists, then runs a scalar
 * query for the value column ordered by last update, newest first, and parses the returned text
 * into a Version. The SQL text is built once in the constructor, with table and column names
 * quoted by the builder template. A missing table or a missing value both give null rather than an
 * error.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVersionamento.AgregadoVersao;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Communication;
using Solribex.Infrastructure.Database.Sql;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVersionamento.AgregadoVersao
{
	internal sealed class RestaurarVersaoQuery : RepositoryQuery<Void, Versao>
	{
		/// <summary>
		/// Placeholders are the value column, the table and the last-update column; descending
		/// order puts the most recently updated row first.
		/// </summary>
		const string SqlCommand = "SELECT {0} FROM {1} ORDER BY {2} DESC";

		private readonly ConnectionManager connectionManager;
		private readonly TableMapping tableMapping;

		private readonly ScalarClient<Void, string> getVersionQuery;

		public RestaurarVersaoQuery(
			ConnectionManager connectionManager, BuilderTemplate builderTemplate)
		{
			this.connectionManager = connectionManager;
			this.tableMapping = new VersaoGicTableMapping();

			// InvariantCulture keeps the built SQL text independent of the machine's culture
			// settings.
			var sqlCommand = string.Format(CultureInfo.InvariantCulture, SqlCommand, 
				builderTemplate.QuoteIdentifier(VersaoGicTableMapping.Valor),
				builderTemplate.QuoteIdentifier(VersaoGicTableMapping.TableName),
				builderTemplate.QuoteIdentifier(VersaoGicTableMapping.UltimaAtualizacao));

			this.getVersionQuery = new ScalarClient<Void, string>(
				connectionManager, builderTemplate, sqlCommand, EncoderProvider.SetNothing());
		}

		public override async Task<Versao> Execute(
			Void request, DbCommandProvider dbCommandProvider = null, CancellationToken cancellationToken = default)
		{
			// Checked first because a SELECT on a table that CriarEstrutura has not created yet
			// would be a database error.
			var tableExists = await connectionManager.CheckIfTableExistsAsync(tableMapping.TableName, cancellationToken).NoSync();
			if (!tableExists) { return null; }

			var version = await getVersionQuery.Execute(request, dbCommandProvider, cancellationToken).NoSync();
			if (version == null) { return null; }

			// new Version parses text such as "2.1.0" into major 2, minor 1, build 0 and throws if
			// the stored text is not in that form.
			return new Versao(new Version(version));
		}
	}
}
