/*
 * Describes an operation set-up as an immutable holder of its identity, the identity of the
 * operation it belongs to, and its name. It pairs that holder with a read repository and a write
 * repository. Products, sensors and controllers elsewhere in this module point back to a set-up
 * through IdentidadeConfiguracaoOperacao.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao
{
    /// <summary>The set-up of an operation.</summary>
    public class ConfiguracaoOperacao
    {
        /// <summary>
        /// The operation is linked by identity only, so building a set-up does not load or check
        /// the operation.
        /// </summary>
        public ConfiguracaoOperacao(IdentidadeConfiguracaoOperacao identidade, IdentidadeOperacao operacao, NomeEntidade nome)
        {
            Identidade = identidade;
            Operacao = operacao;
            Nome = nome;
        }

        public IdentidadeConfiguracaoOperacao Identidade { get; }

        public IdentidadeOperacao Operacao { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraConfiguracaoOperacao
    {
        Task<ConfiguracaoOperacao> Restaurar(IdentidadeConfiguracaoOperacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeConfiguracaoOperacao identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// The check takes only a name, and its signature has no operation or identity to narrow
        /// it.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioConfiguracaoOperacao
    {
        Task<IdentidadeConfiguracaoOperacao> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(ConfiguracaoOperacao configuracaoOperacao, WorkContext context = null);

        Task Salvar(ConfiguracaoOperacao configuracaoOperacao, WorkContext context = null);

        Task Remover(ConfiguracaoOperacao configuracaoOperacao, WorkContext context = null);
    }
}
