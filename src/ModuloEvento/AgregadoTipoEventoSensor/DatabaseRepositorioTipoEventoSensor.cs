/*
 * Stores TipoEventoSensor aggregates in a database by passing per-operation factories and a
 * connection manager to a versioned base repository. On top of that it adds identity creation and
 * a name lookup. Inserts take the plain entity, while find, update and delete are typed on
 * TipoEventoSensorSnapshot, so changes and removals act on instances carrying the version they
 * were loaded with. The same object answers both the writable and the read-only repository
 * interfaces.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoSensor;

using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoSensor;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

internal sealed class DatabaseRepositorioTipoEventoSensor : BancoDadosRepositorioVersionadoComIdentidade<TipoEventoSensor, TipoEventoSensorSnapshot, IdentidadeTipoEventoSensor>, RepositorioTipoEventoSensor, RepositorioLeituraTipoEventoSensor
{
    /// <summary>
    /// Created once in the constructor and reused by every NomeExiste call. It maps a raw name
    /// string to whether a stored row has it.
    /// </summary>
    private readonly RepositoryQuery<String, Boolean> nameExistsQuery;

    public DatabaseRepositorioTipoEventoSensor(Int32IdentityGenerator<ByTypeIdentityScope<TipoEventoSensor>> identityGenerator, CreateTableFactory<TipoEventoSensor> createTableFactory, ExistsFactory<TipoEventoSensor, IdentidadeTipoEventoSensor> existsFactory, NameExistsFactory<TipoEventoSensor> nameExistsFactory, InsertOneEntityFactory<TipoEventoSensor> insertOneFactory, FindOneEntityFactory<TipoEventoSensorSnapshot, IdentidadeTipoEventoSensor> findOneFactory, UpdateOneEntityFactory<TipoEventoSensorSnapshot> updateOneFactory, DeleteOneEntityFactory<TipoEventoSensorSnapshot, IdentidadeTipoEventoSensor> deleteOneFactory, ConnectionManager connectionManager) : base(
        identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
    {
        nameExistsQuery = nameExistsFactory.Create();
    }

    /// <summary>
    /// Draws the next Int32 from the inherited generator, scoped by the TipoEventoSensor type, and
    /// wraps it as an IdentidadeTipoEventoSensor.
    /// </summary>
    public async Task<IdentidadeTipoEventoSensor> CriarNovaIdentidade(CancellationToken cancellationToken = default)
    {
        var next = await IdentityGenerator.NextId(cancellationToken).NoSync();
        return new IdentidadeTipoEventoSensor(next);
    }

    public Task<Boolean> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
    {
        // Only the string in nome.Valor reaches the query, so the matching rules are those of the
        // query NameExistsFactory built.
        return nameExistsQuery.Execute(nome.Valor, cancellationToken);
    }

    /// <summary>
    /// Explicit implementation, callable only through a RepositorioLeituraTipoEventoSensor
    /// reference. It forwards to the inherited Existe so the read-only interface shares that check.
    /// </summary>
    Task<Boolean> RepositorioLeituraTipoEventoSensor.Existe(IdentidadeTipoEventoSensor identidade, CancellationToken cancellationToken)
    {
        return base.Existe(identidade, cancellationToken);
    }
}
