/*
 * Represents an occupation event as an immutable object with its type's identity, a name and a
 * unit of measure. Unlike the alarm, expense, maintenance and sensor events, it has no
 * ValorPadrao. How its time counts comes from the Classificacao of the TipoEventoOcupacao that its
 * TipoEventoOcupacao identity refers to. Creation order: CriarNovaIdentidade, then the
 * constructor, then Adicionar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoOcupacao
{
    /// <summary>An occupation event of a type, measured in a unit.</summary>
    public class EventoOcupacao
    {
        /// <summary>
        /// Takes four arguments and stores them without checks, so the type identity may point to a
        /// type that does not exist.
        /// </summary>
        public EventoOcupacao(IdentidadeEventoOcupacao identidade, IdentidadeTipoEventoOcupacao identidadeTipoEventoOcupacao, NomeEntidade nome, UnidadeMedida unidadeMedida)
        {
            Identidade = identidade;
            TipoEventoOcupacao = identidadeTipoEventoOcupacao;
            Nome = nome;
            UnidadeMedida = unidadeMedida;
        }

        public IdentidadeEventoOcupacao Identidade { get; }

        public IdentidadeTipoEventoOcupacao TipoEventoOcupacao { get; }

        public NomeEntidade Nome { get; }

        public UnidadeMedida UnidadeMedida { get; }
    }

    public interface RepositorioLeituraEventoOcupacao
    {
        Task<EventoOcupacao> Restaurar(IdentidadeEventoOcupacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeEventoOcupacao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Does not extend RepositorioLeituraEventoOcupacao, so restoring and existence checks need the
    /// read interface.
    /// </summary>
    public interface RepositorioEventoOcupacao
    {
        Task<IdentidadeEventoOcupacao> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(EventoOcupacao eventoOcupacao, WorkContext context = null);

        Task Salvar(EventoOcupacao eventoOcupacao, WorkContext context = null);

        Task Remover(EventoOcupacao eventoOcupacao, WorkContext context = null);
    }
}
