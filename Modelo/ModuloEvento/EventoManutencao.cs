/*
 * Holds a maintenance event as an immutable object. It contains the identity of its maintenance
 * type, a name, the unit its value uses and an optional default. It also declares separate read
 * and write repositories. The write side needs an identity from CriarNovaIdentidade before the
 * constructor can run; after that, the object goes to Adicionar. Later changes require a new
 * instance passed to Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoManutencao
{
    /// <summary>A maintenance event of a type, measured in a unit, with an optional default value.</summary>
    public class EventoManutencao
    {
        /// <summary>
        /// Copies arguments straight into properties, so a null type identity or name is accepted
        /// without error.
        /// </summary>
        public EventoManutencao(IdentidadeEventoManutencao identidade, IdentidadeTipoEventoManutencao identidadeTipoEventoManutencao, NomeEntidade nome, UnidadeMedida unidadeMedida, ValorPadrao valorPadrao)
        {
            Identidade = identidade;
            TipoEventoManutencao = identidadeTipoEventoManutencao;
            Nome = nome;
            UnidadeMedida = unidadeMedida;
            ValorPadrao = valorPadrao;
        }

        public IdentidadeEventoManutencao Identidade { get; }

        public IdentidadeTipoEventoManutencao TipoEventoManutencao { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// UnidadeMedida is Unidade, Hora, Litro or Quilometro. A default-initialized value is
        /// Unidade because it is the first member.
        /// </summary>
        public UnidadeMedida UnidadeMedida { get; }

        public ValorPadrao ValorPadrao { get; }
    }

    public interface RepositorioLeituraEventoManutencao
    {
        Task<EventoManutencao> Restaurar(IdentidadeEventoManutencao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeEventoManutencao identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Checks a name alone, with no identity that would let it skip the event being edited.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioEventoManutencao
    {
        Task<IdentidadeEventoManutencao> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(EventoManutencao eventoManutencao, WorkContext context = null);

        Task Salvar(EventoManutencao eventoManutencao, WorkContext context = null);

        Task Remover(EventoManutencao eventoManutencao, WorkContext context = null);
    }
}
