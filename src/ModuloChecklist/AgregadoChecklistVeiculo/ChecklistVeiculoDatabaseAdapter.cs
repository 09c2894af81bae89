/*
 * Maps vehicle checklist rows to and from database values. FromDataReader builds a snapshot from
 * the idvehiclechecklist, name and version columns. The ToDbParameters overloads turn an identity,
 * an entity or a snapshot into named parameters that use those same column names.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoChecklistVeiculo;

sealed class ChecklistVeiculoDatabaseAdapter : DatabaseAdapter<ChecklistVeiculoSnapshot>, DatabaseToObjectAdapter<ChecklistVeiculoSnapshot>,
	ObjectToDatabaseAdapter<ChecklistVeiculoSnapshot>, ObjectToDatabaseAdapter<ChecklistVeiculo>, ObjectToDatabaseAdapter<IdentidadeChecklistVeiculo>
{
	public ChecklistVeiculoSnapshot FromDataReader(MappedDbDataReader reader)
	{
		return new ChecklistVeiculoSnapshot(new IdentidadeChecklistVeiculo(reader.GetInt32("idvehiclechecklist")),
											new NomeEntidade(reader.GetNotNullString("name")),
											reader.GetEntityVersion("version"));
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeChecklistVeiculo value)
	{
		yield return new("idvehiclechecklist", value.Valor);
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(ChecklistVeiculo value)
	{
		yield return new("idvehiclechecklist", value.Identidade.Valor);
		yield return new("name", value.Nome.Valor);
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(ChecklistVeiculoSnapshot value)
	{
		// The cast selects the entity overload. Without it, overload resolution would pick this
		// method again and recurse without end, so a snapshot yields exactly the entity's two
		// parameters and no version.
		return ToDbParameters((ChecklistVeiculo) value);
	}
}
