/*
 * Stores tactical contracts, wired the same way as the operational repository. The base versioned
 * repository receives the create, exists, insert, find, update and delete factories. Insert works
 * on ContratoTatico, while find, update and delete work on ContratoTaticoSnapshot, and a
 * name-exists query is added on top. One instance serves both RepositorioContratoTatico and
 * RepositorioLeituraContratoTatico.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoTatico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoTatico
{
    internal sealed class DatabaseRepositorioContratoTatico : BancoDadosRepositorioVersionado<ContratoTatico, ContratoTaticoSnapshot, IdentidadeContratoTatico>, RepositorioContratoTatico, RepositorioLeituraContratoTatico
    {
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioContratoTatico(
            CreateTableFactory<ContratoTatico> createTableFactory,
            ExistsFactory<ContratoTatico, IdentidadeContratoTatico> existsFactory,
            InsertOneEntityFactory<ContratoTatico> insertOneFactory,
            FindOneEntityFactory<ContratoTaticoSnapshot, IdentidadeContratoTatico> findOneFactory,
            UpdateOneEntityFactory<ContratoTaticoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ContratoTaticoSnapshot, IdentidadeContratoTatico> deleteOneFactory,
            NameExistsFactory<ContratoTatico> nameExistsFactory,
            ConnectionManager connectionManager) : base(
            createTableFactory,
            existsFactory,
            insertOneFactory,
            findOneFactory,
            updateOneFactory,
            deleteOneFactory,
            connectionManager)
        {
            // Built once at construction, then reused by every NomeExiste call.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            // The call reads nome.Valor, so a null nome throws NullReferenceException before any
            // query runs.
            return nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        /// <summary>
        /// Routes the read interface's Existe to the base class method. Unlike NomeExiste, the
        /// cancellation token has no default here.
        /// </summary>
        Task<bool> RepositorioLeituraContratoTatico.Existe(IdentidadeContratoTatico identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
    }
}
