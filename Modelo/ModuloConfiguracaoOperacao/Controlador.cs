/*
 * Represents a controller attached to an application product section, holding its identity, the
 * section's identity, a name and its controller number within the set-up. Repositories split
 * reading (restore, existence, name check) from writing (new identity, add, save, remove).
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoControlador
{
    /// <summary>A controller of an application product section, with its number in the set-up.</summary>
    public class Controlador
    {
        /// <summary>
        /// Assigns the four values without validation, so a null section or number is accepted.
        /// </summary>
        public Controlador(IdentidadeControlador identidade, IdentidadeSecaoProdutoAplicacao secaoProdutoAplicacao, NomeEntidade nome, NumeroControladorConfiguracao numeroControlador)
        {
            Identidade = identidade;
            SecaoProdutoAplicacao = secaoProdutoAplicacao;
            Nome = nome;
            NumeroControlador = numeroControlador;
        }

        public IdentidadeControlador Identidade { get; }

        public IdentidadeSecaoProdutoAplicacao SecaoProdutoAplicacao { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// The same NumeroControladorConfiguracao type is also held by ReceitaContratoOperacional,
        /// so a recipe and a controller can be matched on this number.
        /// </summary>
        public NumeroControladorConfiguracao NumeroControlador { get; }
    }

    public interface RepositorioLeituraControlador
    {
        Task<Controlador> Restaurar(IdentidadeControlador identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeControlador identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioControlador
    {
        /// <summary>
        /// Callers obtain the identity here before constructing the controller and passing it to
        /// Adicionar.
        /// </summary>
        Task<IdentidadeControlador> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Controlador controlador, WorkContext context = null);

        Task Salvar(Controlador controlador, WorkContext context = null);

        Task Remover(Controlador controlador, WorkContext context = null);
    }
}
