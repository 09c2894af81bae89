/*
 * Stores operational contracts through BancoDadosRepositorioVersionado. The constructor passes the
 * table creation, existence check, insert, find, update and delete factories to the base class and
 * builds one extra name-exists query. Insert is typed on the plain entity, while find, update and
 * delete are typed on ContratoOperacionalSnapshot, so only loaded rows carry a version. One
 * instance serves both the writable and the read-only repository interfaces.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoOperacional;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoOperacional
{
    internal sealed class DatabaseRepositorioContratoOperacional : BancoDadosRepositorioVersionado<ContratoOperacional, ContratoOperacionalSnapshot, IdentidadeContratoOperacional>, RepositorioContratoOperacional, RepositorioLeituraContratoOperacional
    {
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioContratoOperacional(
            CreateTableFactory<ContratoOperacional> createTableFactory,
            ExistsFactory<ContratoOperacional, IdentidadeContratoOperacional> existsFactory,
            InsertOneEntityFactory<ContratoOperacional> insertOneFactory,
            FindOneEntityFactory<ContratoOperacionalSnapshot, IdentidadeContratoOperacional> findOneFactory,
            UpdateOneEntityFactory<ContratoOperacionalSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ContratoOperacionalSnapshot, IdentidadeContratoOperacional> deleteOneFactory,
            NameExistsFactory<ContratoOperacional> nameExistsFactory,
            ConnectionManager connectionManager) : base(
            createTableFactory,
            existsFactory,
            insertOneFactory,
            findOneFactory,
            updateOneFactory,
            deleteOneFactory,
            connectionManager)
        {
            // The query is created once here and reused by every NomeExiste call.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            // Only the raw name string is sent. A null nome throws before the query runs.
            return nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        /// <summary>
        /// This explicit implementation forwards the read-only interface's Existe to the inherited
        /// Existe, so both interfaces use the same existence query.
        /// </summary>
        Task<bool> RepositorioLeituraContratoOperacional.Existe(IdentidadeContratoOperacional identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
    }
}
