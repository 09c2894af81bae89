/*
 * Links a sensor event to a controller, with a name and a sensor number. Its identity is
 * IdentidadeSensorControlador, a record of the controller identity and the sensor event identity.
 * The write repository therefore only adds, saves and removes.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorControlador
{
    /// <summary>A sensor event linked to a controller, with its name and sensor number.</summary>
    public class SensorControlador
    {
        /// <summary>
        /// Stores the arguments as given, with no checks.
        /// </summary>
        public SensorControlador(IdentidadeSensorControlador identidade, NomeEntidade nome, NumeroSensor numeroSensor)
        {
            Identidade = identidade;
            Nome = nome;
            NumeroSensor = numeroSensor;
        }

        /// <summary>
        /// Record equality means equal controller and sensor event parts give equal identities.
        /// </summary>
        public IdentidadeSensorControlador Identidade { get; }

        public NomeEntidade Nome { get; }

        public NumeroSensor NumeroSensor { get; }
    }

    public interface RepositorioLeituraSensorControlador
    {
        Task<SensorControlador> Restaurar(IdentidadeSensorControlador identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeSensorControlador identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Identities are built by the caller from the controller and sensor event, so no
    /// CriarNovaIdentidade exists here.
    /// </summary>
    public interface RepositorioSensorControlador
    {
        Task Adicionar(SensorControlador sensorControlador, WorkContext context = null);

        Task Salvar(SensorControlador sensorControlador, WorkContext context = null);

        Task Remover(SensorControlador sensorControlador, WorkContext context = null);
    }
}
