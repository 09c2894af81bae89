/*
 * Stores controller sections in a database by handing table creation, existence checks, insert,
 * find, update and delete to a versioned base repository built from injected query factories, and
 * adds two operations of its own. New identities come from an Int32 generator scoped to the
 * SecaoControlador type. Name lookups run a query built once in the constructor. The class
 * implements both the write repository interface and the read-only one, and the read-only
 * existence check forwards to the base implementation.
 */
using System.Threading.Tasks;
using System.Threading;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using SecaoControlador=Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoControlador.SecaoControlador;
using RepositorioSecaoControlador=Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoControlador.RepositorioSecaoControlador;
using RepositorioLeituraSecaoControlador=Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoControlador.RepositorioLeituraSecaoControlador;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using ConnectionManager=Solribex.Infrastructure.Database.DataAccess.ConnectionManager;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using NomeEntidade=Solribex.Dominio.Modelo.NomeEntidade;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSecaoControlador
{
    internal sealed class DatabaseRepositorioSecaoControlador :
        BancoDadosRepositorioVersionadoComIdentidade<SecaoControlador, SecaoControladorSnapshot, IdentidadeSecaoControlador>,
        RepositorioSecaoControlador,
        RepositorioLeituraSecaoControlador
    {
        /// <summary>
        /// Built once in the constructor and reused by every NomeExiste call; it takes the raw name
        /// string and returns a bool.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioSecaoControlador
        (
            Int32IdentityGenerator<ByTypeIdentityScope<SecaoControlador>> identityGenerator,
            CreateTableFactory<SecaoControlador> createTableFactory,
            ExistsFactory<SecaoControlador, IdentidadeSecaoControlador> existsFactory,
            NameExistsFactory<SecaoControlador> nameExistsFactory,
            InsertOneEntityFactory<SecaoControlador> insertOneFactory,
            FindOneEntityFactory<SecaoControladorSnapshot, IdentidadeSecaoControlador> findOneFactory,
            UpdateOneEntityFactory<SecaoControladorSnapshot> updateOneFactory,
            DeleteOneEntityFactory<SecaoControladorSnapshot, IdentidadeSecaoControlador> deleteOneFactory,
            ConnectionManager connectionManager
        ) : base
        (
            identityGenerator,
            createTableFactory,
            existsFactory,
            insertOneFactory,
            findOneFactory,
            updateOneFactory,
            deleteOneFactory,
            connectionManager
        )
        {
            // The name-exists factory is not among the arguments handed to the base constructor,
            // so this class builds and keeps its own query from it.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeSecaoControlador> CriarNovaIdentidade
        (
            CancellationToken cancellationToken = default
        )
        {
            // Awaits the next integer from the generator held by the base class and wraps it in a
            // section identity.
            var next = await IdentityGenerator.NextId(cancellationToken).NoSync();

            return new IdentidadeSecaoControlador(next);
        }

        public Task<bool> NomeExiste
        (
            NomeEntidade nome,
            CancellationToken cancellationToken = default
        )
        {
            // Passes nome.Valor, the bare string, rather than the NomeEntidade, and returns the
            // query's task directly without awaiting it here.
            return nameExistsQuery.Execute
            (
                nome.Valor,
                cancellationToken
            );
        }

        /// <summary>
        /// Explicit interface implementation, so callers that only hold
        /// RepositorioLeituraSecaoControlador get the base class's check; unlike the public
        /// methods, the token has no default here.
        /// </summary>
        Task<bool> RepositorioLeituraSecaoControlador.Existe
        (
            IdentidadeSecaoControlador identidade,
            CancellationToken cancellationToken
        ) => base.Existe(identidade, cancellationToken);
    }
}
