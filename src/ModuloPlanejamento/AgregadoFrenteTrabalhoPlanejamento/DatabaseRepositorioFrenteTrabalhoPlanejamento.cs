/*
 * Persists the FrenteTrabalhoPlanejamento aggregate, whose identity pairs a work-front id with a
 * planning id, by deriving from the generic versioned repository and supplying factories typed for
 * the entity, its snapshot and that composite identity. Table creation, existence checks and
 * inserts use the plain entity. Find, update and delete use FrenteTrabalhoPlanejamentoSnapshot,
 * which adds the EntityVersion read from the version column. The same instance also satisfies the
 * read-side repository interface.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento
{
    using System.Threading;
    using System.Threading.Tasks;
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
    using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Domain.Infrastructure.IdentityGeneration;
    using Solribex.Dominio.Infraestrutura.BancoDados;
    using Solribex.Infrastructure.Database.DataAccess;
    using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Infrastructure.IdentityGeneration;

    internal sealed class DatabaseRepositorioFrenteTrabalhoPlanejamento
        : BancoDadosRepositorioVersionadoComIdentidade<
                FrenteTrabalhoPlanejamento,
                FrenteTrabalhoPlanejamentoSnapshot,
                IdentidadeFrenteTrabalhoPlanejamento>,
            RepositorioFrenteTrabalhoPlanejamento,
            RepositorioLeituraFrenteTrabalhoPlanejamento
    {
        /// <summary>
        /// The eight dependencies pass straight to the base constructor in its declared order;
        /// nothing is stored here.
        /// </summary>
        public DatabaseRepositorioFrenteTrabalhoPlanejamento(
            Int32IdentityGenerator<ByTypeIdentityScope<FrenteTrabalhoPlanejamento>> identityGenerator,
            CreateTableFactory<FrenteTrabalhoPlanejamento> createTableFactory,
            ExistsFactory<FrenteTrabalhoPlanejamento, IdentidadeFrenteTrabalhoPlanejamento> existsFactory,
            InsertOneEntityFactory<FrenteTrabalhoPlanejamento> insertOneFactory,
            FindOneEntityFactory<FrenteTrabalhoPlanejamentoSnapshot, IdentidadeFrenteTrabalhoPlanejamento> findOneFactory,
            UpdateOneEntityFactory<FrenteTrabalhoPlanejamentoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<FrenteTrabalhoPlanejamentoSnapshot, IdentidadeFrenteTrabalhoPlanejamento> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(
                identityGenerator,
                createTableFactory,
                existsFactory,
                insertOneFactory,
                findOneFactory,
                updateOneFactory,
                deleteOneFactory,
                connectionManager)
        {
        }

        /// <summary>
        /// Explicit interface members are not visible through this, so the call resolves to the
        /// inherited Existe and does not recurse; the read interface and the writable repository
        /// share one existence check.
        /// </summary>
        Task<bool> RepositorioLeituraFrenteTrabalhoPlanejamento.Existe(
            IdentidadeFrenteTrabalhoPlanejamento identidade,
            CancellationToken cancellationToken)
            => this.Existe(identidade, cancellationToken);
    }
}
