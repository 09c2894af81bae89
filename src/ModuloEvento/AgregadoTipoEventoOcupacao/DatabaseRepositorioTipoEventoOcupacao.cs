/*
 * Stores TipoEventoOcupacao aggregates in a database by passing per-operation factories and a
 * connection manager to a versioned base repository, and adds identity creation and a name lookup
 * on top. The insert factory is typed on the plain entity, while find, update and delete are typed
 * on TipoEventoOcupacaoSnapshot. Updates and deletes therefore work on instances that were loaded
 * together with their version. One class serves both the writable and the read-only repository
 * interfaces.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoOcupacao;

using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoOcupacao;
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

internal sealed class DatabaseRepositorioTipoEventoOcupacao : BancoDadosRepositorioVersionadoComIdentidade<TipoEventoOcupacao, TipoEventoOcupacaoSnapshot, IdentidadeTipoEventoOcupacao>, RepositorioTipoEventoOcupacao, RepositorioLeituraTipoEventoOcupacao
{
    /// <summary>
    /// Built once in the constructor and reused on every NomeExiste call. It takes the raw name
    /// string and returns whether that name is already stored.
    /// </summary>
    private readonly RepositoryQuery<String, Boolean> nameExistsQuery;

    public DatabaseRepositorioTipoEventoOcupacao(Int32IdentityGenerator<ByTypeIdentityScope<TipoEventoOcupacao>> identityGenerator, CreateTableFactory<TipoEventoOcupacao> createTableFactory, ExistsFactory<TipoEventoOcupacao, IdentidadeTipoEventoOcupacao> existsFactory, NameExistsFactory<TipoEventoOcupacao> nameExistsFactory, InsertOneEntityFactory<TipoEventoOcupacao> insertOneFactory, FindOneEntityFactory<TipoEventoOcupacaoSnapshot, IdentidadeTipoEventoOcupacao> findOneFactory, UpdateOneEntityFactory<TipoEventoOcupacaoSnapshot> updateOneFactory, DeleteOneEntityFactory<TipoEventoOcupacaoSnapshot, IdentidadeTipoEventoOcupacao> deleteOneFactory, ConnectionManager connectionManager) : base(
        identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
    {
        nameExistsQuery = nameExistsFactory.Create();
    }

    /// <summary>
    /// Takes the next Int32 from the inherited generator, which is scoped by the TipoEventoOcupacao
    /// type, and wraps it as an IdentidadeTipoEventoOcupacao.
    /// </summary>
    public async Task<IdentidadeTipoEventoOcupacao> CriarNovaIdentidade(CancellationToken cancellationToken = default)
    {
        var next = await IdentityGenerator.NextId(cancellationToken).NoSync();
        return new IdentidadeTipoEventoOcupacao(next);
    }

    public Task<Boolean> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
    {
        // Only nome.Valor is passed, so any case or whitespace handling in the match belongs to
        // the query built by NameExistsFactory.
        return nameExistsQuery.Execute(nome.Valor, cancellationToken);
    }

    /// <summary>
    /// This explicit implementation is reachable only through a
    /// RepositorioLeituraTipoEventoOcupacao reference. It forwards to the inherited Existe, so
    /// read-only callers get the same existence check.
    /// </summary>
    Task<Boolean> RepositorioLeituraTipoEventoOcupacao.Existe(IdentidadeTipoEventoOcupacao identidade, CancellationToken cancellationToken)
    {
        return base.Existe(identidade, cancellationToken);
    }
}
