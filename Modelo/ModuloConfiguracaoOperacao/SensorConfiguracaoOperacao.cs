/*
 * Links a sensor event to an operation set-up, with a name and a sensor number. Its identity is
 * the composite IdentidadeSensorConfiguracaoOperacao record built from the set-up identity and the
 * sensor event identity. For that reason the write repository has no CriarNovaIdentidade.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao
{
    /// <summary>A sensor event linked to an operation set-up, with its name and sensor number.</summary>
    public class SensorConfiguracaoOperacao
    {
        /// <summary>
        /// Assigns values without checks, and any int is accepted inside NumeroSensor.
        /// </summary>
        public SensorConfiguracaoOperacao(IdentidadeSensorConfiguracaoOperacao identidade, NomeEntidade nome, NumeroSensor numeroSensor)
        {
            Identidade = identidade;
            Nome = nome;
            NumeroSensor = numeroSensor;
        }

        /// <summary>
        /// Being a record, two identities made from equal set-up and sensor event identities
        /// compare equal.
        /// </summary>
        public IdentidadeSensorConfiguracaoOperacao Identidade { get; }

        public NomeEntidade Nome { get; }

        public NumeroSensor NumeroSensor { get; }
    }

    public interface RepositorioLeituraSensorConfiguracaoOperacao
    {
        Task<SensorConfiguracaoOperacao> Restaurar(IdentidadeSensorConfiguracaoOperacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeSensorConfiguracaoOperacao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// There is no identity factory here; the caller composes the identity from existing identities
    /// before calling Adicionar.
    /// </summary>
    public interface RepositorioSensorConfiguracaoOperacao
    {
        Task Adicionar(SensorConfiguracaoOperacao sensorConfiguracaoOperacao, WorkContext context = null);

        Task Salvar(SensorConfiguracaoOperacao sensorConfiguracaoOperacao, WorkContext context = null);

        Task Remover(SensorConfiguracaoOperacao sensorConfiguracaoOperacao, WorkContext context = null);
    }
}
