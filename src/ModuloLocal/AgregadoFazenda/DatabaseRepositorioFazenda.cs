/*
 * Stores and loads Fazenda aggregates in a database. The inherited versioned base class does table
 * creation, existence checks and the insert, find, update and delete work, using queries built by
 * the injected factories. This class adds two things: allocating identities and checking whether a
 * name is taken. New identities come from an Int32 generator scoped to the Fazenda type and are
 * wrapped in IdentidadeFazenda. Name checks reuse one query that is built in the constructor and
 * kept for the repository's lifetime.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoFazenda;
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

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoFazenda {

    internal sealed class DatabaseRepositorioFazenda : BancoDadosRepositorioVersionadoComIdentidade<Fazenda, FazendaSnapshot, IdentidadeFazenda>, RepositorioFazenda {

        /// <summary>
        /// Takes the bare name string and returns whether a stored Fazenda already uses that name;
        /// it is created once and shared by every NomeExiste call.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioFazenda(Int32IdentityGenerator<ByTypeIdentityScope<Fazenda>> identityGenerator,
            CreateTableFactory<Fazenda> createTableFactory, ExistsFactory<Fazenda, IdentidadeFazenda> existsFactory,
            NameExistsFactory<Fazenda> nameExistsFactory, InsertOneEntityFactory<Fazenda> insertOneFactory,
            FindOneEntityFactory<FazendaSnapshot, IdentidadeFazenda> findOneFactory,
            UpdateOneEntityFactory<FazendaSnapshot> updateOneFactory, DeleteOneEntityFactory<FazendaSnapshot, IdentidadeFazenda> deleteOneFactory, 
            ConnectionManager connectionManager
        ) : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory,
            deleteOneFactory, connectionManager
        ) {
            // The name-exists factory is not passed to the base constructor, so this class has to
            // build and hold its own query; without this line NomeExiste would hit a null field.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeFazenda> CriarNovaIdentidade(CancellationToken cancellationToken = default) {
            // Awaits the next Int32 from the Fazenda-scoped generator before wrapping it as the
            // aggregate's identity.
            var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeFazenda(value);
        }

        /// <summary>
        /// Only the string Valor reaches the query, so any case or whitespace handling in the match
        /// is decided by that query, not here.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
            => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Explicit implementation for the read interface that forwards to the inherited Existe, so
        /// checks through either interface run the same existence query.
        /// </summary>
        Task<bool> RepositorioLeituraFazenda.Existe(IdentidadeFazenda identidade, CancellationToken cancellationToken)
            => Existe(identidade, cancellationToken);

    }

}
