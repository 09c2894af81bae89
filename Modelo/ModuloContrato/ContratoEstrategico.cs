/*
 * Holds a strategic contract as an immutable identity, name, optional start and end dates and an
 * open flag. Its identity pairs a plan with an activity type, so no identity factory is declared.
 * Read and write repositories restore, check, add, save and remove contracts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoEstrategico
{
    /// <summary>The contract of an activity type under a plan.</summary>
    public class ContratoEstrategico
    {
        /// <summary>
        /// Both dates may be null, and nothing checks that the start precedes the end.
        /// </summary>
        public ContratoEstrategico(IdentidadeContratoEstrategico identidade, NomeEntidade nome, DateTime? dataInicio, DateTime? dataFim, bool estaAberto)
        {
            Identidade = identidade;
            Nome = nome;
            DataInicio = dataInicio;
            DataFim = dataFim;
            EstaAberto = estaAberto;
        }

        public IdentidadeContratoEstrategico Identidade { get; }

        public NomeEntidade Nome { get; }

        public DateTime? DataInicio { get; }

        public DateTime? DataFim { get; }

        public bool EstaAberto { get; }
    }

    public interface RepositorioLeituraContratoEstrategico
    {
        Task<ContratoEstrategico> Restaurar(IdentidadeContratoEstrategico identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeContratoEstrategico identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// The contract's key is composed from plan and activity type identities, so only add, save and
    /// remove are declared.
    /// </summary>
    public interface RepositorioContratoEstrategico
    {
        Task Adicionar(ContratoEstrategico contrato, WorkContext context = null);

        Task Salvar(ContratoEstrategico contrato, WorkContext context = null);

        Task Remover(ContratoEstrategico contrato, WorkContext context = null);
    }
}
