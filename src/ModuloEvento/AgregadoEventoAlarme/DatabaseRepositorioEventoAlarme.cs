/*
 * Database-backed repository for EventoAlarme aggregates. It passes the generic CRUD factories and
 * the connection manager to its versioned base class, then adds three operations. New identities
 * come from an Int32 generator scoped by the EventoAlarme type and are wrapped in
 * IdentidadeEventoAlarme. Name checks run a query that is built once at construction. The
 * read-only interface's Existe is routed to the base class's Existe. Inserts take the plain
 * EventoAlarme, while find, update and delete work on EventoAlarmeSnapshot, its versioned form.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoAlarme;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoAlarme
{
    internal sealed class DatabaseRepositorioEventoAlarme :
        BancoDadosRepositorioVersionadoComIdentidade<EventoAlarme, EventoAlarmeSnapshot,
            IdentidadeEventoAlarme>,
        RepositorioEventoAlarme, RepositorioLeituraEventoAlarme
    {
        /// <summary>
        /// Created once in the constructor and reused by every NomeExiste call; it takes the bare
        /// name string and returns whether that name is already stored.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioEventoAlarme(Int32IdentityGenerator<ByTypeIdentityScope<EventoAlarme>> identityGenerator,
            CreateTableFactory<EventoAlarme> createTableFactory, ExistsFactory<EventoAlarme, IdentidadeEventoAlarme> existsFactory,
            NameExistsFactory<EventoAlarme> nameExistsFactory, InsertOneEntityFactory<EventoAlarme> insertOneFactory,
            FindOneEntityFactory<EventoAlarmeSnapshot, IdentidadeEventoAlarme> findOneFactory, UpdateOneEntityFactory<EventoAlarmeSnapshot> updateOneFactory,
            DeleteOneEntityFactory<EventoAlarmeSnapshot, IdentidadeEventoAlarme> deleteOneFactory, ConnectionManager connectionManager)
            : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        {
            // nameExistsFactory is the only factory not handed to the base constructor, so its
            // query is built and kept here.
            this.nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeEventoAlarme> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            // The generator yields a plain integer, which is wrapped in the aggregate's identity
            // type before it leaves the repository.
            var value = await this.IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeEventoAlarme(value);
        }

        /// <summary>
        /// Unwraps NomeEntidade to its Valor string before running the query.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) => this.nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// As an explicit interface implementation, this is reachable only through
        /// RepositorioLeituraEventoAlarme, and it delegates to the base class's Existe.
        /// </summary>
        Task<bool> RepositorioLeituraEventoAlarme.Existe(IdentidadeEventoAlarme identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
