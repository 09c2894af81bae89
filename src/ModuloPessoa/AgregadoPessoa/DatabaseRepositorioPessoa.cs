/*
 * Persists and loads person aggregates by extending a versioned repository base that also
 * generates identities, and adds two lookups of its own: one by name and one by login. The
 * constructor passes the generic insert, find, update, delete, exists and create-table factories
 * straight to the base. It builds the two extra queries once and keeps them in readonly fields, so
 * each call reuses the same query objects. Identity values come from an Int32 generator scoped to
 * the person type and are wrapped in IdentidadePessoa before callers see them.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.Sql;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa.AgregadoPessoa
{
    internal sealed class DatabaseRepositorioPessoa : BancoDadosRepositorioVersionadoComIdentidade<Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa, PessoaSnapshot, IdentidadePessoa>,
        Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.RepositorioPessoa,
        Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.RepositorioLeituraPessoa
    {
        /// <summary>
        /// Built once from NameExistsFactory in the constructor; takes the raw name string and
        /// yields whether a matching row exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;
        /// <summary>
        /// Generic count query reused by LoginExiste with a criteria collection built per call.
        /// </summary>
        private readonly RepositoryQuery<CountAllByCriteriaRequest, long> countByCriteriaQuery;

        public DatabaseRepositorioPessoa(
            Int32IdentityGenerator<ByTypeIdentityScope<Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa>> identityGenerator,
            CreateTableFactory<Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa> createTableFactory,
            ExistsFactory<Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa, IdentidadePessoa> existsFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa> insertOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<PessoaSnapshot, IdentidadePessoa> findOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<PessoaSnapshot> updateOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<PessoaSnapshot, IdentidadePessoa> deleteOneFactory,
            NameExistsFactory<Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa> nameExistsFactory,
            CountAllByDynamicCriteriaFactory<Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa> countByCriteriaFactory,
            ConnectionManager connectionManager)
            : base(identityGenerator,
                   createTableFactory,
                   existsFactory,
                   insertOneFactory,
                   findOneFactory,
                   updateOneFactory,
                   deleteOneFactory,
                   connectionManager)
        {
            // Both queries are created here rather than per call, so every lookup shares these
            // instances for the repository's lifetime.
            this.nameExistsQuery = nameExistsFactory.Create();
            this.countByCriteriaQuery = countByCriteriaFactory.Create();
        }

        /// <summary>
        /// Asks the base's per-type generator for the next integer and wraps it, so the database
        /// never supplies the key.
        /// </summary>
        public async Task<IdentidadePessoa> CriarNovaIdentidade(CancellationToken cancellationToken = default(CancellationToken))
        {
            int valor = await this.IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadePessoa(valor);
        }

        public async Task<bool> LoginExiste(LoginUsuario login, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Matches rows whose login column equals the raw login text exactly.
            MatchCriteriaCollection criteriaCollection = MatchCriteriaFactory.ColumnEqualsTo(
                PessoaTableMapping.Login,
                login.Valor);

            // Counts rather than fetching rows, because only existence matters here.
            long foundCount = await this.countByCriteriaQuery.Execute(
                new CountAllByCriteriaRequest(criteriaCollection),
                cancellationToken)
                .NoSync();

            // Any positive count means taken: a count of 1, or 2 if duplicates were ever stored,
            // both give true, and 0 gives false.
            return foundCount > 0;
        }

        /// <summary>
        /// Returns the query's task directly without awaiting it, so the result and any fault come
        /// straight from nameExistsQuery.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default(CancellationToken))
        {
            return this.nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        /// <summary>
        /// Explicit implementation for the read interface that forwards to the base's Existe, so
        /// the read-only contract shares the base's identity check.
        /// </summary>
        Task<bool> RepositorioLeituraPessoa.Existe(IdentidadePessoa identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
