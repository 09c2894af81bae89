/*
 * Stores Controlador aggregates through the versioned base repository, which receives the
 * factory-built table, exists, insert, find, update and delete operations. Loaded entities are
 * ControladorSnapshot instances that carry their stored version. Beyond the base behaviour, the
 * class issues typed keys from an Int32 generator scoped to Controlador and checks names through a
 * query it builds itself. It also serves as the read-only Controlador repository.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoControlador;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoControlador;

internal sealed class DatabaseRepositorioControlador : BancoDadosRepositorioVersionadoComIdentidade<Controlador, ControladorSnapshot, IdentidadeControlador>,
    RepositorioControlador, RepositorioLeituraControlador
{
    /// <summary>
    /// Created once from the name-exists factory and shared by all NomeExiste calls; maps a name
    /// string to a bool.
    /// </summary>
    private readonly RepositoryQuery<string, bool> nameExistsQuery;

    public DatabaseRepositorioControlador(
        Int32IdentityGenerator<ByTypeIdentityScope<Controlador>> identityGenerator,
        CreateTableFactory<Controlador> createTableFactory,
        ExistsFactory<Controlador, IdentidadeControlador> existsFactory,
        NameExistsFactory<Controlador> nameExistsFactory,
        InsertOneEntityFactory<Controlador> insertOneFactory,
        FindOneEntityFactory<ControladorSnapshot, IdentidadeControlador> findOneFactory,
        UpdateOneEntityFactory<ControladorSnapshot> updateOneFactory,
        DeleteOneEntityFactory<ControladorSnapshot, IdentidadeControlador> deleteOneFactory,
        ConnectionManager connectionManager)
        : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory,
            updateOneFactory, deleteOneFactory, connectionManager)
    {
        // The factory is used only here, so the query's lifetime matches the repository's.
        nameExistsQuery = nameExistsFactory.Create();
    }


    public async Task<IdentidadeControlador> CriarNovaIdentidade(CancellationToken cancellationToken = default)
    {
        // Awaits the next int from the type-scoped generator and wraps it, so 7 becomes
        // IdentidadeControlador(7).
        Int32 id = await IdentityGenerator.NextId(cancellationToken).NoSync();
        return new IdentidadeControlador(id);
    }


    /// <summary>
    /// Unwraps NomeEntidade to its Valor string before running the query.
    /// </summary>
    public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) =>
        nameExistsQuery.Execute(nome.Valor, cancellationToken);


    /// <summary>
    /// Routes the read interface's Existe to the base implementation, so both interfaces share one
    /// existence check.
    /// </summary>
    Task<bool> RepositorioLeituraControlador.Existe(IdentidadeControlador identidade,
        CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
}
