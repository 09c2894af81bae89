/*
 * Stores and loads the FrenteTrabalhoOrdemServico aggregate in the database by deriving from a
 * generic versioned repository keyed by identity and supplying the per-operation factories for
 * this entity. Table creation, existence checks and inserts are typed on the entity itself. Find,
 * update and delete are typed on FrenteTrabalhoOrdemServicoSnapshot. The same instance also serves
 * as the read-side repository, whose existence check is routed to the inherited one.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico
{
    using System.Threading;
    using System.Threading.Tasks;
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
    using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Domain.Infrastructure.IdentityGeneration;
    using Solribex.Dominio.Infraestrutura.BancoDados;
    using Solribex.Infrastructure.Database.DataAccess;
    using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Infrastructure.IdentityGeneration;

    internal sealed class DatabaseRepositorioFrenteTrabalhoOrdemServico
        : BancoDadosRepositorioVersionadoComIdentidade<
                FrenteTrabalhoOrdemServico,
                FrenteTrabalhoOrdemServicoSnapshot,
                IdentidadeFrenteTrabalhoOrdemServico>,
            RepositorioFrenteTrabalhoOrdemServico,
            RepositorioLeituraFrenteTrabalhoOrdemServico
    {
        /// <summary>
        /// Every dependency is handed to the base constructor unchanged and in the same order; this
        /// class adds no state of its own.
        /// </summary>
        public DatabaseRepositorioFrenteTrabalhoOrdemServico(
            Int32IdentityGenerator<ByTypeIdentityScope<FrenteTrabalhoOrdemServico>> identityGenerator,
            CreateTableFactory<FrenteTrabalhoOrdemServico> createTableFactory,
            ExistsFactory<FrenteTrabalhoOrdemServico, IdentidadeFrenteTrabalhoOrdemServico> existsFactory,
            InsertOneEntityFactory<FrenteTrabalhoOrdemServico> insertOneFactory,
            FindOneEntityFactory<FrenteTrabalhoOrdemServicoSnapshot, IdentidadeFrenteTrabalhoOrdemServico> findOneFactory,
            UpdateOneEntityFactory<FrenteTrabalhoOrdemServicoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<FrenteTrabalhoOrdemServicoSnapshot, IdentidadeFrenteTrabalhoOrdemServico> deleteOneFactory,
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
        /// An explicit interface implementation cannot be reached through this, so this.Existe
        /// binds to an Existe member of the class hierarchy rather than calling itself; it only
        /// exposes that check through the read-side interface.
        /// </summary>
        Task<bool> RepositorioLeituraFrenteTrabalhoOrdemServico.Existe(
            IdentidadeFrenteTrabalhoOrdemServico identidade,
            CancellationToken cancellationToken)
            => this.Existe(identidade, cancellationToken);
    }
}
