/*
 * Builds the list of container registrations for every table mapping type in the field domain
 * model and hands it to the immutable container builder base. Each module method is an iterator
 * that yields one CreateSingleton registration per mapping type. GetRegistrations chains the
 * module iterators with Concat into one lazy sequence of 62 registrations. The constructor passes
 * that sequence to the base class along with a true flag. The class holds no fields, so all the
 * work is in the static methods.
 */
using System.Collections.Generic;
using System.Linq;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVersionamento;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    /// <summary>
    /// The class is sealed and has no fields, so it is fully defined by the registration sequence
    /// its constructor passes to the base.
    /// </summary>
    sealed class TableMappingsContainerBuilder : ImmutableContainerBuilder {
        /// <summary>
        /// GetRegistrations() is called once per construction, but because it returns a deferred
        /// sequence, no CreateSingleton call runs until the base class enumerates it.
        /// </summary>
        public TableMappingsContainerBuilder() : base(GetRegistrations(), true) {}
        
        /// <summary>
        /// Concat is deferred and each module method is an iterator, so every enumeration of the
        /// result runs the module bodies again and calls CreateSingleton anew. The sequence order
        /// follows the chain below, with the 13 modules in sequence. For example, index 0 is
        /// AplicativoTableMapping, index 10 starts the checklist module and index 61 is
        /// VersaoGicTableMapping.
        /// </summary>
        static IEnumerable<ContainerRegistration> GetRegistrations() {
            // The empty sequence is only a seed so every module can be appended with the same
            // Concat call. Dropping it and starting from RegisterModuloAtividade() gives the same
            // elements in the same order.
            return Enumerable.Empty<ContainerRegistration>()
                   .Concat(RegisterModuloAtividade())
                   .Concat(RegisterModuloChecklist())
                   .Concat(RegisterModuloContrato())
                   .Concat(RegisterModuloEmpresa())
                   .Concat(RegisterModuloEvento())
                   .Concat(RegisterModuloLocal())
                   .Concat(RegisterModuloMissao())
                   .Concat(RegisterModuloPessoa())
                   .Concat(RegisterModuloPlanejamento())
                   .Concat(RegisterModuloProduto())
                   .Concat(RegisterModuloVeiculo())
                   .Concat(RegisterModuloConfiguracaoOperacao())
                   .Concat(RegisterModuloVersionamento());
		}

        /// <summary>
        /// Yields 10 registrations, which occupy indices 0 to 9 of the combined sequence.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloAtividade() {
            yield return CreateSingleton<AplicativoTableMapping>();
            yield return CreateSingleton<AtividadeTableMapping>();
            yield return CreateSingleton<ImplementoTableMapping>();
            yield return CreateSingleton<OperacaoTableMapping>();
            yield return CreateSingleton<ImplementoOperacaoTableMapping>();
            yield return CreateSingleton<TipoImplementoAtividadeTableMapping>();
            yield return CreateSingleton<FrotaAtividadeTableMapping>();
            yield return CreateSingleton<ReceitaOperacaoTableMapping>();
            yield return CreateSingleton<TipoAtividadeTableMapping>();
            yield return CreateSingleton<TipoImplementoTableMapping>();
        }
        /// <summary>
        /// Yields 4 registrations at indices 10 to 13, alternating item mapping and checklist
        /// mapping for implements and then vehicles.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloChecklist() {
            yield return CreateSingleton<ItemChecklistImplementoTableMapping>();
            yield return CreateSingleton<ChecklistImplementoTableMapping>();
            yield return CreateSingleton<ItemChecklistVeiculoTableMapping>();
            yield return CreateSingleton<ChecklistVeiculoTableMapping>();
        }
        /// <summary>
        /// Yields 4 registrations at indices 14 to 17.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloContrato() {
            yield return CreateSingleton<ContratoEstrategicoTableMapping>();
            yield return CreateSingleton<ContratoTaticoTableMapping>();
            yield return CreateSingleton<ContratoOperacionalTableMapping>();
            yield return CreateSingleton<ReceitaContratoOperacionalTableMapping>();
        }
        /// <summary>
        /// Yields 3 registrations at indices 18 to 20.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloEmpresa() {
            yield return CreateSingleton<EmpresaTableMapping>();
            yield return CreateSingleton<FrenteTrabalhoTableMapping>();
            yield return CreateSingleton<TurnoTableMapping>();
        }
        /// <summary>
        /// Yields 10 registrations at indices 21 to 30: first the five TipoEvento mappings, then
        /// the five matching Evento mappings in the same order.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloEvento() {
            yield return CreateSingleton<TipoEventoAlarmeTableMapping>();
            yield return CreateSingleton<TipoEventoGastoTableMapping>();
            yield return CreateSingleton<TipoEventoManutencaoTableMapping>();
            yield return CreateSingleton<TipoEventoOcupacaoTableMapping>();
            yield return CreateSingleton<TipoEventoSensorTableMapping>();
            yield return CreateSingleton<EventoAlarmeTableMapping>();
            yield return CreateSingleton<EventoGastoTableMapping>();
            yield return CreateSingleton<EventoManutencaoTableMapping>();
            yield return CreateSingleton<EventoOcupacaoTableMapping>();
            yield return CreateSingleton<EventoSensorTableMapping>();
        }
        /// <summary>
        /// Yields 3 registrations at indices 31 to 33.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloLocal() {
            yield return CreateSingleton<FazendaTableMapping>();
            yield return CreateSingleton<BlocoTableMapping>();
            yield return CreateSingleton<TalhaoTableMapping>();
        }
        /// <summary>
        /// Yields 2 registrations at indices 34 and 35.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloMissao() {
            yield return CreateSingleton<MissaoTableMapping>();
            yield return CreateSingleton<ReceitaMissaoTableMapping>();
        }
        /// <summary>
        /// A single registration at index 36. The iterator form keeps it compatible with the Concat
        /// chain.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloPessoa() {
            yield return CreateSingleton<PessoaTableMapping>();
        }
        /// <summary>
        /// Yields 7 registrations at indices 37 to 43. Each planning level is followed by its
        /// FrenteTrabalho link mapping.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloPlanejamento() {
            yield return CreateSingleton<PlanejamentoTableMapping>();
            yield return CreateSingleton<FrenteTrabalhoPlanejamentoTableMapping>();
            yield return CreateSingleton<MicroPlanejamentoTableMapping>();
            yield return CreateSingleton<FrenteTrabalhoMicroPlanejamentoTableMapping>();
            yield return CreateSingleton<OrdemServicoTableMapping>();
            yield return CreateSingleton<FrenteTrabalhoOrdemServicoTableMapping>();
            yield return CreateSingleton<MotoristaTableMapping>();
        }
        /// <summary>
        /// Yields 5 registrations at indices 44 to 48.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloProduto() {
            yield return CreateSingleton<CategoriaProdutoTableMapping>();
            yield return CreateSingleton<ProdutoTableMapping>();
            yield return CreateSingleton<ReceitaTableMapping>();
            yield return CreateSingleton<ItemReceitaTableMapping>();
            yield return CreateSingleton<TipoProdutoTableMapping>();
        }
        /// <summary>
        /// Yields 3 registrations at indices 49 to 51.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloVeiculo() {
            yield return CreateSingleton<DispositivoTableMapping>();
            yield return CreateSingleton<FrotaTableMapping>();
            yield return CreateSingleton<VeiculoTableMapping>();
        }

        /// <summary>
        /// This module is appended after the vehicle module in GetRegistrations, so its 9
        /// registrations sit at indices 52 to 60. Adding a module elsewhere in the chain shifts
        /// these indices.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloConfiguracaoOperacao() {
			yield return CreateSingleton<ConfiguracaoOperacaoTableMapping>();
			yield return CreateSingleton<ProdutoAplicacaoTableMapping>();
			yield return CreateSingleton<SecaoProdutoAplicacaoTableMapping>();
			yield return CreateSingleton<ControladorTableMapping>();
			yield return CreateSingleton<SecaoControladorTableMapping>();
			yield return CreateSingleton<SensorConfiguracaoOperacaoTableMapping>();
			yield return CreateSingleton<SensorProdutoAplicacaoTableMapping>();
			yield return CreateSingleton<SensorSecaoProdutoAplicacaoTableMapping>();
			yield return CreateSingleton<SensorControladorTableMapping>();
        }
        /// <summary>
        /// The last module in the chain. Its one registration is the final element, at index 61 of
        /// 62.
        /// </summary>
        static IEnumerable<ContainerRegistration> RegisterModuloVersionamento()
        {
            yield return CreateSingleton<VersaoGicTableMapping>();
        }
    }
}
