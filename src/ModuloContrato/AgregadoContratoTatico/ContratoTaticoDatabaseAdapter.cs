/*
 * Maps tactical-contract rows to and from the database: FromDataReader builds a
 * ContratoTaticoSnapshot from a reader row, and the ToDbParameters overloads flatten an identity
 * or a whole contract into named parameters. Both directions use the same column names, so
 * renaming a column means changing it on each side. The contract and snapshot overloads reuse the
 * identity overload, so the key parameters come first. The snapshot's version is read from the row
 * but is not written here.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoTatico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using System.Collections.Generic;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoTatico
{
	internal sealed class ContratoTaticoDatabaseAdapter : DatabaseAdapter<ContratoTaticoSnapshot>, ObjectToDatabaseAdapter<ContratoTatico>, ObjectToDatabaseAdapter<IdentidadeContratoTatico>
	{
		public ContratoTaticoSnapshot FromDataReader(MappedDbDataReader reader)
		{
			// A null name column stays null rather than being wrapped in a NomeEntidade, and
			// ToDbParameters writes a null "name" back in that case.
			var nome = reader.GetString("name");

			// Composite key: a row with idmicroplanning 7 and idactivity 3 yields the identity (7,
			// 3), which the identity overload writes back under the same two names.
			var identidade = new IdentidadeContratoTatico
			(
				new IdentidadeMicroPlanejamento(reader.GetInt32("idmicroplanning")),
				new IdentidadeAtividade(reader.GetInt32("idactivity"))
			);

			var version = reader.GetEntityVersion();

			return new ContratoTaticoSnapshot
			(
				identidade,
				nome != null ? new NomeEntidade(nome) : null,
				reader.GetDateTimeFromNullableUnixTime("startdate"),
				reader.GetDateTimeFromNullableUnixTime("enddate"),
				reader.GetBoolean("isopen"),
				version
			);
		}

		public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeContratoTatico value)
		{
			yield return new DbParameterDefinition("idmicroplanning", value.MicroPlanejamento.Valor);
			yield return new DbParameterDefinition("idactivity", value.Atividade.Valor);
		}

		public IEnumerable<DbParameterDefinition> ToDbParameters(ContratoTatico value)
		{
			foreach (var item in ToDbParameters(value.Identidade))
				yield return item;

			yield return new DbParameterDefinition("name", value.Nome?.Valor);
			yield return new DbParameterDefinition("startdate", value.DataInicio?.ToUnixTimeMillisecondsUtc());
			yield return new DbParameterDefinition("enddate", value.DataFim?.ToUnixTimeMillisecondsUtc());
			yield return new DbParameterDefinition("isopen", value.EstaAberto);
		}

		/// <summary>
		/// The cast makes overload resolution pick the ContratoTatico overload; without it this
		/// call would bind to itself and recurse without end.
		/// </summary>
		public IEnumerable<DbParameterDefinition> ToDbParameters(ContratoTaticoSnapshot value) => ToDbParameters((ContratoTatico)value);
	}
}
