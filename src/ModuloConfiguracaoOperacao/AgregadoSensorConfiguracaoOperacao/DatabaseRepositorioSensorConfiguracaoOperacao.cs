/*
 * Stores and loads SensorConfiguracaoOperacao entities through a versioned base repository, which
 * receives the table, exists, insert, find, update and delete factories. No identity generator is
 * taken. Here an identity is built from a configuration identity and a sensor event identity, so
 * callers supply it themselves. Only the name-exists query is kept locally, created once when the
 * repository is constructed.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao
{
    internal sealed class DatabaseRepositorioSensorConfiguracaoOperacao : BancoDadosRepositorioVersionado<SensorConfiguracaoOperacao, SensorConfiguracaoOperacaoSnapshot, IdentidadeSensorConfiguracaoOperacao>,
        RepositorioSensorConfiguracaoOperacao,
        RepositorioLeituraSensorConfiguracaoOperacao
    {
        /// <summary>
        /// Created once from the name-exists factory and shared by all NomeExiste calls.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioSensorConfiguracaoOperacao(
            CreateTableFactory<SensorConfiguracaoOperacao> createTableFactory,
            ExistsFactory<SensorConfiguracaoOperacao, IdentidadeSensorConfiguracaoOperacao> existsFactory,
            NameExistsFactory<SensorConfiguracaoOperacao> nameExistsFactory,
            InsertOneEntityFactory<SensorConfiguracaoOperacao> insertOneFactory,
            FindOneEntityFactory<SensorConfiguracaoOperacaoSnapshot, IdentidadeSensorConfiguracaoOperacao> findOneFactory,
            UpdateOneEntityFactory<SensorConfiguracaoOperacaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<SensorConfiguracaoOperacaoSnapshot, IdentidadeSensorConfiguracaoOperacao> deleteOneFactory,
            ConnectionManager connectionManager)
        : base(createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        {
            nameExistsQuery = nameExistsFactory.Create();
        }

        /// <summary>
        /// Passes only the name's string value to the query. The result says whether that name
        /// already exists for this entity type.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
            => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Satisfies the read interface's Existe explicitly by forwarding to the base class check
        /// for the composite identity.
        /// </summary>
        Task<bool> RepositorioLeituraSensorConfiguracaoOperacao.Existe(IdentidadeSensorConfiguracaoOperacao identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
