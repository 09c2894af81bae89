/*
 * Builds the registration list for the Veiculo module's three aggregates (Dispositivo, Frota and
 * Veiculo) and passes it to the ImmutableContainerBuilder base. Each aggregate contributes the
 * same four registrations: a mapping provider for the model, one for its snapshot (both over one
 * table mapping), its database adapter and its repository.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.AgregadoDispositivo;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.AgregadoFrota;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.AgregadoVeiculo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoDispositivo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoFrota;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    internal sealed class ModuloVeiculoContainerBuilder : ImmutableContainerBuilder
    {
        /// <summary>
        /// The iterator is handed to the base class unenumerated, with ignoreDuplicates set to
        /// true.
        /// </summary>
        public ModuloVeiculoContainerBuilder()
            : base(GetRegistrations(), ignoreDuplicates: true)
        {
        }

        /// <summary>
        /// The body runs lazily during enumeration and yields twelve registrations, four for each
        /// aggregate, in the order shown.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            yield return CreateSingleton<ModelTableMappingProvider<Dispositivo, DispositivoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<DispositivoSnapshot, DispositivoTableMapping>>();
            yield return CreateSingleton<DispositivoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioDispositivo>();
            yield return CreateSingleton<ModelTableMappingProvider<Frota, FrotaTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<FrotaSnapshot, FrotaTableMapping>>();
            yield return CreateSingleton<FrotaDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioFrota>();
            yield return CreateSingleton<ModelTableMappingProvider<Veiculo, VeiculoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<VeiculoSnapshot, VeiculoTableMapping>>();
            yield return CreateSingleton<VeiculoDatabaseAdapter>();
            // The Veiculo group keeps the same model, snapshot, adapter and repository order as
            // the two groups above it.
            yield return CreateSingleton<DatabaseRepositorioVeiculo>();
        }
    }
}
