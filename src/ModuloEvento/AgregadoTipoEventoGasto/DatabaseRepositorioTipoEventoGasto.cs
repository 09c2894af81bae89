/*
 * Stores expense event types in the database through a versioned base repository, which takes
 * identity generation, table creation, existence checks and single-row insert, find, update and
 * delete from injected factories. This class adds three things on top of it. It issues new
 * identities from an Int32 generator scoped to the TipoEventoGasto type. It builds a
 * name-existence query once and reuses it. It routes the read-only interface's existence check to
 * the base implementation.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoGasto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoGasto
{
    internal sealed class DatabaseRepositorioTipoEventoGasto
        : BancoDadosRepositorioVersionadoComIdentidade<TipoEventoGasto, TipoEventoGastoSnapshot, IdentidadeTipoEventoGasto>,
            RepositorioTipoEventoGasto,
            RepositorioLeituraTipoEventoGasto
    {
        /// <summary>
        /// Created once in the constructor from the injected factory and reused by every NomeExiste
        /// call. It takes the raw name string and returns whether that name is present.
        /// </summary>
        readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioTipoEventoGasto(
            Int32IdentityGenerator<ByTypeIdentityScope<TipoEventoGasto>> identityGenerator,
            CreateTableFactory<TipoEventoGasto> createTableFactory,
            ExistsFactory<TipoEventoGasto, IdentidadeTipoEventoGasto> existsFactory,
            NameExistsFactory<TipoEventoGasto> nameExistsFactory,
            InsertOneEntityFactory<TipoEventoGasto> insertOneFactory,
            FindOneEntityFactory<TipoEventoGastoSnapshot, IdentidadeTipoEventoGasto> findOneFactory,
            UpdateOneEntityFactory<TipoEventoGastoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<TipoEventoGastoSnapshot, IdentidadeTipoEventoGasto> deleteOneFactory,
            ConnectionManager connectionManager
        ) : base(
            identityGenerator,
            createTableFactory,
            existsFactory,
            insertOneFactory,
            findOneFactory,
            updateOneFactory,
            deleteOneFactory,
            connectionManager
        ) { nameExistsQuery = nameExistsFactory.Create(); }

        /// <summary>
        /// Awaits the next Int32 from the generator scoped to TipoEventoGasto and wraps that number
        /// as the new identity.
        /// </summary>
        public async Task<IdentidadeTipoEventoGasto> CriarNovaIdentidade(
            CancellationToken cancellationToken = default)
        {
            var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new(value);
        }

        /// <summary>
        /// Hands the shared query the name's underlying string, not the NomeEntidade wrapper, and
        /// returns its result unchanged.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) => nameExistsQuery.Execute(nome.Valor, cancellationToken);
        /// <summary>
        /// Explicit implementation, so this overload is reachable only through
        /// RepositorioLeituraTipoEventoGasto; it forwards straight to the base class's Existe.
        /// </summary>
        Task<bool> RepositorioLeituraTipoEventoGasto.Existe(IdentidadeTipoEventoGasto identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
