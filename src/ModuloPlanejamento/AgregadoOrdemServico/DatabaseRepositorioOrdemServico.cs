/*
 * Stores and loads service orders through a generic database repository base that works with
 * versioned snapshots and typed identities. The constructor passes the identity generator, table
 * creation, existence, insert, find, update, delete and connection pieces to the base. It builds
 * two extra queries of its own, for name and short name existence. New identities come from the
 * base generator, and the read-only interface's existence check is routed to the base
 * implementation.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoOrdemServico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Aplicacao;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoOrdemServico
{
    internal sealed class DatabaseRepositorioOrdemServico :
        BancoDadosRepositorioVersionadoComIdentidade<OrdemServico, OrdemServicoSnapshot, IdentidadeOrdemServico>,
        RepositorioOrdemServico,
        RepositorioLeituraOrdemServico
    {
        /// <summary>
        /// Built once in the constructor and reused on every call, so each check only runs the
        /// query rather than rebuilding it; it takes the raw name string.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;
        private readonly RepositoryQuery<string, bool> shortNameExistsQuery;

        public DatabaseRepositorioOrdemServico(
            Int32IdentityGenerator<ByTypeIdentityScope<OrdemServico>> identityGenerator, 
            CreateTableFactory<OrdemServico> createTableFactory, 
            ExistsFactory<OrdemServico, IdentidadeOrdemServico> existsFactory,
            NameExistsFactory<OrdemServico> nameExistsFactory,
            ShortNameExistsFactory<OrdemServico> shortNameExistsFactory,
            InsertOneEntityFactory<OrdemServico> insertOneFactory,
            FindOneEntityFactory<OrdemServicoSnapshot, IdentidadeOrdemServico> findOneFactory,
            UpdateOneEntityFactory<OrdemServicoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<OrdemServicoSnapshot, IdentidadeOrdemServico> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        {
            // Each factory is asked only once per repository instance, so the prepared queries
            // live as long as the repository does.
            nameExistsQuery = nameExistsFactory.Create();
            shortNameExistsQuery = shortNameExistsFactory.Create();
        }

        /// <summary>
        /// Wraps the base generator's next id so callers get a typed service order identity rather
        /// than a raw integer.
        /// </summary>
        public async Task<IdentidadeOrdemServico> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeOrdemServico(value);
        }

        /// <summary>
        /// Only the wrapped string is passed, so the check compares raw text in whatever way the
        /// factory's query does; the name wrapper plays no further part.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
            => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        public Task<bool> NomeCurtoExiste(NomeCurtoEntidade nomeCurto, CancellationToken cancellationToken = default)
            => shortNameExistsQuery.Execute(nomeCurto.Valor, cancellationToken);

        /// <summary>
        /// An explicit interface implementation, so callers holding the read-only interface reach
        /// the base class's existence check; the base call goes to the inherited method rather than
        /// back into this member.
        /// </summary>
        Task<bool> RepositorioLeituraOrdemServico.Existe(IdentidadeOrdemServico identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
