/*
 * Defines a sensor event type as an immutable identity and name, which EventoSensor refers to by
 * identity. The write repository stands apart from the read repository. Creation runs through
 * CriarNovaIdentidade, then the constructor, then Adicionar. Any change means a new instance
 * passed to Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoSensor
{
    /// <summary>A type of sensor event.</summary>
    public class TipoEventoSensor
    {
        /// <summary>
        /// Copies both arguments into getter-only properties without checks.
        /// </summary>
        public TipoEventoSensor(IdentidadeTipoEventoSensor identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadeTipoEventoSensor Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraTipoEventoSensor
    {
        Task<TipoEventoSensor> Restaurar(IdentidadeTipoEventoSensor identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTipoEventoSensor identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// The only argument is a name, so nothing lets the check skip the type being renamed.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTipoEventoSensor
    {
        Task<IdentidadeTipoEventoSensor> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(TipoEventoSensor tipoEventoSensor, WorkContext context = null);

        Task Salvar(TipoEventoSensor tipoEventoSensor, WorkContext context = null);

        Task Remover(TipoEventoSensor tipoEventoSensor, WorkContext context = null);
    }
}
