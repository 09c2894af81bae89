/*
 * Stores vehicle checklist items in a database by passing the create-table, exists, insert, find,
 * update and delete query factories, plus the connection manager, to a versioned base repository.
 * It keeps one query of its own for name lookups. New identities come from an Int32 generator
 * scoped to the ItemChecklistVeiculo type. The read interface's existence check is routed to the
 * inherited implementation, so both repository interfaces share the same base query.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.
    AgregadoItemChecklistVeiculo;

internal sealed class DatabaseRepositorioItemChecklistVeiculo :
    BancoDadosRepositorioVersionadoComIdentidade<ItemChecklistVeiculo,
        ItemChecklistVeiculoSnapshot,
        IdentidadeItemChecklistVeiculo>,
    RepositorioItemChecklistVeiculo,
    RepositorioLeituraItemChecklistVeiculo
{
    /// <summary>
    /// The name-exists factory is the only factory not handed to the base class; its query is built
    /// once here and reused by every NomeExiste call.
    /// </summary>
    public DatabaseRepositorioItemChecklistVeiculo(
        Int32IdentityGenerator<
            ByTypeIdentityScope<ItemChecklistVeiculo>
        >
            identityGenerator,
        CreateTableFactory<ItemChecklistVeiculo> createTableFactory,
        ExistsFactory<ItemChecklistVeiculo,
            IdentidadeItemChecklistVeiculo> existsFactory,
        NameExistsFactory<ItemChecklistVeiculo> nameExistsFactory,
        Domain.Infrastructure.Database.RepositoryServicing.Factories.
            InsertOneEntityFactory<ItemChecklistVeiculo> insertOneFactory,
        Domain.Infrastructure.Database.RepositoryServicing.Factories.
            FindOneEntityFactory<ItemChecklistVeiculoSnapshot,
                IdentidadeItemChecklistVeiculo> findOneFactory,
        Domain.Infrastructure.Database.RepositoryServicing.Factories.
            UpdateOneEntityFactory<ItemChecklistVeiculoSnapshot>
            updateOneFactory,
        Domain.Infrastructure.Database.RepositoryServicing.Factories.
            DeleteOneEntityFactory<ItemChecklistVeiculoSnapshot,
                IdentidadeItemChecklistVeiculo> deleteOneFactory,
        ConnectionManager connectionManager) :
        base(identityGenerator,
            createTableFactory,
            existsFactory,
            insertOneFactory,
            findOneFactory,
            updateOneFactory,
            deleteOneFactory,
            connectionManager)
    {
        this.nameExistsQuery = nameExistsFactory.Create();
    }

    public async Task<IdentidadeItemChecklistVeiculo> CriarNovaIdentidade(
        CancellationToken cancellationToken = default)
    {
        // Awaits the next number from the type-scoped generator and wraps it in the identity type;
        // nothing is stored here, so the caller must carry the identity into the insert.
        Int32 value = await IdentityGenerator
            .NextId(cancellationToken)
            .NoSync();
        return new IdentidadeItemChecklistVeiculo(value);
    }

    public Task<bool> NomeExiste(NomeEntidade nome,
        CancellationToken cancellationToken = default)
    {
        // Only the raw string in nome.Valor reaches the query, and its boolean result is returned
        // unchanged.
        return this.nameExistsQuery
            .Execute(nome.Valor, cancellationToken);
    }

    /// <summary>
    /// Explicit implementation that forwards the read interface's Existe straight to the base
    /// class, with the same identity and token.
    /// </summary>
    Task<bool> RepositorioLeituraItemChecklistVeiculo.Existe(
           IdentidadeItemChecklistVeiculo identidade,
           CancellationToken cancellationToken) =>
        base.Existe(identidade, cancellationToken);

    /// <summary>
    /// Built once in the constructor; it takes the name string and yields whether that name exists.
    /// </summary>
    private readonly RepositoryQuery<String, Boolean> nameExistsQuery;
}
