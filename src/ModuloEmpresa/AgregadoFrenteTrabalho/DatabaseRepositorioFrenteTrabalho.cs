/*
 * Stores work-front aggregates in the database by extending a generic versioned repository keyed
 * by the entity, its versioned snapshot and its identity type. The constructor passes the table,
 * exists, insert, find, update and delete factories, the identity generator and the connection
 * manager to the base class. It keeps the name factory for itself and builds one reusable query
 * from it. New identities come from an Int32 generator scoped to the FrenteTrabalho type, and name
 * checks run the prebuilt query.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoFrenteTrabalho;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoFrenteTrabalho
{
    internal sealed class DatabaseRepositorioFrenteTrabalho
        : BancoDadosRepositorioVersionadoComIdentidade<
                FrenteTrabalho,
                FrenteTrabalhoSnapshot,
                IdentidadeFrenteTrabalho>
            , RepositorioFrenteTrabalho
            , RepositorioLeituraFrenteTrabalho
    {
        /// <summary>
        /// Built once in the constructor and shared by every NomeExiste call. It takes the raw name
        /// string and returns a bool.
        /// </summary>
        readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioFrenteTrabalho(
            Int32IdentityGenerator<ByTypeIdentityScope<FrenteTrabalho>> identityGenerator,
            CreateTableFactory<FrenteTrabalho> createTableFactory,
            ExistsFactory<FrenteTrabalho, IdentidadeFrenteTrabalho> existsFactory,
            NameExistsFactory<FrenteTrabalho> nameExistsFactory,
            InsertOneEntityFactory<FrenteTrabalho> insertOneFactory,
            FindOneEntityFactory<FrenteTrabalhoSnapshot, IdentidadeFrenteTrabalho> findOneFactory,
            UpdateOneEntityFactory<FrenteTrabalhoSnapshot> updateOneFactory, 
            DeleteOneEntityFactory<FrenteTrabalhoSnapshot, IdentidadeFrenteTrabalho> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(
                 identityGenerator,
                 createTableFactory,
                 existsFactory, insertOneFactory,
                 findOneFactory, updateOneFactory,
                 deleteOneFactory,
                 connectionManager)
        {
            nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeFrenteTrabalho> CriarNovaIdentidade(
            CancellationToken cancellationToken = default)
        {
            // The generator is the one handed to the base class in the constructor, and the base
            // exposes it here. Each call draws the next integer in the FrenteTrabalho scope.
            var value = await IdentityGenerator.NextId(cancellationToken)
                                               .NoSync();

            return new IdentidadeFrenteTrabalho(value);
        }

        public Task<bool> NomeExiste(
            NomeEntidade nome, 
            CancellationToken cancellationToken = default)
        {
            // The query is typed on string, so the NomeEntidade is unwrapped to its Valor before
            // it is sent.
            return nameExistsQuery.Execute(nome.Valor,
                                           cancellationToken);
        }

        Task<bool> RepositorioLeituraFrenteTrabalho.Existe(
            IdentidadeFrenteTrabalho identidade,
            CancellationToken cancellationToken)
        {
            // An explicit implementation for the read interface that only forwards to the
            // inherited Existe. Both interfaces therefore run the same lookup.
            return Existe(identidade, cancellationToken);
        }
    }
}
