// Stand-in for the maker's framework: written from its callers in src/, not the original.
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Aplicacao;
using Solribex.Dominio.Aplicacao.Versionamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Validation;

namespace Solribex.Dominio.Aplicacao.Versionamento
{
    /// <summary>A repository whose storage structure a host creates before use.</summary>
    public interface RepositorioInicializavel
    {
        Task CriarEstrutura(CancellationToken cancellationToken = default);
    }
}

namespace Solribex.Dominio.Aplicacao
{
    public static class MensagensRepositorio
    {
        public const string EntidadeNaoRestaurada = "Only an entity restored from the repository can be saved or removed.";
    }
}

namespace Solribex.Dominio.Infraestrutura.BancoDados
{
    /// <summary>Creates the table of an entity and answers whether an identity is stored.</summary>
    public abstract class BancoDadosRepositorio<TEntity, TIdentity> : RepositorioInicializavel
    {
        private readonly RepositoryCommand<Void> createTableCommand;
        private readonly RepositoryQuery<TIdentity, bool> existsQuery;

        protected BancoDadosRepositorio(CreateTableFactory<TEntity> createTableFactory, ExistsFactory<TEntity, TIdentity> existsFactory)
        {
            createTableCommand = createTableFactory.Create();
            existsQuery = existsFactory.Create();
        }

        public virtual Task Initialize(CancellationToken cancellationToken = default) => createTableCommand.Execute(cancellationToken);

        Task RepositorioInicializavel.CriarEstrutura(CancellationToken cancellationToken) => Initialize(cancellationToken);

        public Task<bool> Existe(TIdentity identidade, CancellationToken cancellationToken = default) => existsQuery.Execute(identidade, cancellationToken);
    }

    /// <summary>Adds, restores, saves and removes entities; saves and removes check the version read with the snapshot.</summary>
    public abstract class BancoDadosRepositorioVersionado<TEntity, TSnapshot, TIdentity> : BancoDadosRepositorio<TEntity, TIdentity>
        where TSnapshot : class, TEntity, OptimisticallyLocked
    {
        protected BancoDadosRepositorioVersionado(CreateTableFactory<TEntity> createTableFactory, ExistsFactory<TEntity, TIdentity> existsFactory,
            InsertOneEntityFactory<TEntity> insertOneFactory, FindOneEntityFactory<TSnapshot, TIdentity> findOneFactory,
            UpdateOneEntityFactory<TSnapshot> updateOneFactory, DeleteOneEntityFactory<TSnapshot, TIdentity> deleteOneFactory, ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            InsertCommand = insertOneFactory.Create();
            FindOneQuery = findOneFactory.Create();
            UpdateCommand = updateOneFactory.Create();
            DeleteCommand = deleteOneFactory.Create();
            ConnectionManager = connectionManager;
        }

        protected RepositoryCommand<TEntity> InsertCommand { get; }

        protected RepositoryQuery<TIdentity, TSnapshot> FindOneQuery { get; }

        protected RepositoryCommand<TSnapshot> UpdateCommand { get; }

        protected RepositoryCommand<TSnapshot> DeleteCommand { get; }

        protected ConnectionManager ConnectionManager { get; }

        public virtual Task Adicionar(TEntity entidade, WorkContext context = null) => InsertCommand.Execute((TEntity)Requires.NotNull((object)entidade, nameof(entidade)), context);

        public virtual async Task<TEntity> Restaurar(TIdentity identidade, CancellationToken cancellationToken = default) =>
            await FindOneQuery.Execute(identidade, cancellationToken).NoSync();

        public virtual Task Salvar(TEntity entidade, WorkContext context = null) => UpdateCommand.Execute(AsSnapshot(entidade), context);

        public virtual Task Remover(TEntity entidade, WorkContext context = null) => DeleteCommand.Execute(AsSnapshot(entidade), context);

        private static TSnapshot AsSnapshot(TEntity entidade)
        {
            var snapshot = Requires.NotNull((object)entidade, nameof(entidade)) as TSnapshot;
            Verify.Operation(snapshot != null, MensagensRepositorio.EntidadeNaoRestaurada);
            return snapshot;
        }
    }

    /// <summary>The versioned repository of an entity whose identities come from a per-type generator.</summary>
    public abstract class BancoDadosRepositorioVersionadoComIdentidade<TEntity, TSnapshot, TIdentity> : BancoDadosRepositorioVersionado<TEntity, TSnapshot, TIdentity>
        where TSnapshot : class, TEntity, OptimisticallyLocked
    {
        protected BancoDadosRepositorioVersionadoComIdentidade(Int32IdentityGenerator<ByTypeIdentityScope<TEntity>> identityGenerator,
            CreateTableFactory<TEntity> createTableFactory, ExistsFactory<TEntity, TIdentity> existsFactory,
            InsertOneEntityFactory<TEntity> insertOneFactory, FindOneEntityFactory<TSnapshot, TIdentity> findOneFactory,
            UpdateOneEntityFactory<TSnapshot> updateOneFactory, DeleteOneEntityFactory<TSnapshot, TIdentity> deleteOneFactory, ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager) =>
            IdentityGenerator = identityGenerator;

        protected Int32IdentityGenerator<ByTypeIdentityScope<TEntity>> IdentityGenerator { get; }
    }
}
