/*
 * Stores and loads fleet aggregates in a database by extending a versioned repository base with
 * identity, which receives every injected factory except the name-existence one. The constructor
 * builds a name-existence query once from its factory and keeps it for all later NomeExiste calls.
 * New fleet identities come from an integer generator scoped to the Frota type, and each generated
 * number is wrapped in an IdentidadeFrota. The read-only interface's existence check is routed to
 * the inherited Existe, so writers and readers share one existence test.
 */
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoFrota;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoVeiculo;
using Solribex.Dominio.Aplicacao;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.AgregadoFrota
{
    /// <summary>
    /// Classe de definição do repositório de frotas sobre banco de dados.
    /// </summary>
    internal sealed class DatabaseRepositorioFrota :
        BancoDadosRepositorioVersionadoComIdentidade<Frota, FrotaSnapshot, IdentidadeFrota>,
        RepositorioFrota,
        RepositorioLeituraFrota
    {
        /// <summary>
        /// Query that takes a name string and returns whether a fleet with that name exists. It is
        /// created in the constructor and reused by every NomeExiste call.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        #region construtores

        /// <summary>
        /// Every factory except nameExistsFactory goes to the base class, which also receives the
        /// identity generator and connection manager. nameExistsFactory is used only here, to build
        /// the name-existence query.
        /// </summary>
        public DatabaseRepositorioFrota(Int32IdentityGenerator<ByTypeIdentityScope<Frota>> identityGenerator,
                                        CreateTableFactory<Frota> createTableFactory,
                                        ExistsFactory<Frota, IdentidadeFrota> existsFactory,
                                        NameExistsFactory<Frota> nameExistsFactory,
                                        InsertOneEntityFactory<Frota> insertOneFactory,
                                        FindOneEntityFactory<FrotaSnapshot, IdentidadeFrota> findOneFactory,
                                        UpdateOneEntityFactory<FrotaSnapshot> updateOneFactory,
                                        DeleteOneEntityFactory<FrotaSnapshot, IdentidadeFrota> deleteOneFactory,
                                        ConnectionManager connectionManager) : base(identityGenerator,
                                                                                             createTableFactory,
                                                                                             existsFactory,
                                                                                             insertOneFactory,
                                                                                             findOneFactory,
                                                                                             updateOneFactory,
                                                                                             deleteOneFactory,
                                                                                             connectionManager)
        {
            // Create is called once per repository instance, so repeated NomeExiste calls run the
            // same query object.
            nameExistsQuery = nameExistsFactory.Create();
        }

        #endregion
        #region RepositorioFrota (geração de identidade)

        /// <summary>
        /// Awaits the next integer from the generator scoped to Frota and wraps it as a fleet
        /// identity. Cancellation is passed straight to the generator.
        /// </summary>
        public async Task<IdentidadeFrota> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            int valor = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeFrota(valor);
        }

        #endregion
        #region RepositorioFrota (repositoryAdapter)

        /// <summary>
        /// Only the raw string in nome.Valor reaches the query, and its boolean result is returned
        /// as is.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default) => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        #endregion
        #region RepositorioLeituraFrota

        /// <summary>
        /// Explicit interface member whose body resolves to the inherited Existe, since no other
        /// Existe is declared in this class. A caller holding RepositorioLeituraFrota therefore
        /// gets the same check as the write-side repository.
        /// </summary>
        Task<bool> RepositorioLeituraFrota.Existe(IdentidadeFrota identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);

        #endregion
    }
}
