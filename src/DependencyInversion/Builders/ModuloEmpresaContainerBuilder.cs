/*
 * Collects the registrations for the container of the IModuloEmpresa component and passes the
 * lazily produced sequence to ImmutableContainerBuilder with the flag true. The aggregates
 * Empresa, FrenteTrabalho and Turno each get four entries created with CreateSingleton: a
 * table-mapping provider for the model, another for its snapshot on the same mapping class, a
 * database adapter and a database repository.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoEmpresa;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoFrenteTrabalho;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoTurno;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoEmpresa;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoFrenteTrabalho;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoTurno;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders {
    /// <summary>Define as dependências do componente <see cref="IModuloEmpresa"/> em um container.</summary>
    internal sealed class ModuloEmpresaContainerBuilder : ImmutableContainerBuilder {

        /// <summary>Cria uma nova instância de <see cref="ModuloEmpresaContainerBuilder"/>.</summary>
        public ModuloEmpresaContainerBuilder() : base(GetRegistrations(), true) { }

        /// <inheritdoc/>
        private static IEnumerable<ContainerRegistration> GetRegistrations() {
            // * Agregados do módulo
            yield return CreateSingleton<ModelTableMappingProvider<Empresa, EmpresaTableMapping>>();
            // EmpresaSnapshot is paired with EmpresaTableMapping, the same mapping class the
            // Empresa model uses, so both providers change together.
            yield return CreateSingleton<ModelTableMappingProvider<EmpresaSnapshot, EmpresaTableMapping>>();
            // The adapter and the repository complete the Empresa group after its two mapping
            // providers.
            yield return CreateSingleton<EmpresaDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioEmpresa>();
            // The FrenteTrabalho group repeats the pattern, with model and snapshot sharing
            // FrenteTrabalhoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<FrenteTrabalho, FrenteTrabalhoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<FrenteTrabalhoSnapshot, FrenteTrabalhoTableMapping>>();
            yield return CreateSingleton<FrenteTrabalhoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioFrenteTrabalho>();
            // The Turno group, with both providers built on TurnoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<Turno, TurnoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<TurnoSnapshot, TurnoTableMapping>>();
            yield return CreateSingleton<TurnoDatabaseAdapter>();
            // This is the final entry, so the sequence yields 12 registrations, four for each of
            // the three aggregates.
            yield return CreateSingleton<DatabaseRepositorioTurno>();
        }
        
    }
}
