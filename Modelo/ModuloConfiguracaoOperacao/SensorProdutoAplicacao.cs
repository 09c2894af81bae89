/*
 * Links a sensor event to an application product, with a name and a sensor number. It is keyed by
 * IdentidadeSensorProdutoAplicacao, the record pairing product identity and sensor event identity.
 * Read and write repositories mirror the other sensor links.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao
{
    /// <summary>A sensor event linked to an application product, with its name and sensor number.</summary>
    public class SensorProdutoAplicacao
    {
        /// <summary>
        /// Keeps its arguments unchecked, including whatever int NumeroSensor wraps.
        /// </summary>
        public SensorProdutoAplicacao(IdentidadeSensorProdutoAplicacao identidade, NomeEntidade nome, NumeroSensor numeroSensor)
        {
            Identidade = identidade;
            Nome = nome;
            NumeroSensor = numeroSensor;
        }

        /// <summary>
        /// Two identities built from equal product and sensor event identities are equal as
        /// records.
        /// </summary>
        public IdentidadeSensorProdutoAplicacao Identidade { get; }

        public NomeEntidade Nome { get; }

        public NumeroSensor NumeroSensor { get; }
    }

    public interface RepositorioLeituraSensorProdutoAplicacao
    {
        Task<SensorProdutoAplicacao> Restaurar(IdentidadeSensorProdutoAplicacao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeSensorProdutoAplicacao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// The caller composes the identity before Adicionar, since this interface issues no
    /// identities.
    /// </summary>
    public interface RepositorioSensorProdutoAplicacao
    {
        Task Adicionar(SensorProdutoAplicacao sensorProdutoAplicacao, WorkContext context = null);

        Task Salvar(SensorProdutoAplicacao sensorProdutoAplicacao, WorkContext context = null);

        Task Remover(SensorProdutoAplicacao sensorProdutoAplicacao, WorkContext context = null);
    }
}
