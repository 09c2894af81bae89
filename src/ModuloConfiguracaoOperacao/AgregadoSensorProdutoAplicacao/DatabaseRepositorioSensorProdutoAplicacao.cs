/*
 * Maps the SensorProdutoAplicacao aggregate to the database through a versioned repository base
 * that receives every factory except the name-existence one. That factory is kept here: its query
 * is built once in the constructor, and NomeExiste reuses it for each call. Insert, find, update,
 * delete and existence checks come from the base class. The read-only interface's Existe is routed
 * to the inherited base method.
 */
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao
{
    internal sealed class DatabaseRepositorioSensorProdutoAplicacao
        : BancoDadosRepositorioVersionado<
            SensorProdutoAplicacao,
            SensorProdutoAplicacaoSnapshot,
            IdentidadeSensorProdutoAplicacao>,
            RepositorioSensorProdutoAplicacao,
            RepositorioLeituraSensorProdutoAplicacao
    {
        /// <summary>
        /// Built once by the constructor and shared by every NomeExiste call, so the factory's
        /// Create runs once per repository instance.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioSensorProdutoAplicacao(
            CreateTableFactory<SensorProdutoAplicacao> createTableFactory,
            ExistsFactory<SensorProdutoAplicacao, IdentidadeSensorProdutoAplicacao> existsFactory,
            NameExistsFactory<SensorProdutoAplicacao> nameExistsFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<SensorProdutoAplicacao> insertOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<SensorProdutoAplicacaoSnapshot, IdentidadeSensorProdutoAplicacao> findOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<SensorProdutoAplicacaoSnapshot> updateOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<SensorProdutoAplicacaoSnapshot, IdentidadeSensorProdutoAplicacao> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(
                createTableFactory,
                existsFactory,
                insertOneFactory,
                findOneFactory,
                updateOneFactory,
                deleteOneFactory,
                connectionManager)
        {
            // nameExistsFactory is the only constructor argument not forwarded to base; dropping
            // this line would leave NomeExiste with a null query and make it throw
            // NullReferenceException on first use.
            nameExistsQuery = nameExistsFactory.Create();
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            // Only the wrapped string nome.Valor reaches the query, not the NomeEntidade itself,
            // so a null nome throws NullReferenceException here before any database call. The
            // result is returned as the query's own task without awaiting it.
            return nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        /// <summary>
        /// Explicit implementation, so it is reachable only through a
        /// RepositorioLeituraSensorProdutoAplicacao reference; it adds no logic and hands the
        /// identity and token straight to the inherited base.Existe.
        /// </summary>
        Task<bool> RepositorioLeituraSensorProdutoAplicacao.Existe(IdentidadeSensorProdutoAplicacao identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
