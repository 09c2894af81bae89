/*
 * Represents an expense event as an immutable object. It carries its expense type's identity, a
 * name, a unit of measure and a default value. Creating one needs an identity from
 * RepositorioEventoGasto.CriarNovaIdentidade before construction, then a call to Adicionar. Reads
 * use RepositorioLeituraEventoGasto, which the write interface does not extend.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoGasto
{
    /// <summary>An expense event of a type, measured in a unit, with an optional default value.</summary>
    public class EventoGasto
    {
        /// <summary>
        /// Stores every argument unchanged, including a null ValorPadrao, and performs no
        /// validation.
        /// </summary>
        public EventoGasto(IdentidadeEventoGasto identidade, IdentidadeTipoEventoGasto identidadeTipoEventoGasto, NomeEntidade nome, UnidadeMedida unidadeMedida, ValorPadrao valorPadrao)
        {
            Identidade = identidade;
            TipoEventoGasto = identidadeTipoEventoGasto;
            Nome = nome;
            UnidadeMedida = unidadeMedida;
            ValorPadrao = valorPadrao;
        }

        public IdentidadeEventoGasto Identidade { get; }

        /// <summary>
        /// Holds only the identity of a TipoEventoGasto. To resolve it, use
        /// RepositorioLeituraTipoEventoGasto.Restaurar.
        /// </summary>
        public IdentidadeTipoEventoGasto TipoEventoGasto { get; }

        public NomeEntidade Nome { get; }

        public UnidadeMedida UnidadeMedida { get; }

        /// <summary>
        /// A value such as 0.1 is kept at float precision, so exact comparisons with decimal
        /// figures may not match.
        /// </summary>
        public ValorPadrao ValorPadrao { get; }
    }

    public interface RepositorioLeituraEventoGasto
    {
        Task<EventoGasto> Restaurar(IdentidadeEventoGasto identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeEventoGasto identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioEventoGasto
    {
        Task<IdentidadeEventoGasto> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(EventoGasto eventoGasto, WorkContext context = null);

        Task Salvar(EventoGasto eventoGasto, WorkContext context = null);

        Task Remover(EventoGasto eventoGasto, WorkContext context = null);
    }
}
