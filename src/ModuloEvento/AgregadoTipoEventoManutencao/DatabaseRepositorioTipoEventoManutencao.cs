/*
 * Stores maintenance event types in the database through a versioned base repository, which
 * receives identity generation, table creation, existence checks and single-row insert, find,
 * update and delete from injected factories. On top of that base, this class issues new identities
 * from an Int32 generator scoped to the TipoEventoManutencao type. It also answers name-existence
 * checks with a query built once in the constructor. Finally, it exposes the base existence check
 * through the read-only interface.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoManutencao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoManutencao
{
    internal sealed class DatabaseRepositorioTipoEventoManutencao
        : BancoDadosRepositorioVersionadoComIdentidade<TipoEventoManutencao, TipoEventoManutencaoSnapshot, IdentidadeTipoEventoManutencao>,
            RepositorioTipoEventoManutencao,
            RepositorioLeituraTipoEventoManutencao
    {
        /// <summary>
        /// Built from the injected factory when the repository is constructed and reused for every
        /// NomeExiste call. It takes the name as a plain string and returns whether it is present.
        /// </summary>
        readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioTipoEventoManutencao(
            Int32IdentityGenerator<ByTypeIdentityScope<TipoEventoManutencao>> identityGenerator,
            CreateTableFactory<TipoEventoManutencao> createTableFactory,
            ExistsFactory<TipoEventoManutencao, IdentidadeTipoEventoManutencao> existsFactory,
            NameExistsFactory<TipoEventoManutencao> nameExistsFactory,
            InsertOneEntityFactory<TipoEventoManutencao> insertOneFactory,
            FindOneEntityFactory<TipoEventoManutencaoSnapshot, IdentidadeTipoEventoManutencao> findOneFactory,
            UpdateOneEntityFactory<TipoEventoManutencaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<TipoEventoManutencaoSnapshot, IdentidadeTipoEventoManutencao> deleteOneFactory,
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
        /// Awaits the next Int32 from the generator scoped to TipoEventoManutencao and wraps it in
        /// a new identity value.
        /// </summary>
        public async Task<IdentidadeTipoEventoManutencao> CriarNovaIdentidade(
            CancellationToken cancellationToken = default)
        {
            var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new(value);
        }

        /// <summary>
        /// Unwraps NomeEntidade to its string value before running the shared query, and returns
        /// the query's answer as is.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) => nameExistsQuery.Execute(nome.Valor, cancellationToken);
        /// <summary>
        /// Explicit interface implementation, visible only through
        /// RepositorioLeituraTipoEventoManutencao. It delegates to the base class's Existe, so both
        /// interfaces share one existence check.
        /// </summary>
        Task<bool> RepositorioLeituraTipoEventoManutencao.Existe(IdentidadeTipoEventoManutencao identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
