/*
 * Links a sensor event to an application product section, with a name and a sensor number. The
 * identity is IdentidadeSensorSecaoProdutoAplicacao, a record of the section identity and the
 * sensor event identity. The write repository has no identity factory for that reason.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao
{
    /// <summary>A sensor event linked to an application product section, with its name and sensor number.</summary>
    public class SensorSecaoProdutoAplicacao
    {
        /// <summary>
        /// Stores the three values with no validation.
        /// </summary>
        public SensorSecaoProdutoAplicacao(IdentidadeSensorSecaoProdutoAplicacao identidade, NomeEntidade nome, NumeroSensor numeroSensor)
        {
            Identidade = identidade;
            Nome = nome;
            NumeroSensor = numeroSensor;
        }

        /// <summary>
        /// Record value equality makes identities built from the same section and sensor event
        /// compare equal.
        /// </summary>
        public IdentidadeSensorSecaoProdutoAplicacao Identidade { get; }

        public NomeEntidade Nome { get; }

        public NumeroSensor NumeroSensor { get; }
    }

    public interface RepositorioLeituraSensorSecaoProdutoAplicacao
    {
        Task<SensorSecaoProdutoAplicacao> Restaurar(IdentidadeSensorSecaoProdutoAplicacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeSensorSecaoProdutoAplicacao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Adding a link first requires both the section identity and the sensor event identity, so the
    /// caller can compose the key.
    /// </summary>
    public interface RepositorioSensorSecaoProdutoAplicacao
    {
        Task Adicionar(SensorSecaoProdutoAplicacao sensorSecaoProdutoAplicacao, WorkContext context = null);

        Task Salvar(SensorSecaoProdutoAplicacao sensorSecaoProdutoAplicacao, WorkContext context = null);

        Task Remover(SensorSecaoProdutoAplicacao sensorSecaoProdutoAplicacao, WorkContext context = null);
    }
}
