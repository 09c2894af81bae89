/*
 * Records a driver as the pairing of a person and a vehicle, keyed by that pair, together with the
 * date the pairing was created. Repositories restore it, test it, and add, save or remove it. The
 * pair itself is the key, so no new-identity call exists.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMotorista
{
    /// <summary>A driver: a person on a vehicle, since its creation date.</summary>
    public class Motorista
    {
        /// <summary>
        /// Takes the creation date as a plain DateTime, unlike OrdemServico, which wraps its date
        /// in DataCriacaoOrdemServico.
        /// </summary>
        public Motorista(IdentidadeMotorista identidade, DateTime dataCriacao)
        {
            Identidade = identidade;
            DataCriacao = dataCriacao;
        }

        public IdentidadeMotorista Identidade { get; }

        public DateTime DataCriacao { get; }
    }

    public interface RepositorioLeituraMotorista
    {
        Task<Motorista> Restaurar(IdentidadeMotorista identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeMotorista identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioMotorista
    {
        Task Adicionar(Motorista motorista, WorkContext context = null);

        Task Salvar(Motorista motorista, WorkContext context = null);

        Task Remover(Motorista motorista, WorkContext context = null);
    }
}
