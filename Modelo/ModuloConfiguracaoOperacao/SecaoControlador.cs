/*
 * Models one section of a controller with its identity, owning controller identity, name, two
 * positional offsets and a width. The section is immutable once built. Separate read and write
 * repository contracts restore, check, create identities for, add, save and remove sections.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoControlador
{
    /// <summary>A section of a controller, with its X/Y offsets and its width.</summary>
    public class SecaoControlador
    {
        /// <summary>
        /// Takes the values as given, with no check on sign, range or nulls, so a negative width or
        /// offset is kept.
        /// </summary>
        public SecaoControlador(IdentidadeSecaoControlador identidade, IdentidadeControlador controlador, NomeEntidade nome, float deslocamentoX, float deslocamentoY, Metre largura)
        {
            Identidade = identidade;
            Controlador = controlador;
            Nome = nome;
            DeslocamentoX = deslocamentoX;
            DeslocamentoY = deslocamentoY;
            Largura = largura;
        }

        public IdentidadeSecaoControlador Identidade { get; }

        public IdentidadeControlador Controlador { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// The offsets are plain floats with no unit type attached, unlike Largura, which uses
        /// Metre.
        /// </summary>
        public float DeslocamentoX { get; }

        public float DeslocamentoY { get; }

        /// <summary>
        /// The width carries its unit through the Metre type instead of a bare number.
        /// </summary>
        public Metre Largura { get; }
    }

    public interface RepositorioLeituraSecaoControlador
    {
        Task<SecaoControlador> Restaurar(IdentidadeSecaoControlador identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeSecaoControlador identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSecaoControlador
    {
        /// <summary>
        /// New sections obtain their identity here before construction.
        /// </summary>
        Task<IdentidadeSecaoControlador> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(SecaoControlador secaoControlador, WorkContext context = null);

        Task Salvar(SecaoControlador secaoControlador, WorkContext context = null);

        Task Remover(SecaoControlador secaoControlador, WorkContext context = null);
    }
}
