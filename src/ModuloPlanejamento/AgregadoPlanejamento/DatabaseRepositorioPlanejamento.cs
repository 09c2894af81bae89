/*
 * Stores and reads Planejamento aggregates in a database by building on a versioned,
 * identity-keyed base repository, which receives the generic create-table, exists, insert, find,
 * update and delete factories plus the connection manager. Beyond those base operations the class
 * adds three things: identities drawn from an Int32 generator scoped to the Planejamento type, a
 * name lookup through a query it builds itself, and the base existence check exposed on the read
 * interface.
 */
using System.Threading;
using System.Threading.Tasks;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoPlanejamento
{
    /// <summary>
    /// Repositório de planejamentos baseado em banco de dados.
    /// </summary>
    internal sealed class DatabaseRepositorioPlanejamento
        : BancoDadosRepositorioVersionadoComIdentidade<Planejamento, PlanejamentoSnapshot,
                                                       IdentidadePlanejamento>,
          RepositorioPlanejamento,
          RepositorioLeituraPlanejamento
    {
        /// <summary>
        /// Created once in the constructor and reused by every NomeExiste call; it maps a name
        /// string to whether a match exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        /// <summary>
        /// All factories but nameExistsFactory go to the base constructor, so the name query is the
        /// only one this class owns.
        /// </summary>
        public DatabaseRepositorioPlanejamento(Int32IdentityGenerator<ByTypeIdentityScope<Planejamento>> identityGenerator,
                                               CreateTableFactory<Planejamento> createTableFactory,
                                               ExistsFactory<Planejamento, IdentidadePlanejamento> existsFactory,
                                               NameExistsFactory<Planejamento> nameExistsFactory,
                                               InsertOneEntityFactory<Planejamento> insertOneFactory,
                                               FindOneEntityFactory<PlanejamentoSnapshot, IdentidadePlanejamento> findOneFactory,
                                               UpdateOneEntityFactory<PlanejamentoSnapshot> updateOneFactory,
                                               DeleteOneEntityFactory<PlanejamentoSnapshot, IdentidadePlanejamento> deleteOneFactory,
                                               ConnectionManager connectionManager)
            : base(identityGenerator, createTableFactory, existsFactory,
                   insertOneFactory, findOneFactory, updateOneFactory,
                   deleteOneFactory, connectionManager)
        {
            this.nameExistsQuery = nameExistsFactory.Create();
        }

        // INTERFACE 'RepositorioPlanejamento'.

        public async Task<IdentidadePlanejamento> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            // The generator comes from the base; the number it returns is only wrapped, so nothing
            // here checks it against stored rows.
            var identity = await IdentityGenerator.NextId(cancellationToken).NoSync();

            return new IdentidadePlanejamento(identity);
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            // Only the name's Valor string reaches the query, so any matching rule lives in that
            // query and not here.
            return this.nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        // INTERFACE 'RepositorioLeituraPlanejamento'.

        Task<bool> RepositorioLeituraPlanejamento.Existe(IdentidadePlanejamento identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
