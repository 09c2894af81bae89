/*
 * Extends the domain checklist item with the EntityVersion that the adapter reads from the
 * database. It also implements OptimisticallyLocked, so the repository's versioned operations can
 * work with it.
 */
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.
    AgregadoItemChecklistVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.
    AgregadoItemChecklistVeiculo;

internal sealed class ItemChecklistVeiculoSnapshot :
    Modelo.ModuloChecklist.AgregadoItemChecklistVeiculo.ItemChecklistVeiculo,
    OptimisticallyLocked
{
    public ItemChecklistVeiculoSnapshot(
        IdentidadeItemChecklistVeiculo identidade,
        IdentidadeChecklistVeiculo identidadeChecklistVeiculo,
        NomeEntidade nome,
        EntityVersion version)
        : base(identidade, identidadeChecklistVeiculo, nome)
    {
        // The version is fixed at construction, and the other three values go to the base item
        // unchanged.
        this.Version = version;
    }

    public EntityVersion Version { get; }
}
