/*
 * Holds the snapshot type and the database adapter for implement checklist items. The adapter
 * reads the item id, the parent implement checklist id, the name and the version into a snapshot.
 * It writes identity, entity or snapshot values as named parameters under the same column names.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Model;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoItemChecklistImplemento;

/// <summary>
/// Item entity plus the EntityVersion read from its row; the three domain values go unchanged to
/// the base constructor.
/// </summary>
sealed class ItemChecklistImplementoSnapshot : ItemChecklistImplemento, OptimisticallyLocked
{
	public ItemChecklistImplementoSnapshot(IdentidadeItemChecklistImplemento identidade,
											IdentidadeChecklistImplemento identidadeChecklistImplemento,
											NomeEntidade nome,
											EntityVersion version)
		: base(identidade, identidadeChecklistImplemento, nome)
	{
		Version = version;
	}

	public EntityVersion Version { get; }
}

sealed class ItemChecklistImplementoDatabaseAdapter : DatabaseAdapter<ItemChecklistImplementoSnapshot>, DatabaseToObjectAdapter<ItemChecklistImplementoSnapshot>,
	ObjectToDatabaseAdapter<ItemChecklistImplementoSnapshot>, ObjectToDatabaseAdapter<ItemChecklistImplemento>, ObjectToDatabaseAdapter<IdentidadeItemChecklistImplemento>
{
	public ItemChecklistImplementoSnapshot FromDataReader(MappedDbDataReader reader)
	{
		// idimplementchecklist is the parent checklist's identity, so each item row is read
		// together with its link to the owning checklist.
		return new ItemChecklistImplementoSnapshot(new IdentidadeItemChecklistImplemento(reader.GetInt32("idimplementchecklistitem")),
												   new IdentidadeChecklistImplemento(reader.GetInt32("idimplementchecklist")),
												   new NomeEntidade(reader.GetNotNullString("name")),
												   reader.GetEntityVersion("version"));
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeItemChecklistImplemento value)
	{
		// Only the key column is emitted, which is all an identity value carries.
		yield return new("idimplementchecklistitem", value.Valor);
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(ItemChecklistImplemento value)
	{
		yield return new("idimplementchecklistitem", value.Identidade.Valor);
		// Unlike the vehicle checklist, an item also writes its parent checklist id, so three
		// parameters come out in the order id, parent, name.
		yield return new("idimplementchecklist", value.IdentidadeChecklistImplemento.Valor);
		yield return new("name", value.Nome.Valor);
	}

	public IEnumerable<DbParameterDefinition> ToDbParameters(ItemChecklistImplementoSnapshot value)
	{
		// The cast routes to the entity overload instead of calling this one again; the snapshot's
		// Version is not among the parameters emitted.
		return ToDbParameters((ItemChecklistImplemento) value);
	}
}
