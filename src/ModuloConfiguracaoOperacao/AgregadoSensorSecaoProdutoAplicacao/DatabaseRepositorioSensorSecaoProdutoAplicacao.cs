/*
 * Stores the SensorSecaoProdutoAplicacao aggregate, whose key combines a product-application
 * section with a sensor event, on the versioned repository base. The constructor passes six
 * factories and the connection manager to the base and keeps only the name-existence query for
 * itself. NomeExiste sends a name through that query. The read-only interface's Existe forwards to
 * the base implementation, so both repository interfaces are served by one object.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao
{
    internal sealed class DatabaseRepositorioSensorSecaoProdutoAplicacao
        : BancoDadosRepositorioVersionado<
            SensorSecaoProdutoAplicacao,
            SensorSecaoProdutoAplicacaoSnapshot,
            IdentidadeSensorSecaoProdutoAplicacao>,
            RepositorioSensorSecaoProdutoAplicacao,
            RepositorioLeituraSensorSecaoProdutoAplicacao
    {
        /// <summary>
        /// Holds the name-existence query for the lifetime of this repository, so each NomeExiste
        /// call reuses one instance instead of asking the factory again.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioSensorSecaoProdutoAplicacao(
            CreateTableFactory<SensorSecaoProdutoAplicacao> createTableFactory,
            ExistsFactory<SensorSecaoProdutoAplicacao, IdentidadeSensorSecaoProdutoAplicacao> existsFactory,
            NameExistsFactory<SensorSecaoProdutoAplicacao> nameExistsFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<SensorSecaoProdutoAplicacao> insertOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<SensorSecaoProdutoAplicacaoSnapshot, IdentidadeSensorSecaoProdutoAplicacao> findOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<SensorSecaoProdutoAplicacaoSnapshot> updateOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<SensorSecaoProdutoAplicacaoSnapshot, IdentidadeSensorSecaoProdutoAplicacao> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(
                createTableFactory,
                existsFactory,
                insertOneFactory,
                findOneFactory,
                updateOneFactory,
                deleteOneFactory,
                connectionManager)
        {
            // Runs only after the base constructor has taken the other factories;
            // nameExistsFactory is consumed here alone, and Create is called exactly once.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            // Unwraps nome to its string Valor before querying, so the database comparison sees
            // only that string; a null nome fails with NullReferenceException before the query
            // executes.
            return nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        /// <summary>
        /// Explicit interface implementation, invisible on the class itself, that passes identity
        /// and token unchanged to the inherited base.Existe.
        /// </summary>
        Task<bool> RepositorioLeituraSensorSecaoProdutoAplicacao.Existe(IdentidadeSensorSecaoProdutoAplicacao identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
