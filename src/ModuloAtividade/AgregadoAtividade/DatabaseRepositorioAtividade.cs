/*
 * Stores and queries activities in the database by adding two features to a versioned base
 * repository. New identities come from an integer generator scoped to the Atividade type, and a
 * name lookup reports whether a name is already taken. All other statements are built by the
 * factories passed to the base constructor. The same instance also serves the read-only interface.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoAtividade
{
    internal sealed class DatabaseRepositorioAtividade :
        BancoDadosRepositorioVersionadoComIdentidade<Atividade, AtividadeSnapshot, IdentidadeAtividade>,
        RepositorioAtividade,
        RepositorioLeituraAtividade
    {
        /// <summary>
        /// Built once from its factory and reused for every NomeExiste call; it takes the name text
        /// and yields whether that name exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioAtividade(
            Int32IdentityGenerator<ByTypeIdentityScope<Atividade>> identityGenerator,
            CreateTableFactory<Atividade> createTableFactory,
            ExistsFactory<Atividade, IdentidadeAtividade> existsFactory,
            NameExistsFactory<Atividade> nameExistsFactory,
            InsertOneEntityFactory<Atividade> insertOneFactory,
            FindOneEntityFactory<AtividadeSnapshot, IdentidadeAtividade> findOneFactory,
            UpdateOneEntityFactory<AtividadeSnapshot> updateOneFactory,
            DeleteOneEntityFactory<AtividadeSnapshot, IdentidadeAtividade> deleteOneFactory,
            ConnectionManager connectionManager) :
            base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory,
                 updateOneFactory, deleteOneFactory, connectionManager)
        {
            nameExistsQuery = nameExistsFactory.Create();
        }

        /// <summary>
        /// Awaits the next integer from the generator held by the base class and wraps it as an
        /// activity identity.
        /// </summary>
        public async Task<IdentidadeAtividade> CriarNovaIdentidade(CancellationToken cancellationToken = default)
            => new IdentidadeAtividade(await IdentityGenerator.NextId(cancellationToken).NoSync());

        /// <summary>
        /// Passes the raw name text, not the wrapper, as the query argument.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
            => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Explicit implementation that forwards to the accessible Existe with the same arguments,
        /// so the read-only interface shares one existence check with the writable repository.
        /// </summary>
        Task<bool> RepositorioLeituraAtividade.Existe(IdentidadeAtividade identidade, CancellationToken cancellationToken)
            => Existe(identidade, cancellationToken);
    }
}
