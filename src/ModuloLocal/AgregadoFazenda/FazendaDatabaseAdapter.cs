/*
 * Maps between database rows and farm objects the same way the block adapter does. FromDataReader
 * builds a FazendaSnapshot from named columns, including its version and owning company. The
 * ToDbParameters overloads emit either the identity alone or the full set of farm columns, and the
 * snapshot overload falls back to the farm one.
 */
using System.Collections.Generic;
using System.Linq;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoFazenda;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using static Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;


namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoFazenda;



internal sealed class FazendaDatabaseAdapter : DatabaseAdapter<FazendaSnapshot>,
	 DatabaseToObjectAdapter<FazendaSnapshot>,
	 ObjectToDatabaseAdapter<FazendaSnapshot>,
	 ObjectToDatabaseAdapter<Fazenda>,
	 ObjectToDatabaseAdapter<IdentidadeFazenda>
{
	public FazendaSnapshot FromDataReader(MappedDbDataReader reader)
	{
		double? area = reader.GetNullableDouble("area");
		var contorno = reader.GetBytes("boundary");
		var identidade = new IdentidadeFazenda(reader.GetInt32("idfarm"));
		var nome = new NomeEntidade(reader.GetNotNullString("name"));
		var idempresa = new IdentidadeEmpresa(reader.GetInt32("idcompany"));
		// A NULL area gives no Hectare, and a NULL boundary below gives no Geometria, so absent
		// values stay absent instead of becoming zero or empty.
		Hectare? areaHectare = (!area.HasValue) ? null : new Hectare(area.Value);

		Geometria? geometria = (contorno is null) ? null : new Geometria(contorno);
		

		var version = reader.GetEntityVersion("version");

		return new FazendaSnapshot(identidade, nome, idempresa, areaHectare, geometria, version);
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeFazenda value)
	{
		yield return new DbParameterDefinition("idfarm", value.Valor);
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(Fazenda value)
	{
		yield return new DbParameterDefinition("idfarm", value.Identidade.Valor);
		yield return new DbParameterDefinition("name", value.Nome.Valor);
		// The company identity is written as idcompany, the same column FromDataReader reads it
		// back from.
		yield return new DbParameterDefinition("idcompany", value.Empresa.Valor);
		yield return new DbParameterDefinition("area", value.Area?.Value);
		yield return new DbParameterDefinition("boundary", value.Contorno?.Valor.ToArray());
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(FazendaSnapshot value)
	{
		// Casting to Fazenda picks the other overload; left uncast, overload resolution would
		// choose this method again and loop without end.
		return ToDbParameters((Fazenda)value);
	}
}
