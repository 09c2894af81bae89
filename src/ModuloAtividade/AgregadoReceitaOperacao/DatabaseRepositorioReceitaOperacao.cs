/*
 * Stores and loads ReceitaOperacao links, each keyed by a pair of an IdentidadeReceita and an
 * IdentidadeOperacao. It passes its identity generator, query factories and connection manager
 * straight to the versioned repository base class. It adds no queries of its own; its only extra
 * member makes the base existence check reachable through the read-only interface.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoReceitaOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoReceitaOperacao {
    internal sealed class DatabaseRepositorioReceitaOperacao
        : BancoDadosRepositorioVersionadoComIdentidade<ReceitaOperacao, ReceitaOperacaoSnapshot, IdentidadeReceitaOperacao>
        , RepositorioReceitaOperacao
        , RepositorioLeituraReceitaOperacao {
        /// <summary>
        /// Every dependency goes to the base unchanged, so table creation, insert, find, update and
        /// delete work exactly as the base class defines them for this type.
        /// </summary>
        public DatabaseRepositorioReceitaOperacao(
            Int32IdentityGenerator<ByTypeIdentityScope<ReceitaOperacao>> identityGenerator,
            CreateTableFactory<ReceitaOperacao> createTableFactory,
            ExistsFactory<ReceitaOperacao, IdentidadeReceitaOperacao> existsFactory,
            InsertOneEntityFactory<ReceitaOperacao> insertOneFactory,
            FindOneEntityFactory<ReceitaOperacaoSnapshot, IdentidadeReceitaOperacao> findOneFactory,
            UpdateOneEntityFactory<ReceitaOperacaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ReceitaOperacaoSnapshot, IdentidadeReceitaOperacao> deleteOneFactory,
            ConnectionManager connectionManager
        ) : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager) {
        }

        /// <summary>
        /// Callers that hold only RepositorioLeituraReceitaOperacao reach the same base check,
        /// keyed on the composite identity.
        /// </summary>
        Task<bool> RepositorioLeituraReceitaOperacao.Existe(IdentidadeReceitaOperacao identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
