/*
 * Collects the registrations for the container of the IModuloContrato component and passes them to
 * ImmutableContainerBuilder along with the flag true. GetRegistrations is an iterator, so each
 * registration is created only when that sequence is enumerated. Each of the four aggregates
 * (ContratoEstrategico, ContratoTatico, ContratoOperacional and ReceitaContratoOperacional)
 * contributes the same group of four entries, all created with CreateSingleton: a table-mapping
 * provider for the model, another for its snapshot, a database adapter and a database repository.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoEstrategico;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoOperacional;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoTatico;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoReceitaContratoOperacional;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoEstrategico;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoOperacional;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoTatico;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoReceitaContratoOperacional;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders {
    /// <summary>Define as dependências do componente <see cref="IModuloContrato"/> em um container.</summary>
    internal sealed class ModuloContratoContainerBuilder : ImmutableContainerBuilder {

        /// <summary>Cria uma nova instância de <see cref="ModuloContratoContainerBuilder"/>.</summary>
        public ModuloContratoContainerBuilder() : base(GetRegistrations(), true) { }

        /// <inheritdoc/>
        private static IEnumerable<ContainerRegistration> GetRegistrations() {
            // * Agregados do módulo
            yield return CreateSingleton<ModelTableMappingProvider<ContratoEstrategico, ContratoEstrategicoTableMapping>>();
            // The snapshot type is paired with the same ContratoEstrategicoTableMapping as the
            // model, so any change to that mapping class affects both providers.
            yield return CreateSingleton<ModelTableMappingProvider<ContratoEstrategicoSnapshot, ContratoEstrategicoTableMapping>>();
            // The adapter and the repository come right after the two mapping providers of their
            // aggregate, following the pattern every group in this method repeats.
            yield return CreateSingleton<ContratoEstrategicoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioContratoEstrategico>();
            // The ContratoTatico group follows the same four-entry pattern, with model and
            // snapshot sharing ContratoTaticoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<ContratoTatico, ContratoTaticoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ContratoTaticoSnapshot, ContratoTaticoTableMapping>>();
            yield return CreateSingleton<ContratoTaticoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioContratoTatico>();
            // The ContratoOperacional group, with both providers built on
            // ContratoOperacionalTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<ContratoOperacional, ContratoOperacionalTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ContratoOperacionalSnapshot, ContratoOperacionalTableMapping>>();
            yield return CreateSingleton<ContratoOperacionalDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioContratoOperacional>();
            // ReceitaContratoOperacional gets its own group, even though it shares a namespace
            // prefix with ContratoOperacional, and its model and snapshot share
            // ReceitaContratoOperacionalTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<ReceitaContratoOperacional, ReceitaContratoOperacionalTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ReceitaContratoOperacionalSnapshot, ReceitaContratoOperacionalTableMapping>>();
            yield return CreateSingleton<ReceitaContratoOperacionalDatabaseAdapter>();
            // This is the last entry, so the sequence yields 16 registrations, four per aggregate;
            // a new aggregate needs all four of its lines added here.
            yield return CreateSingleton<DatabaseRepositorioReceitaContratoOperacional>();
        }

    }
}
