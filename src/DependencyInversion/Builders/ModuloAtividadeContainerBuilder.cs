/*
 * Registers the persistence services of ten activity-module aggregates, all through
 * CreateSingleton, so that an immutable container can be built from them. The constructor passes a
 * lazily generated registration sequence and a fixed true flag to the ImmutableContainerBuilder
 * base. Each aggregate gets four entries in the same order: a table-mapping provider for the model
 * type, a second provider for its snapshot type that reuses the same table-mapping class, a
 * database adapter and a database repository. The ten groups give forty registrations in total.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAplicativo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoFrotaAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplementoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoReceitaOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplementoAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoAplicativo;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoFrotaAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoImplementoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoReceitaOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoImplementoAtividade;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;
using System.Collections.Generic;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    /// <summary>
    /// Only a constructor and a private registration list are declared here; building and resolving
    /// the container are handled by the base class.
    /// </summary>
    internal sealed class ModuloAtividadeContainerBuilder
        : ImmutableContainerBuilder
    {
        /// <summary>
        /// GetRegistrations is an iterator method, so calling it here creates no registration yet.
        /// Its body runs only when the base enumerates the returned sequence.
        /// </summary>
        public ModuloAtividadeContainerBuilder()
            : base(GetRegistrations(), true)
        {
        }

        /// <summary>
        /// The list is written out by hand, one group per aggregate. A new aggregate needs all four
        /// of its CreateSingleton entries added here, with its own model, snapshot, mapping,
        /// adapter and repository types.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            //AgregadoAplicativo
            yield return CreateSingleton<ModelTableMappingProvider<Aplicativo, AplicativoTableMapping>>();

            // The snapshot closes ModelTableMappingProvider with the same AplicativoTableMapping
            // as the model. That yields a second, distinct closed generic type, so it is a
            // separate registration and not a duplicate of the one above.
            yield return CreateSingleton<ModelTableMappingProvider<AplicativoSnapshot, AplicativoTableMapping>>();

            // The adapter is registered after both mapping providers of its aggregate, which keeps
            // each group in the model, snapshot, adapter, repository order.
            yield return CreateSingleton<AplicativoDatabaseAdapter>();

            // The repository closes the Aplicativo group. The next entry starts the Atividade
            // group in the same four-step pattern.
            yield return CreateSingleton<DatabaseRepositorioAplicativo>();

            //AgregadoAtividade
            yield return CreateSingleton<ModelTableMappingProvider<Atividade, AtividadeTableMapping>>();

            yield return CreateSingleton<ModelTableMappingProvider<AtividadeSnapshot, AtividadeTableMapping>>();

            yield return CreateSingleton<AtividadeDatabaseAdapter>();

            yield return CreateSingleton<DatabaseRepositorioAtividade>();

            //AgregadoImplemento
            yield return CreateSingleton<ModelTableMappingProvider<Implemento, ImplementoTableMapping>>();

            yield return CreateSingleton<ModelTableMappingProvider<ImplementoSnapshot, ImplementoTableMapping>>();

            yield return CreateSingleton<ImplementoDatabaseAdapter>();

            yield return CreateSingleton<DatabaseRepositorioImplemento>();

            //AgregadoOperacao
            yield return CreateSingleton<ModelTableMappingProvider<Operacao, OperacaoTableMapping>>();

            yield return CreateSingleton<ModelTableMappingProvider<OperacaoSnapshot, OperacaoTableMapping>>();

            yield return CreateSingleton<OperacaoDatabaseAdapter>();

            yield return CreateSingleton<DatabaseRepositorioOperacao>();

            //AgregadoImplementoOperacao
            yield return CreateSingleton<ModelTableMappingProvider<ImplementoOperacao, ImplementoOperacaoTableMapping>>();

            // Aggregates whose names combine two others, such as ImplementoOperacao, use their own
            // mapping class and do not reuse the Implemento or Operacao entries.
            yield return CreateSingleton<ModelTableMappingProvider<ImplementoOperacaoSnapshot, ImplementoOperacaoTableMapping>>();

            yield return CreateSingleton<ImplementoOperacaoDatabaseAdapter>();

            yield return CreateSingleton<DatabaseRepositorioImplementoOperacao>();

            //AgregadoReceitaOperacao
            yield return CreateSingleton<ModelTableMappingProvider<ReceitaOperacao, ReceitaOperacaoTableMapping>>();

            // ReceitaOperacao follows the same pairing: its snapshot provider reuses
            // ReceitaOperacaoTableMapping, as every group in this list does.
            yield return CreateSingleton<ModelTableMappingProvider<ReceitaOperacaoSnapshot, ReceitaOperacaoTableMapping>>();

            yield return CreateSingleton<ReceitaOperacaoDatabaseAdapter>();

            yield return CreateSingleton<DatabaseRepositorioReceitaOperacao>();

            //AgregadoTipoAtividade
            yield return CreateSingleton<ModelTableMappingProvider<TipoAtividade, TipoAtividadeTableMapping>>();

            yield return CreateSingleton<ModelTableMappingProvider<TipoAtividadeSnapshot, TipoAtividadeTableMapping>>();

            yield return CreateSingleton<TipoAtividadeDatabaseAdapter>();

            yield return CreateSingleton<DatabaseRepositorioTipoAtividade>();

            //AgregadoTipoImplemento
            yield return CreateSingleton<ModelTableMappingProvider<TipoImplemento, TipoImplementoTableMapping>>();

            yield return CreateSingleton<ModelTableMappingProvider<TipoImplementoSnapshot, TipoImplementoTableMapping>>();

            yield return CreateSingleton<TipoImplementoDatabaseAdapter>();

            yield return CreateSingleton<DatabaseRepositorioTipoImplemento>();

            //AgregadoTipoImplementoAtividade
            yield return CreateSingleton<ModelTableMappingProvider<TipoImplementoAtividade, TipoImplementoAtividadeTableMapping>>();

            // The snapshot of TipoImplementoAtividade also shares its model's mapping class,
            // TipoImplementoAtividadeTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<TipoImplementoAtividadeSnapshot, TipoImplementoAtividadeTableMapping>>();

            yield return CreateSingleton<TipoImplementoAtividadeDatabaseAdapter>();

            yield return CreateSingleton<DatabaseRepositorioTipoImplementoAtividade>();

            //AgregadoFrotaAtividade
            yield return CreateSingleton<ModelTableMappingProvider<FrotaAtividade, FrotaAtividadeTableMapping>>();

            // FrotaAtividade is the last group. Its model and snapshot providers both use
            // FrotaAtividadeTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<FrotaAtividadeSnapshot, FrotaAtividadeTableMapping>>();

            yield return CreateSingleton<FrotaAtividadeDatabaseAdapter>();

            // This is the fortieth and final entry. When it is yielded the iterator ends, and the
            // base receives no further registrations from this builder.
            yield return CreateSingleton<DatabaseRepositorioFrotaAtividade>();
        }
    }
}
