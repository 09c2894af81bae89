/*
 * Records a recipe applied under an operational contract, with a controller number, a dosage and
 * the total product. Its identity combines the recipe identity with the operational contract
 * identity. Because the type has no name, the read repository offers only restore and existence
 * checks, and the write repository only adds, saves and removes.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoReceitaContratoOperacional
{
    /// <summary>A recipe applied under an operational contract, with its controller, dosage and total product.</summary>
    public class ReceitaContratoOperacional
    {
        /// <summary>
        /// Stores the values as given, and Dosagem and QuantidadeProduto wrap plain floats, so
        /// negative or zero amounts pass through.
        /// </summary>
        public ReceitaContratoOperacional(IdentidadeReceitaContratoOperacional identidade, NumeroControladorConfiguracao numeroControlador, Dosagem dosagem, QuantidadeProduto totalProduto)
        {
            Identidade = identidade;
            NumeroControlador = numeroControlador;
            Dosagem = dosagem;
            TotalProduto = totalProduto;
        }

        public IdentidadeReceitaContratoOperacional Identidade { get; }

        /// <summary>
        /// This number has the same type as Controlador.NumeroControlador, which is how a recipe
        /// refers to a controller in the set-up.
        /// </summary>
        public NumeroControladorConfiguracao NumeroControlador { get; }

        public Dosagem Dosagem { get; }

        public QuantidadeProduto TotalProduto { get; }
    }

    /// <summary>
    /// The interface has no NomeExiste, because this type has no name.
    /// </summary>
    public interface RepositorioLeituraReceitaContratoOperacional
    {
        Task<ReceitaContratoOperacional> Restaurar(IdentidadeReceitaContratoOperacional identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeReceitaContratoOperacional identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// No identity factory is needed, because the key is composed from the recipe and contract
    /// identities.
    /// </summary>
    public interface RepositorioReceitaContratoOperacional
    {
        Task Adicionar(ReceitaContratoOperacional receita, WorkContext context = null);

        Task Salvar(ReceitaContratoOperacional receita, WorkContext context = null);

        Task Remover(ReceitaContratoOperacional receita, WorkContext context = null);
    }
}
