/*
 * Holds a tactical contract with identity, name, optional start and end dates and an open flag.
 * The identity pairs a micro-plan with an activity. Reading and writing go through separate
 * repository contracts, and the write side has no identity factory.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoTatico
{
    /// <summary>The contract of an activity under a micro-plan.</summary>
    public class ContratoTatico
    {
        /// <summary>
        /// Both dates are nullable and unchecked against each other.
        /// </summary>
        public ContratoTatico(IdentidadeContratoTatico identidade, NomeEntidade nome, DateTime? dataInicio, DateTime? dataFim, bool estaAberto)
        {
            Identidade = identidade;
            Nome = nome;
            DataInicio = dataInicio;
            DataFim = dataFim;
            EstaAberto = estaAberto;
        }

        public IdentidadeContratoTatico Identidade { get; }

        public NomeEntidade Nome { get; }

        public DateTime? DataInicio { get; }

        public DateTime? DataFim { get; }

        public bool EstaAberto { get; }
    }

    public interface RepositorioLeituraContratoTatico
    {
        Task<ContratoTatico> Restaurar(IdentidadeContratoTatico identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeContratoTatico identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// The caller builds the identity from micro-plan and activity identities before calling
    /// Adicionar.
    /// </summary>
    public interface RepositorioContratoTatico
    {
        Task Adicionar(ContratoTatico contrato, WorkContext context = null);

        Task Salvar(ContratoTatico contrato, WorkContext context = null);

        Task Remover(ContratoTatico contrato, WorkContext context = null);
    }
}
