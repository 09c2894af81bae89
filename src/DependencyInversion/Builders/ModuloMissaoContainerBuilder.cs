/*
 * Builds the dependency container for the Missao and ReceitaMissao aggregates by handing one
 * sequence of registrations to the ImmutableContainerBuilder base. Each aggregate adds four
 * entries in a fixed order: a mapping provider for the model, one for its snapshot bound to the
 * same table mapping, a database adapter and a repository.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.AgregadoMissao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoMissao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.AgregadoReceitaMissao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoReceitaMissao;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    internal sealed class ModuloMissaoContainerBuilder : ImmutableContainerBuilder
    {
        public ModuloMissaoContainerBuilder() : base(GetRegistrations(), true)
        {
        }

        /// <summary>
        /// Iterator method, so no CreateSingleton call runs until the base enumerates the sequence,
        /// and enumerating it again calls CreateSingleton for all eight types again.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            yield return CreateSingleton<ModelTableMappingProvider<Missao, MissaoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<MissaoSnapshot, MissaoTableMapping>>();
            yield return CreateSingleton<MissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioMissao>();
            // The ReceitaMissao group repeats the Missao pattern, with both providers sharing
            // ReceitaMissaoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<ReceitaMissao, ReceitaMissaoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ReceitaMissaoSnapshot, ReceitaMissaoTableMapping>>();
            yield return CreateSingleton<ReceitaMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioReceitaMissao>();
        }
    }
}
