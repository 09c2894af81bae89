/*
 * Database-backed repository for EventoGasto aggregates, built the same way as the alarm-event
 * repository. The constructor passes the identity generator, the CRUD factories and the connection
 * manager to the versioned base class. It keeps only a name-exists query for itself. Fresh
 * identities are Int32 values scoped by the EventoGasto type and wrapped in IdentidadeEventoGasto.
 * Inserts use EventoGasto, while lookups, updates and deletes use EventoGastoSnapshot, which
 * carries the row version.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoGasto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoGasto
{
    internal sealed class DatabaseRepositorioEventoGasto :
        BancoDadosRepositorioVersionadoComIdentidade<EventoGasto, EventoGastoSnapshot,
            IdentidadeEventoGasto>,
        RepositorioEventoGasto, RepositorioLeituraEventoGasto
    {
        /// <summary>
        /// Built once from nameExistsFactory and shared by all NomeExiste calls; its input is the
        /// raw name string and its result tells whether that name already exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioEventoGasto(Int32IdentityGenerator<ByTypeIdentityScope<EventoGasto>> identityGenerator,
            CreateTableFactory<EventoGasto> createTableFactory, ExistsFactory<EventoGasto, IdentidadeEventoGasto> existsFactory,
            NameExistsFactory<EventoGasto> nameExistsFactory, InsertOneEntityFactory<EventoGasto> insertOneFactory,
            FindOneEntityFactory<EventoGastoSnapshot, IdentidadeEventoGasto> findOneFactory, UpdateOneEntityFactory<EventoGastoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<EventoGastoSnapshot, IdentidadeEventoGasto> deleteOneFactory, ConnectionManager connectionManager)
            : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
        {
            // This factory does not go to the base constructor, so its query lives in this class.
            this.nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeEventoGasto> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            // The integer from the type-scoped generator becomes the identity value directly; no
            // other transformation is applied.
            var value = await this.IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeEventoGasto(value);
        }

        /// <summary>
        /// Only nome.Valor reaches the query; the NomeEntidade wrapper is dropped at this point.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) => this.nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// This is an explicit interface implementation, so it is hidden from the class's own
        /// public members. Calls through RepositorioLeituraEventoGasto reach the base class's
        /// Existe.
        /// </summary>
        Task<bool> RepositorioLeituraEventoGasto.Existe(IdentidadeEventoGasto identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
