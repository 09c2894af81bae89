/*
 * Gives the TipoProduto aggregate its database repository. Creating the table, existence checks,
 * insert, find, update and delete all come from a versioned base class, through the factories the
 * constructor passes on. This class adds two things: new Int32 identities from a generator scoped
 * to the TipoProduto type, and a name-existence check. The name query is built once in the
 * constructor and reused on every call.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoTipoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoTipoProduto
{
    internal sealed class DatabaseRepositorioTipoProduto
    :   BancoDadosRepositorioVersionadoComIdentidade
            <
                TipoProduto,
                TipoProdutoSnapshot,
                IdentidadeTipoProduto
            >
    ,   RepositorioTipoProduto
    ,   RepositorioLeituraTipoProduto
    {
        /// <summary>
        /// Built once from nameExistsFactory; it takes the raw name string and returns whether that
        /// name is already stored.
        /// </summary>
        readonly RepositoryQuery<string, bool> nameExistsQuery;

        /// <summary>
        /// Every factory except nameExistsFactory goes straight to the base, in the order the base
        /// constructor takes them. The name factory is used only here, to build nameExistsQuery.
        /// </summary>
        public DatabaseRepositorioTipoProduto(    Int32IdentityGenerator<ByTypeIdentityScope<TipoProduto>> identityGenerator,
                                        CreateTableFactory<TipoProduto>    createTableFactory,
                                        ExistsFactory
                                        <
                                            TipoProduto,
                                            IdentidadeTipoProduto
                                        >   existsFactory,
                                        NameExistsFactory<TipoProduto> nameExistsFactory,

                                        InsertOneEntityFactory<TipoProduto>    insertOneFactory,
                                        FindOneEntityFactory
                                        <
                                            TipoProdutoSnapshot,
                                            IdentidadeTipoProduto
                                        >   findOneFactory,
                                        UpdateOneEntityFactory
                                            <TipoProdutoSnapshot>   updateOneFactory,
                                        DeleteOneEntityFactory
                                        <
                                            TipoProdutoSnapshot,
                                            IdentidadeTipoProduto
                                        >   deleteOneFactory,
                                        ConnectionManager   connectionManager)
        :   base(identityGenerator,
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
        /// Awaits the next Int32 from the type-scoped generator and wraps it, so identities are
        /// drawn from a sequence kept for TipoProduto alone.
        /// </summary>
        public async Task<IdentidadeTipoProduto> CriarNovaIdentidade(CancellationToken cancellationToken = default) =>
            new IdentidadeTipoProduto(await IdentityGenerator.NextId(cancellationToken).NoSync());

        /// <summary>
        /// Only nome.Valor reaches the query, so the check compares the plain string and ignores
        /// anything else in NomeEntidade.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) =>
            nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Explicit implementation of the read interface that forwards to the base Existe, so
        /// callers of either interface get the same existence check.
        /// </summary>
        Task<bool> RepositorioLeituraTipoProduto.Existe(IdentidadeTipoProduto identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
