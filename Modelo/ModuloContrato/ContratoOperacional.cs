/*
 * Holds an operational contract with identity, name, optional start and end dates, an open flag
 * and an application map. Its identity is built from a service order identity and an operation
 * identity, so the write repository issues no identities. ReceitaContratoOperacional refers to a
 * contract through IdentidadeReceitaContratoOperacional.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoOperacional
{
    /// <summary>The contract of an operation under a service order, with its application map.</summary>
    public class ContratoOperacional
    {
        /// <summary>
        /// Takes every value unchecked, including a map of any runtime type.
        /// </summary>
        public ContratoOperacional(IdentidadeContratoOperacional identidade, NomeEntidade nome, DateTime? dataInicio, DateTime? dataFim, bool estaAberto, object mapaAplicacao)
        {
            // Dates may be null, and their order is not checked.
            Identidade = identidade;
            Nome = nome;
            DataInicio = dataInicio;
            DataFim = dataFim;
            EstaAberto = estaAberto;
            MapaAplicacao = mapaAplicacao;
        }

        public IdentidadeContratoOperacional Identidade { get; }

        public NomeEntidade Nome { get; }

        public DateTime? DataInicio { get; }

        public DateTime? DataFim { get; }

        public bool EstaAberto { get; }

        /// <summary>The application map, as stored (bytes).</summary>
        public object MapaAplicacao { get; }
    }

    public interface RepositorioLeituraContratoOperacional
    {
        Task<ContratoOperacional> Restaurar(IdentidadeContratoOperacional identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeContratoOperacional identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// No identity factory exists, since the key is formed from existing service order and
    /// operation identities.
    /// </summary>
    public interface RepositorioContratoOperacional
    {
        Task Adicionar(ContratoOperacional contrato, WorkContext context = null);

        Task Salvar(ContratoOperacional contrato, WorkContext context = null);

        Task Remover(ContratoOperacional contrato, WorkContext context = null);
    }
}
