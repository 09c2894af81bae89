/*
 * Stores sensor events in the database by extending the shared versioned repository base with two
 * extra operations: minting new identities and checking whether a name is already used. The
 * constructor passes the base everything it needs: the identity generator, the table, existence
 * and single-row CRUD factories, and the connection manager. It builds the name-exists query
 * itself, once, so every NomeExiste call reuses that same query object.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoSensor;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoSensor
{
    internal sealed class DatabaseRepositorioEventoSensor :
        BancoDadosRepositorioVersionadoComIdentidade<
            EventoSensor,
            EventoSensorSnapshot,
            IdentidadeEventoSensor>,
        RepositorioEventoSensor
    {
        /// <summary>
        /// Built once in the constructor from the name-exists factory. It takes the raw name string
        /// and returns whether the query found a match.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioEventoSensor(
            Int32IdentityGenerator<ByTypeIdentityScope<EventoSensor>> identityGenerator,
            CreateTableFactory<EventoSensor> createTableFactory,
            ExistsFactory<EventoSensor, IdentidadeEventoSensor> existsFactory,
            NameExistsFactory<EventoSensor> nameExistsFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<EventoSensor> insertOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<EventoSensorSnapshot, IdentidadeEventoSensor> findOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<EventoSensorSnapshot> updateOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<EventoSensorSnapshot, IdentidadeEventoSensor> deleteOneFactory,
            ConnectionManager connectionManager):
            base(
                identityGenerator,
                createTableFactory,
                existsFactory,
                insertOneFactory,
                findOneFactory,
                updateOneFactory,
                deleteOneFactory,
                connectionManager)
        {
            nameExistsQuery = nameExistsFactory.Create();
        }
        
        public async Task<IdentidadeEventoSensor> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            // Takes the next integer from the inherited generator and wraps it. For example, a
            // returned 42 becomes IdentidadeEventoSensor(42). No row is written here.
            var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeEventoSensor(value);
        }

        /// <summary>
        /// Only the unwrapped string reaches the query, so any case or whitespace rules for
        /// matching names are whatever that query applies.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) =>
            nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Explicit implementation of the read interface's Existe that forwards straight to the
        /// base class. Callers holding that interface get the same existence check as the base.
        /// </summary>
        Task<bool> RepositorioLeituraEventoSensor.
            Existe(IdentidadeEventoSensor identidade, CancellationToken cancellationToken) =>
                base.Existe(identidade, cancellationToken);
    }
}
