/*
 * Stores and reads Dispositivo entities. The repository passes its injected factories to the
 * versioned base repository and adds two things of its own: new identities from the injected
 * generator and a name-exists check. DispositivoDatabaseAdapter converts between rows and objects.
 * Reading a row yields a DispositivoSnapshot, which is the entity plus the row's version. Writing
 * sends the id, name, company and work front as parameters named after the device table's columns.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoDispositivo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.AgregadoDispositivo
{
    internal sealed class DatabaseRepositorioDispositivo
        : BancoDadosRepositorioVersionadoComIdentidade<Dispositivo, DispositivoSnapshot, IdentidadeDispositivo>,
            RepositorioDispositivo, RepositorioLeituraDispositivo
    {
        /// <summary>
        /// Built once in the constructor and reused by every NomeExiste call. It takes the name
        /// string and returns whether it is present.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        /// <summary>
        /// All factories except nameExistsFactory go straight to the base class. nameExistsFactory
        /// is used only here, to build the name query.
        /// </summary>
        public DatabaseRepositorioDispositivo(Int32IdentityGenerator<ByTypeIdentityScope<Dispositivo>> identityGenerator,
            CreateTableFactory<Dispositivo> createTableFactory, ExistsFactory<Dispositivo, IdentidadeDispositivo> existsFactory,
            NameExistsFactory<Dispositivo> nameExistsFactory, InsertOneEntityFactory<Dispositivo> insertOneFactory,
            FindOneEntityFactory<DispositivoSnapshot, IdentidadeDispositivo> findOneFactory, UpdateOneEntityFactory<DispositivoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<DispositivoSnapshot, IdentidadeDispositivo> deleteOneFactory, ConnectionManager connectionManager)
            : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager) =>
            nameExistsQuery = nameExistsFactory.Create();

        /// <summary>
        /// Awaits the next integer from the type-scoped generator and wraps it. For example, a
        /// generated 42 becomes IdentidadeDispositivo(42).
        /// </summary>
        public async Task<IdentidadeDispositivo> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            var value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeDispositivo(value);
        }

        /// <summary>
        /// Passes only the raw string nome.Valor to the query. A null nome throws
        /// NullReferenceException before any query runs.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) =>
            nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// The explicit implementation can be called only through a RepositorioLeituraDispositivo
        /// reference. It forwards to the Existe inherited from the base, so read-only callers get
        /// the same lookup.
        /// </summary>
        Task<bool> RepositorioLeituraDispositivo.Existe(IdentidadeDispositivo identidade, CancellationToken cancellationToken) =>
            Existe(identidade, cancellationToken);
    }

    internal sealed class DispositivoDatabaseAdapter
        : DatabaseAdapter<DispositivoSnapshot>,
            DatabaseToObjectAdapter<DispositivoSnapshot>,
            ObjectToDatabaseAdapter<DispositivoSnapshot>,
            ObjectToDatabaseAdapter<Dispositivo>,
            ObjectToDatabaseAdapter<IdentidadeDispositivo>
    {
        /// <summary>
        /// Builds the snapshot from the iddevice, name, idcompany and version columns. A NULL
        /// idworkfront gives a null work front. A value such as 7 becomes
        /// IdentidadeFrenteTrabalho(7).
        /// </summary>
        public DispositivoSnapshot FromDataReader(MappedDbDataReader reader) => new DispositivoSnapshot(
            new IdentidadeDispositivo(reader.GetInt32("iddevice")), new NomeEntidade(reader.GetNotNullString("name")),
            new IdentidadeEmpresa(reader.GetInt32("idcompany")),
            reader.GetNullableInt32("idworkfront") is int idfrente ? new IdentidadeFrenteTrabalho(idfrente) : null, reader.GetEntityVersion("version"));

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeDispositivo value)
        {
            yield return new DbParameterDefinition("iddevice", value.Valor);
        }

        /// <summary>
        /// Yields one parameter per stored column except version. Parameter names must match the
        /// column names read in FromDataReader.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Dispositivo value)
        {
            yield return new DbParameterDefinition("iddevice", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            yield return new DbParameterDefinition("idcompany", value.Empresa.Valor);
            // A missing work front is sent as a null value rather than skipped, so the parameter
            // list stays the same size.
            yield return new DbParameterDefinition("idworkfront", value.FrenteTrabalho?.Valor);
        }

        /// <summary>
        /// The cast makes overload resolution pick the Dispositivo overload. Without it, the call
        /// would bind to this same method and recurse until the stack overflows. No version
        /// parameter is added, so only the four entity fields are sent.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(DispositivoSnapshot value) => ToDbParameters((Dispositivo)value);
    }

    /// <summary>
    /// Adds the version read from the row to an ordinary Dispositivo. The version is fixed at
    /// construction and cannot be changed afterwards.
    /// </summary>
    internal sealed class DispositivoSnapshot : Dispositivo, OptimisticallyLocked
    {
        public DispositivoSnapshot(IdentidadeDispositivo identidade, NomeEntidade nome, IdentidadeEmpresa empresa,
            IdentidadeFrenteTrabalho frenteTrabalho, EntityVersion version)
            : base(identidade, nome, empresa, frenteTrabalho) => Version = version;

        public EntityVersion Version { get; }
    }
}
