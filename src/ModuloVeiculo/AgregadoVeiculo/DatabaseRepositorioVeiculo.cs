/*
 * Persists vehicles through a versioned, identity-keyed database repository base and adds two
 * vehicle-specific operations. One issues a new vehicle identity from an Int32 generator scoped to
 * the Veiculo type. The other checks a name through a query built once at construction. The
 * read-side existence check is routed to the inherited implementation.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.AgregadoVeiculo
{
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoVeiculo;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
    using Solribex.Dominio.Infraestrutura.BancoDados;
    using Solribex.Dominio.Modelo;
    using Solribex.Domain.Infrastructure.IdentityGeneration;
    using Solribex.Infrastructure.Database.DataAccess;
    using Solribex.Infrastructure.Database.RepositoryServicing;
    using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQuerying;
    using Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQuerying.SelectQuerying.SelectConditioning;
    using Solribex.Infrastructure.IdentityGeneration;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Serves both the write and the read repository interfaces from one instance, so both use the
    /// same connection manager and factories handed to the base.
    /// </summary>
    internal sealed class DatabaseRepositorioVeiculo : BancoDadosRepositorioVersionadoComIdentidade<
        Veiculo,
        VeiculoSnapshot,
        IdentidadeVeiculo>,
        RepositorioVeiculo,
        RepositorioLeituraVeiculo
    {
        /// <summary>
        /// Built once in the constructor and reused by every NomeExiste call; it takes the raw name
        /// string and yields the query's boolean result.
        /// </summary>
        private readonly Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioVeiculo(
            Int32IdentityGenerator<ByTypeIdentityScope<Veiculo>> identityGenerator,
            CreateTableFactory<Veiculo> createTableFactory,
            ExistsFactory<Veiculo, IdentidadeVeiculo> existsFactory,
            NameExistsFactory<Veiculo> nameExistsFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<Veiculo> insertOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<VeiculoSnapshot, IdentidadeVeiculo> findOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<VeiculoSnapshot> updateOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<VeiculoSnapshot, IdentidadeVeiculo> deleteOneFactory,
            ConnectionManager connectionManager
        ) : base(
            identityGenerator,
            createTableFactory,
            existsFactory,
            insertOneFactory,
            findOneFactory,
            updateOneFactory,
            deleteOneFactory,
            connectionManager)
        {
            // Only the name-existence factory is consumed here instead of being forwarded to the
            // base, which is why this class keeps its own field for the resulting query.
            this.nameExistsQuery = nameExistsFactory.Create();
        }

        /// <summary>
        /// Awaits the next Int32 from the generator and wraps it, so a generator returning 42
        /// produces IdentidadeVeiculo(42); the cancellation token goes straight through to the
        /// generator.
        /// </summary>
        public async Task<IdentidadeVeiculo> CriarNovaIdentidade(
            CancellationToken cancellationToken = default) =>
            new IdentidadeVeiculo(
                await this.IdentityGenerator.NextId(cancellationToken).NoSync());

        /// <summary>
        /// Unwraps the value object to its Valor string before querying, so a null nome throws
        /// before any query runs.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) =>
            this.nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// The explicit implementation makes calls made through RepositorioLeituraVeiculo land on
        /// the inherited base.Existe instead of needing a separate check.
        /// </summary>
        Task<bool> RepositorioLeituraVeiculo.Existe(IdentidadeVeiculo identidade, CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);
    }
}
