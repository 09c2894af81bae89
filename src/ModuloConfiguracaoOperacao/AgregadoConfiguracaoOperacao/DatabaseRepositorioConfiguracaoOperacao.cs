/*
 * Persists ConfiguracaoOperacao aggregates by handing factory-built create-table, exists, insert,
 * find, update and delete operations to the versioned base repository, while keeping the
 * name-exists query itself. Reads and updates work on ConfiguracaoOperacaoSnapshot so the loaded
 * version is carried along. New keys come from an Int32 generator scoped to this aggregate type.
 * The same instance also answers the read-only repository interface.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Dominio.Aplicacao;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao;

internal sealed class DatabaseRepositorioConfiguracaoOperacao :
    BancoDadosRepositorioVersionadoComIdentidade<ConfiguracaoOperacao, ConfiguracaoOperacaoSnapshot, IdentidadeConfiguracaoOperacao>, RepositorioConfiguracaoOperacao, RepositorioLeituraConfiguracaoOperacao
{
    /// <summary>
    /// Built once in the constructor and reused by every NomeExiste call. It takes the raw name
    /// string and returns the query's bool result.
    /// </summary>
    private readonly RepositoryQuery<string, bool> nameExistsQuery;

    public DatabaseRepositorioConfiguracaoOperacao(
        Int32IdentityGenerator<ByTypeIdentityScope<ConfiguracaoOperacao>> identityGenerator,
        CreateTableFactory<ConfiguracaoOperacao> createTableFactory,
        ExistsFactory<ConfiguracaoOperacao, IdentidadeConfiguracaoOperacao> existsFactory,
        NameExistsFactory<ConfiguracaoOperacao> nameExistsFactory,
        InsertOneEntityFactory<ConfiguracaoOperacao> insertOneFactory,
        FindOneEntityFactory<ConfiguracaoOperacaoSnapshot, IdentidadeConfiguracaoOperacao> findOneFactory,
        UpdateOneEntityFactory<ConfiguracaoOperacaoSnapshot> updateOneFactory,
        DeleteOneEntityFactory<ConfiguracaoOperacaoSnapshot, IdentidadeConfiguracaoOperacao> deleteOneFactory,
        ConnectionManager connectionManager)
        : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory,
            updateOneFactory, deleteOneFactory, connectionManager)
    {
        // Create runs once here rather than per call, so every name check on this repository
        // shares one query object.
        nameExistsQuery = nameExistsFactory.Create();
    }


    public async Task<IdentidadeConfiguracaoOperacao> CriarNovaIdentidade(CancellationToken cancellationToken = default)
    {
        // Each call draws a fresh int from the generator and wraps it as the typed key; for
        // example, 42 becomes IdentidadeConfiguracaoOperacao(42).
        Int32 id = await IdentityGenerator.NextId(cancellationToken).NoSync();
        return new IdentidadeConfiguracaoOperacao(id);
    }


    /// <summary>
    /// Only the string Valor of the name is passed, so the query compares the plain text, not the
    /// NomeEntidade object.
    /// </summary>
    public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) =>
        nameExistsQuery.Execute(nome.Valor, cancellationToken);


    /// <summary>
    /// Explicit implementation for the read-only interface that forwards to the inherited Existe.
    /// Callers holding only RepositorioLeituraConfiguracaoOperacao get the same check, though here
    /// the token has no default value.
    /// </summary>
    Task<bool> RepositorioLeituraConfiguracaoOperacao.Existe(IdentidadeConfiguracaoOperacao identidade,
        CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
}
