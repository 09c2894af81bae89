/*
 * Maps between database rows and block objects. FromDataReader reads one row by column name into a
 * BlocoSnapshot that carries its version. The ToDbParameters overloads turn an identity, a block
 * or a snapshot into named parameters, and the snapshot overload reuses the block one, so no
 * version parameter is produced here.
 */
using System.Collections.Generic;
using System.Linq;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoBloco;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using static Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;


namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoBloco;



internal sealed class BlocoDatabaseAdapter : DatabaseAdapter<BlocoSnapshot>,
	 DatabaseToObjectAdapter<BlocoSnapshot>,
	 ObjectToDatabaseAdapter<BlocoSnapshot>,
	 ObjectToDatabaseAdapter<Bloco>,
	 ObjectToDatabaseAdapter<IdentidadeBloco>
{
	public BlocoSnapshot FromDataReader(MappedDbDataReader reader)
	{
		double? area = reader.GetNullableDouble("area");
		var contorno = reader.GetBytes("boundary");
		var identidade = new IdentidadeBloco(reader.GetInt32("idsector"));
		var identidadeFazenda = new IdentidadeFazenda(reader.GetInt32("idfarm"));
		var nome = new NomeEntidade(reader.GetNotNullString("name"));
		// A NULL area column yields no Hectare rather than a zero area; a stored 12.5 becomes a
		// Hectare of 12.5.
		Hectare? areaHectare = (!area.HasValue) ? null : new Hectare(area.Value);

		// The boundary bytes follow the same rule: no bytes means no Geometria.
		Geometria? geometria = (contorno is null) ? null : new Geometria(contorno);


		var version = reader.GetEntityVersion("version");

		return new BlocoSnapshot(identidade, identidadeFazenda, nome, areaHectare, geometria, version);
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeBloco value)
	{
		yield return new DbParameterDefinition("idsector", value.Valor);
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(Bloco value)
	{
		yield return new DbParameterDefinition("idsector", value.Identidade.Valor);
		yield return new DbParameterDefinition("idfarm", value.Fazenda.Valor);
		yield return new DbParameterDefinition("name", value.Nome.Valor);
		// Area and boundary pass null when the block has none, matching the nullable reads in
		// FromDataReader.
		yield return new DbParameterDefinition("area", value.Area?.Value);
		yield return new DbParameterDefinition("boundary", value.Contorno?.Valor.ToArray());
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(BlocoSnapshot value)
	{
		// The cast selects the Bloco overload; without it the call would resolve to this same
		// method and recurse forever.
		return ToDbParameters((Bloco)value);
	}
}
