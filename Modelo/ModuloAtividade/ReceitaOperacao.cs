/*
 * Models the use of a recipe in an operation as an entity holding only its composite identity.
 * Recording or deleting the link is done by adding or removing it. Lookups and writes all go by
 * the recipe and operation pair, and no identity creation is offered.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoReceitaOperacao
{
    /// <summary>A recipe used in an operation.</summary>
    public class ReceitaOperacao
    {
        /// <summary>
        /// The identity is the whole state, so two instances with equal keys describe the same
        /// link.
        /// </summary>
        public ReceitaOperacao(IdentidadeReceitaOperacao identidade) => Identidade = identidade;

        public IdentidadeReceitaOperacao Identidade { get; }
    }

    public interface RepositorioLeituraReceitaOperacao
    {
        Task<ReceitaOperacao> Restaurar(IdentidadeReceitaOperacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeReceitaOperacao identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioReceitaOperacao
    {
        Task Adicionar(ReceitaOperacao receitaOperacao, WorkContext context = null);

        Task Salvar(ReceitaOperacao receitaOperacao, WorkContext context = null);

        Task Remover(ReceitaOperacao receitaOperacao, WorkContext context = null);
    }
}
