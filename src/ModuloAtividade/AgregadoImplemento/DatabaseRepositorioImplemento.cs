/*
 * Stores and loads Implemento aggregates in the database. The versioned base class is given the
 * table, existence, insert, find, update and delete factories and the connection manager, and it
 * carries out those operations. This class adds creation of new identities and a name lookup. Rows
 * come back as ImplementoSnapshot, which carries the stored version used for optimistic locking.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Modelo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoImplemento;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoImplemento
{
    internal sealed class DatabaseRepositorioImplemento :
        BancoDadosRepositorioVersionadoComIdentidade<Implemento, ImplementoSnapshot, IdentidadeImplemento>,
        RepositorioImplemento,
        RepositorioLeituraImplemento
    {
        /// <summary>
        /// Built once in the constructor and reused by every NomeExiste call; it takes the raw name
        /// string and yields whether that name already exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioImplemento(
            Int32IdentityGenerator<ByTypeIdentityScope<Implemento>> identityGenerator,
            CreateTableFactory<Implemento> createTableFactory,
            ExistsFactory<Implemento, IdentidadeImplemento> existsFactory,
            NameExistsFactory<Implemento> nameExistsFactory,
            InsertOneEntityFactory<Implemento> insertOneFactory,
            FindOneEntityFactory<ImplementoSnapshot, IdentidadeImplemento> findOneFactory,
            UpdateOneEntityFactory<ImplementoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ImplementoSnapshot, IdentidadeImplemento> deleteOneFactory,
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
            this.nameExistsQuery = nameExistsFactory.Create();
        }

        /// <summary>
        /// Takes the next integer from the generator scoped to the Implemento type and wraps it in
        /// an IdentidadeImplemento.
        /// </summary>
        public async Task<IdentidadeImplemento> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeImplemento(value);
        }

        /// <summary>
        /// Only the string inside NomeEntidade reaches the query, so the lookup sees the bare name
        /// text.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) =>
            nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Explicit implementation for the read interface that just forwards to the base class's
        /// Existe, so RepositorioLeituraImplemento callers reuse the same existence query.
        /// </summary>
        Task<bool> RepositorioLeituraImplemento.Existe(IdentidadeImplemento identidade, CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);
    }
}
