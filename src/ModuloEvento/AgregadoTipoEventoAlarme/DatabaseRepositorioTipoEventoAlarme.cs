/*
 * Stores alarm event types in the database, following the same shape as the sensor event
 * repository. It inherits the versioned table, existence and single-row CRUD operations from the
 * base class, whose constructor receives every factory except the name-exists one. On top of that,
 * it mints new identities from an integer generator whose scope type argument is the alarm event
 * type. It also checks names through a query created once and shared by all calls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoAlarme;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using MappedDbDataReaderExtensions = Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoAlarme
{
    internal sealed class DatabaseRepositorioTipoEventoAlarme :
        BancoDadosRepositorioVersionadoComIdentidade<
            TipoEventoAlarme,
            TipoEventoAlarmeSnapshot,
            IdentidadeTipoEventoAlarme>,
        RepositorioTipoEventoAlarme
    {
        /// <summary>
        /// Created in the constructor and reused by every NomeExiste call. It maps a name string to
        /// whether the query found a match.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioTipoEventoAlarme(
            Int32IdentityGenerator<ByTypeIdentityScope<TipoEventoAlarme>> identityGenerator,
            CreateTableFactory<TipoEventoAlarme> createTableFactory,
            ExistsFactory<TipoEventoAlarme, IdentidadeTipoEventoAlarme> existsFactory,
            NameExistsFactory<TipoEventoAlarme> nameExistsFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<TipoEventoAlarme> insertOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<TipoEventoAlarmeSnapshot, IdentidadeTipoEventoAlarme> findOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<TipoEventoAlarmeSnapshot> updateOneFactory,
            Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<TipoEventoAlarmeSnapshot, IdentidadeTipoEventoAlarme> deleteOneFactory,
            ConnectionManager connectionManager):
            base(
                identityGenerator,
                createTableFactory,
                existsFactory,
                insertOneFactory,
                findOneFactory,
                updateOneFactory,
                deleteOneFactory,
                connectionManager)
        {
            nameExistsQuery = nameExistsFactory.Create();
        }
        
        /// <summary>
        /// Awaits the next integer from the inherited generator and wraps it as an alarm event type
        /// identity. For example, 7 becomes IdentidadeTipoEventoAlarme(7). The caller must still
        /// insert an entity that uses it.
        /// </summary>
        public async Task<IdentidadeTipoEventoAlarme> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeTipoEventoAlarme(value);
        }

        /// <summary>
        /// Only the name's underlying string is sent. Whether two names count as equal depends
        /// entirely on the query built by the factory.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) =>
            nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Explicit interface implementation that forwards to the base Existe. Callers using the
        /// read interface therefore share the inherited existence check.
        /// </summary>
        Task<bool> RepositorioLeituraTipoEventoAlarme.
            Existe(IdentidadeTipoEventoAlarme identidade, CancellationToken cancellationToken) =>
                base.Existe(identidade, cancellationToken);
    }
}
