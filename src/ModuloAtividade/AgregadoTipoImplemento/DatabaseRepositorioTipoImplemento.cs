/*
 * Stores and loads the TipoImplemento aggregate through the shared versioned repository base,
 * which gets every table, exists, insert, find, update and delete factory along with the
 * connection manager. The class itself adds three things: new identities drawn from a per-type
 * Int32 generator, a check for whether a name is already taken, and the read interface's Existe
 * routed to the inherited check.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Modelo;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoImplemento
{
    /// <summary>
    /// Uses the snapshot type for finds, updates and deletes because the snapshot carries the
    /// version that the base class needs for versioned writes.
    /// </summary>
    internal sealed class DatabaseRepositorioTipoImplemento : BancoDadosRepositorioVersionadoComIdentidade<TipoImplemento, TipoImplementoSnapshot, IdentidadeTipoImplemento>, RepositorioTipoImplemento, RepositorioLeituraTipoImplemento
    {
        /// <summary>
        /// Built once in the constructor and reused by every NomeExiste call.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        /// <summary>
        /// The name-exists factory is the only argument that is not forwarded to the base
        /// constructor.
        /// </summary>
        public DatabaseRepositorioTipoImplemento(
            Int32IdentityGenerator<ByTypeIdentityScope<TipoImplemento>> identityGenerator,
            CreateTableFactory<TipoImplemento> createTableFactory,
            ExistsFactory<TipoImplemento, IdentidadeTipoImplemento> existsFactory,
            NameExistsFactory<TipoImplemento> nameExistsFactory,
            InsertOneEntityFactory<TipoImplemento> insertOneFactory,
            FindOneEntityFactory<TipoImplementoSnapshot, IdentidadeTipoImplemento> findOneFactory,
            UpdateOneEntityFactory<TipoImplementoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<TipoImplementoSnapshot, IdentidadeTipoImplemento> deleteOneFactory,
            ConnectionManager connectionManager)
        : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        {
            nameExistsQuery = nameExistsFactory.Create();
        }

        /// <summary>
        /// Asks the generator, which is scoped to TipoImplemento, for its next Int32 and wraps that
        /// number as the identity.
        /// </summary>
        public async Task<IdentidadeTipoImplemento> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            return new IdentidadeTipoImplemento(await IdentityGenerator.NextId(cancellationToken).NoSync());
        }

        /// <summary>
        /// Sends only the raw string inside NomeEntidade to the query.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// An explicit implementation, so only callers that hold the read interface reach this
        /// path. It simply runs the inherited Existe.
        /// </summary>
        Task<bool> RepositorioLeituraTipoImplemento.Existe(IdentidadeTipoImplemento identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
