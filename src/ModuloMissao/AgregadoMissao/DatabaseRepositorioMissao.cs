/*
 * Stores and loads Missao aggregates through a generic versioned repository base class. The
 * constructor passes the identity generator, the table, exists, insert, find, update and delete
 * factories, and the connection manager to that base. It builds one extra query from a name-exists
 * factory, which answers whether a mission name is already taken. The read-only interface's
 * existence check is routed to the base implementation.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.AgregadoMissao
{
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoMissao;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
    using Solribex.Dominio.Infraestrutura.BancoDados;
    using Solribex.Infrastructure.Database.RepositoryServicing;
    using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Infrastructure.IdentityGeneration;
    using Solribex.Dominio.Modelo;
    using Solribex.Infrastructure.Database.DataAccess;
    using Solribex.Domain.Infrastructure.IdentityGeneration;
    using System.Threading;
    using System.Threading.Tasks;

    internal sealed class DatabaseRepositorioMissao :
        BancoDadosRepositorioVersionadoComIdentidade<Missao, MissaoSnapshot, IdentidadeMissao>,
        RepositorioMissao,
        RepositorioLeituraMissao
    {
        /// <summary>
        /// Query keyed by the plain string of a name and returning whether a row with that name
        /// exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioMissao (
            Int32IdentityGenerator<ByTypeIdentityScope<Missao>> identityGenerator,
            CreateTableFactory<Missao> createTableFactory,
            ExistsFactory<Missao, IdentidadeMissao> existsFactory,
            NameExistsFactory<Missao> nameExistsFactory,
            InsertOneEntityFactory<Missao> insertOneFactory,
            FindOneEntityFactory<MissaoSnapshot, IdentidadeMissao> findOneFactory,
            UpdateOneEntityFactory<MissaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<MissaoSnapshot, IdentidadeMissao> deleteOneFactory,
            ConnectionManager connectionManager) : base(
                identityGenerator,
                createTableFactory,
                existsFactory,
                insertOneFactory,
                findOneFactory,
                updateOneFactory,
                deleteOneFactory,
                connectionManager)
        {
            // Built once here and reused for every NomeExiste call.
            nameExistsQuery = nameExistsFactory.Create();
        }

        /// <summary>
        /// Passes nome.Valor rather than the NomeEntidade wrapper, so the query compares plain
        /// strings.
        /// </summary>
        public Task<bool> NomeExiste (NomeEntidade nome, CancellationToken cancellationToken = default) =>
            nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// As an explicit interface implementation, this is reachable only through a
        /// RepositorioLeituraMissao reference, and it forwards to the base class Existe. Unlike
        /// NomeExiste, the cancellation token here has no default.
        /// </summary>
        Task<bool> RepositorioLeituraMissao.Existe (
            IdentidadeMissao identidade,
            CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
