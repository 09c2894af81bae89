/*
 * Defines an occupation event type by an identity, a name and a classification of how its time
 * counts: Produtiva, Improdutiva or Parada. EventoOcupacao refers to this type by identity, so an
 * event's classification is read through the type. Instances are immutable. To create one, get an
 * identity from CriarNovaIdentidade before construction, then call Adicionar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoOcupacao
{
    /// <summary>A type of occupation event, with how its time is classified.</summary>
    public class TipoEventoOcupacao
    {
        /// <summary>
        /// Stores all three arguments as given.
        /// </summary>
        public TipoEventoOcupacao(IdentidadeTipoEventoOcupacao identidade, NomeEntidade nome, ClassificacaoTipoEventoOcupacao classificacao)
        {
            Identidade = identidade;
            Nome = nome;
            Classificacao = classificacao;
        }

        public IdentidadeTipoEventoOcupacao Identidade { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// A default-initialized Classificacao is Produtiva, because it is the first member of the
        /// enum.
        /// </summary>
        public ClassificacaoTipoEventoOcupacao Classificacao { get; }
    }

    public interface RepositorioLeituraTipoEventoOcupacao
    {
        Task<TipoEventoOcupacao> Restaurar(IdentidadeTipoEventoOcupacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTipoEventoOcupacao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Does not inherit the read methods; those come from RepositorioLeituraTipoEventoOcupacao.
    /// </summary>
    public interface RepositorioTipoEventoOcupacao
    {
        Task<IdentidadeTipoEventoOcupacao> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(TipoEventoOcupacao tipoEventoOcupacao, WorkContext context = null);

        Task Salvar(TipoEventoOcupacao tipoEventoOcupacao, WorkContext context = null);

        Task Remover(TipoEventoOcupacao tipoEventoOcupacao, WorkContext context = null);
    }
}
