/*
 * Persists the TipoImplementoAtividade aggregate entirely through the inherited versioned
 * repository. The constructor only forwards its identity generator, its table and exists
 * factories, its insert, find, update and delete factories, and its connection manager to the base
 * class. Unlike the TipoImplemento repository, it defines no name check and no identity-creation
 * method of its own. The only member it adds is the read interface's Existe.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplementoAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoImplementoAtividade
{
    /// <summary>
    /// Finds, updates and deletes work on the snapshot type, which carries the version, while
    /// inserts take the plain aggregate.
    /// </summary>
    internal sealed class DatabaseRepositorioTipoImplementoAtividade : BancoDadosRepositorioVersionadoComIdentidade<TipoImplementoAtividade, TipoImplementoAtividadeSnapshot, IdentidadeTipoImplementoAtividade>, RepositorioTipoImplementoAtividade, RepositorioLeituraTipoImplementoAtividade
    {
        /// <summary>
        /// No extra state is kept here, so the constructor body is empty.
        /// </summary>
        public DatabaseRepositorioTipoImplementoAtividade(
            Int32IdentityGenerator<ByTypeIdentityScope<TipoImplementoAtividade>> identityGenerator,
            CreateTableFactory<TipoImplementoAtividade> createTableFactory,
            ExistsFactory<TipoImplementoAtividade, IdentidadeTipoImplementoAtividade> existsFactory,
            InsertOneEntityFactory<TipoImplementoAtividade> insertOneFactory,
            FindOneEntityFactory<TipoImplementoAtividadeSnapshot, IdentidadeTipoImplementoAtividade> findOneFactory,
            UpdateOneEntityFactory<TipoImplementoAtividadeSnapshot> updateOneFactory,
            DeleteOneEntityFactory<TipoImplementoAtividadeSnapshot, IdentidadeTipoImplementoAtividade> deleteOneFactory,
            ConnectionManager connectionManager)
        : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        { }

        /// <summary>
        /// An explicit implementation, so the read interface's Existe simply delegates to the
        /// inherited check for the same identity.
        /// </summary>
        Task<bool> RepositorioLeituraTipoImplementoAtividade.Existe(IdentidadeTipoImplementoAtividade identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
