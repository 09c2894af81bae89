/*
 * Models a sensor event as an immutable object with its sensor type's identity, a name, a unit and
 * a default value. RepositorioEventoSensor extends RepositorioLeituraEventoSensor, so one instance
 * can create an identity, check NomeExiste, restore and write. The usual order is
 * CriarNovaIdentidade, then the constructor, then Adicionar. Changes after that need a new
 * instance passed to Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoSensor
{
    /// <summary>A sensor event of a type, measured in a unit, with an optional default value.</summary>
    public class EventoSensor
    {
        /// <summary>
        /// Every argument is stored as given, and a null ValorPadrao is allowed.
        /// </summary>
        public EventoSensor(IdentidadeEventoSensor identidade, IdentidadeTipoEventoSensor identidadeTipoEventoSensor, NomeEntidade nome, UnidadeMedida unidadeMedida, ValorPadrao valorPadrao)
        {
            Identidade = identidade;
            TipoEventoSensor = identidadeTipoEventoSensor;
            Nome = nome;
            UnidadeMedida = unidadeMedida;
            ValorPadrao = valorPadrao;
        }

        public IdentidadeEventoSensor Identidade { get; }

        /// <summary>
        /// An identity only; the sensor type object comes from
        /// RepositorioLeituraTipoEventoSensor.Restaurar.
        /// </summary>
        public IdentidadeTipoEventoSensor TipoEventoSensor { get; }

        public NomeEntidade Nome { get; }

        public UnidadeMedida UnidadeMedida { get; }

        public ValorPadrao ValorPadrao { get; }
    }

    public interface RepositorioLeituraEventoSensor
    {
        Task<EventoSensor> Restaurar(IdentidadeEventoSensor identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeEventoSensor identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Inherits Restaurar, Existe and NomeExiste, so its implementers must supply the read methods
    /// as well as the write methods.
    /// </summary>
    public interface RepositorioEventoSensor : RepositorioLeituraEventoSensor
    {
        Task<IdentidadeEventoSensor> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(EventoSensor eventoSensor, WorkContext context = null);

        Task Salvar(EventoSensor eventoSensor, WorkContext context = null);

        Task Remover(EventoSensor eventoSensor, WorkContext context = null);
    }
}
