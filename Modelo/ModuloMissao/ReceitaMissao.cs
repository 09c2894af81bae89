/*
 * Represents the use of a recipe in a mission as an immutable object. It is keyed by
 * IdentidadeReceitaMissao, which pairs a recipe identity with a mission identity, and it holds a
 * controller number, a dosage and a total product quantity. The key is composed, so
 * RepositorioReceitaMissao offers no CriarNovaIdentidade. The entry has no name, so the read
 * interface has no NomeExiste.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoReceitaMissao
{
    /// <summary>A recipe applied in a mission, with its controller, dosage and total product.</summary>
    public class ReceitaMissao
    {
        /// <summary>
        /// Copies each argument as given, and does not check dosage against total product.
        /// </summary>
        public ReceitaMissao(IdentidadeReceitaMissao identidade, NumeroControladorConfiguracao numeroControlador, Dosagem dosagem, QuantidadeProduto totalProduto)
        {
            Identidade = identidade;
            NumeroControlador = numeroControlador;
            Dosagem = dosagem;
            TotalProduto = totalProduto;
        }

        /// <summary>
        /// Record equality means the same recipe within the same mission always yields an equal
        /// identity.
        /// </summary>
        public IdentidadeReceitaMissao Identidade { get; }

        public NumeroControladorConfiguracao NumeroControlador { get; }

        public Dosagem Dosagem { get; }

        public QuantidadeProduto TotalProduto { get; }
    }

    public interface RepositorioLeituraReceitaMissao
    {
        Task<ReceitaMissao> Restaurar(IdentidadeReceitaMissao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeReceitaMissao identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Does not extend RepositorioLeituraReceitaMissao, so reads go through that interface.
    /// </summary>
    public interface RepositorioReceitaMissao
    {
        Task Adicionar(ReceitaMissao receita, WorkContext context = null);

        Task Salvar(ReceitaMissao receita, WorkContext context = null);

        Task Remover(ReceitaMissao receita, WorkContext context = null);
    }
}
