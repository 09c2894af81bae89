/*
 * Stores Aplicativo aggregates in the database. Create-table, exists, insert, find, update and
 * delete come from a versioned base repository, each built from an injected factory. Find, update
 * and delete are typed on AplicativoSnapshot, so they work with the versioned copy rather than the
 * plain entity. On top of the base, the class adds identity creation through an Int32 generator
 * scoped to Aplicativo and a name-existence check. An explicit implementation of
 * RepositorioLeituraAplicativo.Existe forwards straight to the base class's Existe.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAplicativo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoAplicativo
{
    internal sealed class DatabaseRepositorioAplicativo
        : BancoDadosRepositorioVersionadoComIdentidade
            <Aplicativo, AplicativoSnapshot, IdentidadeAplicativo>,
            RepositorioAplicativo
    {
        /// <summary>
        /// Built once in the constructor and reused by every NomeExiste call. It takes the name
        /// text and returns whether that name exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioAplicativo(
            Int32IdentityGenerator<ByTypeIdentityScope<Aplicativo>> identityGenerator,
            CreateTableFactory<Aplicativo> createTableFactory,
            ExistsFactory<Aplicativo, IdentidadeAplicativo> existsFactory,
            NameExistsFactory<Aplicativo> nameExistsFactory,
            InsertOneEntityFactory<Aplicativo> insertOneFactory,
            FindOneEntityFactory<AplicativoSnapshot, IdentidadeAplicativo> findOneFactory,
            UpdateOneEntityFactory<AplicativoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<AplicativoSnapshot, IdentidadeAplicativo> deleteOneFactory,
            ConnectionManager connectionManager )
            : base( identityGenerator,
                    createTableFactory,
                    existsFactory,
                    insertOneFactory,
                    findOneFactory, updateOneFactory,
                    deleteOneFactory,
                    connectionManager )
        {
            // nameExistsFactory is the only factory not passed to the base class, so its query is
            // created here.
            this.nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeAplicativo> CriarNovaIdentidade( CancellationToken cancellationToken = new CancellationToken() )
        {
            // Draws the next integer from the generator scoped to Aplicativo and wraps it as an
            // identity.
            int valor = await this.IdentityGenerator.NextId( cancellationToken ).NoSync();

            return new IdentidadeAplicativo( valor );
        }

        /// <summary>
        /// Only the raw text of the name is passed to the query.
        /// </summary>
        public Task<bool> NomeExiste( NomeEntidade nome, CancellationToken cancellationToken = default )
            => this.nameExistsQuery.Execute( nome.Valor, cancellationToken );

        //Implementations

        Task<bool> RepositorioLeituraAplicativo.Existe( IdentidadeAplicativo identidade,
                                                        CancellationToken cancellationToken ) =>
            base.Existe( identidade, cancellationToken );
    }
}
