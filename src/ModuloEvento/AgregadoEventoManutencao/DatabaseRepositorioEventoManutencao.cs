/*
 * Stores and loads maintenance events in a database by building on a versioned base repository
 * whose identities are typed. The constructor passes the create-table, exists, insert, find,
 * update and delete query factories to that base and keeps only the name-exists query for itself.
 * New identities come from an Int32 generator scoped by the EventoManutencao type, and name checks
 * send the name's raw string to the query. The read-only interface's Existe is routed to the base
 * implementation.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoManutencao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoManutencao
{
    /// <summary>
    /// One instance serves both the write interface and the read interface, so callers of either
    /// reach the same base-class queries and connection manager.
    /// </summary>
    internal sealed class DatabaseRepositorioEventoManutencao : BancoDadosRepositorioVersionadoComIdentidade<EventoManutencao, EventoManutencaoSnapshot, IdentidadeEventoManutencao>,
        RepositorioEventoManutencao, RepositorioLeituraEventoManutencao
    {
        /// <summary>
        /// Takes a plain string rather than NomeEntidade, so NomeExiste must unwrap the name before
        /// calling it.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioEventoManutencao(
            Int32IdentityGenerator<ByTypeIdentityScope<EventoManutencao>> identityGenerator,
            CreateTableFactory<EventoManutencao> createTableFactory,
            ExistsFactory<EventoManutencao, IdentidadeEventoManutencao> existsFactory,
            NameExistsFactory<EventoManutencao> nameExistsFactory,
            InsertOneEntityFactory<EventoManutencao> insertOneFactory,
            FindOneEntityFactory<EventoManutencaoSnapshot, IdentidadeEventoManutencao> findOneFactory,
            UpdateOneEntityFactory<EventoManutencaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<EventoManutencaoSnapshot, IdentidadeEventoManutencao> deleteOneFactory,
            ConnectionManager connectionManager) : base(
            identityGenerator,
            createTableFactory,
            existsFactory,
            insertOneFactory,
            findOneFactory,
            updateOneFactory,
            deleteOneFactory,
            connectionManager)
        {
            // The name factory is not handed to the base constructor, so this is the only place it
            // is used, and its query is created once for each repository instance.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeEventoManutencao> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            // The generator is scoped by ByTypeIdentityScope<EventoManutencao>; for example, if it
            // yields 7, the caller receives IdentidadeEventoManutencao(7).
            int id = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeEventoManutencao(id);
        }

        /// <summary>
        /// Dereferences nome.Valor, so a null nome throws before any query runs.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// An explicit implementation, so it is reached only through
        /// RepositorioLeituraEventoManutencao; the base qualifier binds to the base class method
        /// rather than back to this member.
        /// </summary>
        Task<bool> RepositorioLeituraEventoManutencao.Existe(IdentidadeEventoManutencao identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
