/*
 * Builds the dependency-injection registrations for the persistence side of the
 * operation-configuration module. The constructor passes the base ImmutableContainerBuilder a
 * lazily produced sequence of singleton registrations, along with the flag true. Nine aggregates
 * are covered, and each one contributes the same four entries in the same order. Those entries are
 * a table-mapping provider for the model type, a second provider for its snapshot type bound to
 * the same table mapping, a database adapter and a database repository.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoControlador;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoControlador;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorControlador;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoControlador;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSecaoControlador;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorControlador;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    /// <summary>
    /// Because the class is sealed and internal, the registration set can only be changed by
    /// editing GetRegistrations. It cannot be subclassed, and it cannot be built from outside this
    /// assembly.
    /// </summary>
    internal sealed class ModuloConfiguracaoOperacaoContainerBuilder : ImmutableContainerBuilder
    {
        #region Constructors

        /// <summary>
        /// GetRegistrations is called here, but it is an iterator, so none of its CreateSingleton
        /// calls run until the base class enumerates the sequence it returns.
        /// </summary>
        public ModuloConfiguracaoOperacaoContainerBuilder() : base(GetRegistrations(), true) { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Yields 36 registrations, which is nine aggregates times four entries each. A new
        /// aggregate needs its own group of four in the same pattern: model mapping provider,
        /// snapshot mapping provider, adapter, then repository. If any line of a group is left out,
        /// that service is simply absent from this container's registrations.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            // The model type and its snapshot type are both bound to
            // ConfiguracaoOperacaoTableMapping, so each gets its own provider registration while
            // sharing one mapping type. Every group below repeats this pairing.
            yield return CreateSingleton<ModelTableMappingProvider<ConfiguracaoOperacao, ConfiguracaoOperacaoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<ConfiguracaoOperacaoSnapshot, ConfiguracaoOperacaoTableMapping>>(null);
            // The adapter and repository follow the two mapping providers, closing the first group
            // of four.
            yield return CreateSingleton<ConfiguracaoOperacaoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioConfiguracaoOperacao>(null);
            // Second group, for ProdutoAplicacao, with its model and snapshot both mapped through
            // ProdutoAplicacaoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<ProdutoAplicacao, ProdutoAplicacaoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<ProdutoAplicacaoSnapshot, ProdutoAplicacaoTableMapping>>(null);
            yield return CreateSingleton<ProdutoAplicacaoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioProdutoAplicacao>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SecaoProdutoAplicacao, SecaoProdutoAplicacaoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SecaoProdutoAplicacaoSnapshot, SecaoProdutoAplicacaoTableMapping>>(null);
            yield return CreateSingleton<SecaoProdutoAplicacaoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioSecaoProdutoAplicacao>(null);
            // Controlador group; it uses the same four-entry shape as the groups above.
            yield return CreateSingleton<ModelTableMappingProvider<Controlador, ControladorTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<ControladorSnapshot, ControladorTableMapping>>(null);
            yield return CreateSingleton<ControladorDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioControlador>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SecaoControlador, SecaoControladorTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SecaoControladorSnapshot, SecaoControladorTableMapping>>(null);
            yield return CreateSingleton<SecaoControladorDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioSecaoControlador>(null);
            // The four sensor aggregates start here. Each one gets its own mapping providers,
            // adapter and repository, registered separately from the aggregate it is named after.
            yield return CreateSingleton<ModelTableMappingProvider<SensorConfiguracaoOperacao, SensorConfiguracaoOperacaoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SensorConfiguracaoOperacaoSnapshot, SensorConfiguracaoOperacaoTableMapping>>(null);
            yield return CreateSingleton<SensorConfiguracaoOperacaoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioSensorConfiguracaoOperacao>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SensorProdutoAplicacao, SensorProdutoAplicacaoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SensorProdutoAplicacaoSnapshot, SensorProdutoAplicacaoTableMapping>>(null);
            yield return CreateSingleton<SensorProdutoAplicacaoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioSensorProdutoAplicacao>(null);
            // The SensorSecaoProdutoAplicacao snapshot is also paired with its model's table
            // mapping, following the same rule as every other group.
            yield return CreateSingleton<ModelTableMappingProvider<SensorSecaoProdutoAplicacao, SensorSecaoProdutoAplicacaoTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SensorSecaoProdutoAplicacaoSnapshot, SensorSecaoProdutoAplicacaoTableMapping>>(null);
            yield return CreateSingleton<SensorSecaoProdutoAplicacaoDatabaseAdapter>(null);
            yield return CreateSingleton<DatabaseRepositorioSensorSecaoProdutoAplicacao>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SensorControlador, SensorControladorTableMapping>>(null);
            yield return CreateSingleton<ModelTableMappingProvider<SensorControladorSnapshot, SensorControladorTableMapping>>(null);
            yield return CreateSingleton<SensorControladorDatabaseAdapter>(null);
            // Final entry of the 36; when the iterator returns after this line, the base class has
            // received every registration this builder supplies.
            yield return CreateSingleton<DatabaseRepositorioSensorControlador>(null);
        }

        #endregion Methods
    }
}
