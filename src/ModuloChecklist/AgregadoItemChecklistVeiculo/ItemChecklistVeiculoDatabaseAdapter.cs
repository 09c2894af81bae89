/*
 * Maps vehicle checklist items between database rows and objects, using the column names imported
 * from ItemChecklistVeiculoTableMapping. Reading a row builds a snapshot that carries the row's
 * version. Writing emits either the identity parameter alone or the identity, parent checklist and
 * name parameters. A snapshot is written through the same path as a plain item, so its version is
 * never emitted as a parameter.
 */
using System.Collections.Generic;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Modelo;

using static Solribex.Capacidade.Dominio.Campo.Modelo.
    Infrastructure.ModuloChecklist.ItemChecklistVeiculoTableMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.
    ModuloChecklist.AgregadoItemChecklistVeiculo;

internal sealed class ItemChecklistVeiculoDatabaseAdapter :
    DatabaseAdapter<ItemChecklistVeiculoSnapshot>,
    DatabaseToObjectAdapter<ItemChecklistVeiculoSnapshot>,
    ObjectToDatabaseAdapter<ItemChecklistVeiculoSnapshot>,
    ObjectToDatabaseAdapter<ItemChecklistVeiculo>,
    ObjectToDatabaseAdapter<IdentidadeItemChecklistVeiculo>
{
    public ItemChecklistVeiculoSnapshot FromDataReader(
        MappedDbDataReader reader)
    {
        // The two identities are read as Int32 and wrapped in their types, the name goes through
        // GetNotNullString, and the version becomes the snapshot's Version.
        return new ItemChecklistVeiculoSnapshot(
            new IdentidadeItemChecklistVeiculo(reader.GetInt32(Identidade)),
            new IdentidadeChecklistVeiculo(
                reader.GetInt32(ChecklistVeiculo)),
            new NomeEntidade(reader.GetNotNullString(Nome)),
            reader.GetEntityVersion(Version));
    }


    public IEnumerable<DbParameterDefinition> ToDbParameters(
        IdentidadeItemChecklistVeiculo value)
    {
        // Key-only overload that yields one parameter, for operations that need just the identity.
        yield return new DbParameterDefinition(Identidade, value.Valor);
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(
        ItemChecklistVeiculo value)
    {
        yield return new DbParameterDefinition(Identidade,
            value.Identidade.Valor);
        yield return new DbParameterDefinition(ChecklistVeiculo,
            value.IdentidadeChecklistVeiculo.Valor);
        yield return new DbParameterDefinition(Nome, value.Nome.Valor);
    }


    public IEnumerable<DbParameterDefinition> ToDbParameters(
        ItemChecklistVeiculoSnapshot value)
    {
        // The cast selects the item overload, so a snapshot yields the same three parameters as a
        // plain item, without its Version.
        return this.ToDbParameters((ItemChecklistVeiculo)value);
    }
}
