/*
 * Stores strategic contracts in the database by building on the versioned base repository. That
 * base receives the factories for table creation, existence checks, insert, find, update and
 * delete, together with the connection manager. Finds, updates and deletes work on snapshots that
 * carry a version. This class adds a name-existence check backed by a query built once at
 * construction. It also exposes the base existence check through the read-only repository
 * interface.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoEstrategico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoEstrategico
{
    internal sealed class DatabaseRepositorioContratoEstrategico :
        BancoDadosRepositorioVersionado<
            ContratoEstrategico,
            ContratoEstrategicoSnapshot,
            IdentidadeContratoEstrategico>,
        RepositorioContratoEstrategico,
        RepositorioLeituraContratoEstrategico
    {
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioContratoEstrategico(
            CreateTableFactory<ContratoEstrategico> createTableFactory,
            ExistsFactory<ContratoEstrategico, IdentidadeContratoEstrategico> existsFactory,
            InsertOneEntityFactory<ContratoEstrategico> insertOneFactory,
            FindOneEntityFactory<ContratoEstrategicoSnapshot, IdentidadeContratoEstrategico> findOneFactory,
            UpdateOneEntityFactory<ContratoEstrategicoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ContratoEstrategicoSnapshot, IdentidadeContratoEstrategico> deleteOneFactory,
            NameExistsFactory<ContratoEstrategico> nameExistsFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        {
            // Built once here and reused by every NomeExiste call on this instance.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            // Only the raw string value is sent to the query; a null name would throw here before
            // the query runs.
            return nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        /// <summary>
        /// Explicit interface implementation so that the read repository's Existe forwards to the
        /// base class check.
        /// </summary>
        Task<bool> RepositorioLeituraContratoEstrategico.Existe(IdentidadeContratoEstrategico identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
