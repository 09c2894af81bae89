/*
 * Converts between a Versao and a row of the version table. The version number is stored as text
 * in the value column. The last-update time goes through DateTimeAdapter in both directions.
 * Reading a row builds a VersaoSnapshot.
 */
using System;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVersionamento.AgregadoVersao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.Infraestrutura.StaticAdapters;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVersionamento.AgregadoVersao
{
	internal sealed class VersaoDatabaseAdapter :
		DatabaseAdapter<Versao>,
		DatabaseToObjectAdapter<Versao>,
		ObjectToDatabaseAdapter<Versao>
	{
		public Versao FromDataReader(MappedDbDataReader reader)
		{
			var ultimaAtualizacao = DateTimeAdapter.FromDataReader(reader, VersaoGicTableMapping.UltimaAtualizacao);
			// A row without a last update is reported through Validation before .Value is read.
			Validation.Report.If(!ultimaAtualizacao.HasValue);

			return new VersaoSnapshot(
				new Version(reader.GetNotNullString(VersaoGicTableMapping.Valor)), 
				ultimaAtualizacao.Value);
		}

		public IEnumerable<DbParameterDefinition> ToDbParameters(Versao value)
		{
			// Version.ToString writes "major.minor[.build[.revision]]", the same form new Version
			// parses back on read.
			yield return new DbParameterDefinition(VersaoGicTableMapping.Valor, value.Valor.ToString());
			yield return DateTimeAdapter.ToDbParameter(VersaoGicTableMapping.UltimaAtualizacao, value.UltimaAtualizacao);
		}
	}
}
