/*
 * Provides database storage for sensor-controller records on top of a versioned base repository,
 * which receives the create-table, exists, insert, find, update and delete factories together with
 * the connection manager. The constructor additionally turns a name-exists factory into a single
 * query object, which NomeExiste then runs against a name's raw value. The explicit read-interface
 * Existe forwards to the Existe inherited from the base, so callers that hold either interface get
 * the same answer.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorControlador;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorControlador
{
    internal sealed class DatabaseRepositorioSensorControlador
        : BancoDadosRepositorioVersionado<SensorControlador,
            SensorControladorSnapshot,
            IdentidadeSensorControlador>,
            RepositorioSensorControlador,
            RepositorioLeituraSensorControlador
    {
        /// <summary>
        /// Query built once from the name-exists factory; it takes the name string and yields
        /// whether the query found a match.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioSensorControlador(
            CreateTableFactory<SensorControlador> createTableFactory,
            ExistsFactory<SensorControlador, IdentidadeSensorControlador> existsFactory,
            NameExistsFactory<SensorControlador> nameExistsFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<SensorControlador>
                insertOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories
                .FindOneEntityFactory<SensorControladorSnapshot,
                    IdentidadeSensorControlador> findOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<SensorControladorSnapshot>
                updateOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories
                .DeleteOneEntityFactory<SensorControladorSnapshot, IdentidadeSensorControlador>
                deleteOneFactory, ConnectionManager connectionManager
        ) : base(
            createTableFactory, existsFactory, insertOneFactory,
            findOneFactory, updateOneFactory, deleteOneFactory,
            connectionManager
        )
        {
            // Built here rather than per call, so every NomeExiste call reuses this one query
            // object for the repository's lifetime.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public Task<bool> NomeExiste(
            NomeEntidade nome, CancellationToken cancellationToken = default
        )
        {
            // Only the wrapped Valor string reaches the query, so the NomeEntidade wrapper itself
            // plays no part in the lookup.
            return nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        /// <summary>
        /// Explicit implementation that satisfies the read interface; its body calls the class's
        /// own inherited Existe, not this method, so it does not recurse.
        /// </summary>
        Task<bool> RepositorioLeituraSensorControlador.Existe(
            IdentidadeSensorControlador identidade, CancellationToken cancellationToken
        )
        {
            return Existe(identidade, cancellationToken);
        }
    }
}
