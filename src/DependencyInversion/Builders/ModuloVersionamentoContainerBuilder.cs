/*
 * Registers the Versao aggregate: mapping providers for Versao and VersaoSnapshot over
 * VersaoGicTableMapping, then its adapter, a query and its repository. The base builder receives
 * them through a lazy iterator, with ignoreDuplicates set to true.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVersionamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVersionamento.AgregadoVersao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVersionamento.AgregadoVersao;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    internal sealed class ModuloVersionamentoContainerBuilder : ImmutableContainerBuilder
    {
        public ModuloVersionamentoContainerBuilder()
            : base(GetRegistrations(), ignoreDuplicates: true)
        {
        }

        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            yield return CreateSingleton<ModelTableMappingProvider<Versao, VersaoGicTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<VersaoSnapshot, VersaoGicTableMapping>>();
            yield return CreateSingleton<VersaoDatabaseAdapter>();
            // Unlike the other aggregates registered in these builders, Versao also gets a
            // standalone query type alongside its adapter and repository.
            yield return CreateSingleton<RestaurarVersaoQuery>();
            yield return CreateSingleton<DatabaseRepositorioVersao>();
        }
    }
}
