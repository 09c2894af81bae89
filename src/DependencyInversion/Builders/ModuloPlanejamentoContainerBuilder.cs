/*
 * Builds the dependency container for seven aggregates: Planejamento, FrenteTrabalhoPlanejamento,
 * MicroPlanejamento, FrenteTrabalhoMicroPlanejamento, OrdemServico, FrenteTrabalhoOrdemServico and
 * Motorista. It hands the ImmutableContainerBuilder base one sequence of 28 registrations. Each
 * aggregate adds four entries in the same order: a mapping provider for the model, one for its
 * snapshot bound to the same table mapping, a database adapter and a repository. Adding an
 * aggregate means yielding another group of four and importing both its model and infrastructure
 * namespaces.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoMotorista;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoOrdemServico;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMotorista;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoOrdemServico;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoPlanejamento;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    internal sealed class ModuloPlanejamentoContainerBuilder : ImmutableContainerBuilder
    {
        /// <summary>
        /// The base receives the lazily produced registration sequence together with a constant
        /// true argument.
        /// </summary>
        public ModuloPlanejamentoContainerBuilder() : base(GetRegistrations(), true)
        {
        }

        /// <summary>
        /// Iterator method: the CreateSingleton calls run only as the base walks the sequence, and
        /// a second enumeration calls CreateSingleton again for every entry.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            // In the Planejamento group, the model and snapshot providers both pair with
            // PlanejamentoTableMapping, so the two types share a single table mapping.
            yield return CreateSingleton<ModelTableMappingProvider<Planejamento, PlanejamentoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<PlanejamentoSnapshot, PlanejamentoTableMapping>>();
            yield return CreateSingleton<PlanejamentoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioPlanejamento>();
            // In the FrenteTrabalhoPlanejamento group, both providers use
            // FrenteTrabalhoPlanejamentoTableMapping, then come the adapter and repository.
            yield return CreateSingleton<ModelTableMappingProvider<FrenteTrabalhoPlanejamento, FrenteTrabalhoPlanejamentoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<FrenteTrabalhoPlanejamentoSnapshot, FrenteTrabalhoPlanejamentoTableMapping>>();
            yield return CreateSingleton<FrenteTrabalhoPlanejamentoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioFrenteTrabalhoPlanejamento>();
            // The MicroPlanejamento group follows the same four-step pattern, with
            // MicroPlanejamentoTableMapping shared by model and snapshot.
            yield return CreateSingleton<ModelTableMappingProvider<MicroPlanejamento, MicroPlanejamentoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<MicroPlanejamentoSnapshot, MicroPlanejamentoTableMapping>>();
            yield return CreateSingleton<MicroPlanejamentoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioMicroPlanejamento>();
            // In the FrenteTrabalhoMicroPlanejamento group, model and snapshot are both tied to
            // FrenteTrabalhoMicroPlanejamentoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<FrenteTrabalhoMicroPlanejamento, FrenteTrabalhoMicroPlanejamentoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<FrenteTrabalhoMicroPlanejamentoSnapshot, FrenteTrabalhoMicroPlanejamentoTableMapping>>();
            yield return CreateSingleton<FrenteTrabalhoMicroPlanejamentoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioFrenteTrabalhoMicroPlanejamento>();
            // The OrdemServico group maps model and snapshot to OrdemServicoTableMapping before
            // adding its adapter and repository.
            yield return CreateSingleton<ModelTableMappingProvider<OrdemServico, OrdemServicoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<OrdemServicoSnapshot, OrdemServicoTableMapping>>();
            yield return CreateSingleton<OrdemServicoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioOrdemServico>();
            // In the FrenteTrabalhoOrdemServico group, both providers share
            // FrenteTrabalhoOrdemServicoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<FrenteTrabalhoOrdemServico, FrenteTrabalhoOrdemServicoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<FrenteTrabalhoOrdemServicoSnapshot, FrenteTrabalhoOrdemServicoTableMapping>>();
            yield return CreateSingleton<FrenteTrabalhoOrdemServicoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioFrenteTrabalhoOrdemServico>();
            // The Motorista group is the last of the seven; its model and snapshot share
            // MotoristaTableMapping, bringing the total to 28 registrations.
            yield return CreateSingleton<ModelTableMappingProvider<Motorista, MotoristaTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<MotoristaSnapshot, MotoristaTableMapping>>();
            yield return CreateSingleton<MotoristaDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioMotorista>();
        }
    }
}
