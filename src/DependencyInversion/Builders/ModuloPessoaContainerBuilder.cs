/*
 * Builds the dependency container for the Pessoa aggregate: mapping providers for the model and
 * its snapshot, both tied to PessoaTableMapping, followed by the database adapter and the
 * repository.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa.AgregadoPessoa;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    internal sealed class ModuloPessoaContainerBuilder : ImmutableContainerBuilder
    {
        public ModuloPessoaContainerBuilder() : base(GetRegistrations(), true)
        {
        }

        /// <summary>
        /// Lazy iterator: the four registrations are produced in the order written, and only when
        /// the base enumerates them.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            yield return CreateSingleton<ModelTableMappingProvider<Pessoa, PessoaTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<PessoaSnapshot, PessoaTableMapping>>();
            yield return CreateSingleton<PessoaDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioPessoa>();
        }
    }
}
