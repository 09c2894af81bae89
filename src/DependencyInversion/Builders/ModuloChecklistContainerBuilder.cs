/*
 * Registers the persistence services for four checklist aggregates with the container: implement
 * checklists, implement checklist items, vehicle checklists and vehicle checklist items. Each
 * aggregate gets the same four singletons: a table-mapping provider for the model, one for its
 * snapshot, a database adapter and a repository. The registrations are produced lazily and handed
 * to the immutable base builder when it is constructed.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoChecklistImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoChecklistVeiculo;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoItemChecklistImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoItemChecklistVeiculo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistVeiculo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    internal sealed class ModuloChecklistContainerBuilder : ImmutableContainerBuilder
    {
        /// <summary>
        /// GetRegistrations is an iterator, so calling it here only creates the sequence; no
        /// registration is built until the base class enumerates it.
        /// </summary>
        public ModuloChecklistContainerBuilder() : base(GetRegistrations(), true)
        {
        }

        /// <summary>
        /// Yields all sixteen registrations in four groups of four, and each one is created with
        /// CreateSingleton.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            // The model and its snapshot both map through ChecklistImplementoTableMapping, so they
            // share one table definition but need separate provider registrations.
            yield return CreateSingleton<ModelTableMappingProvider<ChecklistImplemento, ChecklistImplementoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<ChecklistImplementoSnapshot, ChecklistImplementoTableMapping>>(null);
            yield return CreateSingleton<ChecklistImplementoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioChecklistImplemento>(null);

            // Item-level implement checklist registrations follow the same four-step pattern as
            // the group above.
            yield return CreateSingleton<ModelTableMappingProvider<ItemChecklistImplemento, ItemChecklistImplementoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<ItemChecklistImplementoSnapshot, ItemChecklistImplementoTableMapping>>(null);
            yield return CreateSingleton<ItemChecklistImplementoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioItemChecklistImplemento>(null);

            // Vehicle checklist group: model and snapshot share ChecklistVeiculoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<ChecklistVeiculo, ChecklistVeiculoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<ChecklistVeiculoSnapshot, ChecklistVeiculoTableMapping>>(null);
            yield return CreateSingleton<ChecklistVeiculoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioChecklistVeiculo>(null);

            // Vehicle checklist items close the sequence. Another aggregate would need its own
            // group of four yields here.
            yield return CreateSingleton<ModelTableMappingProvider<ItemChecklistVeiculo, ItemChecklistVeiculoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<ItemChecklistVeiculoSnapshot, ItemChecklistVeiculoTableMapping>>(null);
            yield return CreateSingleton<ItemChecklistVeiculoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioItemChecklistVeiculo>(null);
        }
    }
}
