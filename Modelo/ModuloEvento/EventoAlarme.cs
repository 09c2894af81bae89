/*
 * Models an alarm event as an immutable object. It holds its type's identity, a name, the unit its
 * value is measured in, and a default value. To reach the type itself, pass TipoEventoAlarme to
 * RepositorioLeituraTipoEventoAlarme.Restaurar. A new event follows this order:
 * CriarNovaIdentidade, then the constructor, then Adicionar. The write interface does not inherit
 * the read methods.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoAlarme
{
    /// <summary>An alarm event of a type, measured in a unit, with an optional default value.</summary>
    public class EventoAlarme
    {
        /// <summary>
        /// The type argument is stored in TipoEventoAlarme as an identity, not as the type object,
        /// and nothing confirms that such a type exists.
        /// </summary>
        public EventoAlarme(IdentidadeEventoAlarme identidade, IdentidadeTipoEventoAlarme identidadeTipoEventoAlarme, NomeEntidade nome, UnidadeMedida unidadeMedida, ValorPadrao valorPadrao)
        {
            Identidade = identidade;
            TipoEventoAlarme = identidadeTipoEventoAlarme;
            Nome = nome;
            UnidadeMedida = unidadeMedida;
            ValorPadrao = valorPadrao;
        }

        public IdentidadeEventoAlarme Identidade { get; }

        public IdentidadeTipoEventoAlarme TipoEventoAlarme { get; }

        public NomeEntidade Nome { get; }

        public UnidadeMedida UnidadeMedida { get; }

        /// <summary>
        /// ValorPadrao is a record holding one float. Being a reference, it may be null, and the
        /// constructor accepts that.
        /// </summary>
        public ValorPadrao ValorPadrao { get; }
    }

    public interface RepositorioLeituraEventoAlarme
    {
        Task<EventoAlarme> Restaurar(IdentidadeEventoAlarme identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeEventoAlarme identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioEventoAlarme
    {
        Task<IdentidadeEventoAlarme> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(EventoAlarme eventoAlarme, WorkContext context = null);

        Task Salvar(EventoAlarme eventoAlarme, WorkContext context = null);

        Task Remover(EventoAlarme eventoAlarme, WorkContext context = null);
    }
}
