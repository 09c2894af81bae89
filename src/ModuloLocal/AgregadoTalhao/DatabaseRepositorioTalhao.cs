/*
 * Stores and loads Talhao aggregates in a database, built the same way as the Fazenda repository.
 * Table creation, existence checks and versioned insert, find, update and delete come from the
 * base class, using queries made by the injected factories. This class only allocates identities
 * from an Int32 generator scoped to Talhao and answers name-existence questions. The name query is
 * built once in the constructor and reused.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoTalhao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoTalhao {

    internal sealed class DatabaseRepositorioTalhao : BancoDadosRepositorioVersionadoComIdentidade<Talhao, TalhaoSnapshot, IdentidadeTalhao>, RepositorioTalhao {

        /// <summary>
        /// Maps a raw name string to whether some stored Talhao already carries it; it is built
        /// once and reused across calls.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioTalhao(Int32IdentityGenerator<ByTypeIdentityScope<Talhao>> identityGenerator,
            CreateTableFactory<Talhao> createTableFactory, ExistsFactory<Talhao, IdentidadeTalhao> existsFactory,
            NameExistsFactory<Talhao> nameExistsFactory, InsertOneEntityFactory<Talhao> insertOneFactory,
            FindOneEntityFactory<TalhaoSnapshot, IdentidadeTalhao> findOneFactory,
            UpdateOneEntityFactory<TalhaoSnapshot> updateOneFactory, DeleteOneEntityFactory<TalhaoSnapshot, IdentidadeTalhao> deleteOneFactory, 
            ConnectionManager connectionManager
        ) : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory,
            deleteOneFactory, connectionManager
        ) {
            // The base constructor never receives the name-exists factory, so the query must be
            // created here for NomeExiste to work.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeTalhao> CriarNovaIdentidade(CancellationToken cancellationToken = default) {
            // The generator is scoped to the Talhao type, so these values are drawn independently
            // of the Fazenda generator.
            var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeTalhao(value);
        }

        /// <summary>
        /// The NomeEntidade is reduced to its Valor string, so the matching rules belong to the
        /// name-exists query.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
            => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Routes the read interface's Existe to the inherited implementation, so both paths share
        /// one existence query.
        /// </summary>
        Task<bool> RepositorioLeituraTalhao.Existe(IdentidadeTalhao identidade, CancellationToken cancellationToken)
            => Existe(identidade, cancellationToken);

    }

}
