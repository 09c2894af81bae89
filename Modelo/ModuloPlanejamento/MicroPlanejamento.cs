/*
 * Models a micro-plan that belongs to a plan through the plan's identity, not the plan object. It
 * declares read and write repository contracts for it. The read side restores by identity and
 * checks for existence by identity, full name or short name. The write side issues new identities
 * and adds, saves or removes a micro-plan, each call taking an optional WorkContext.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMicroPlanejamento
{
    /// <summary>A micro-plan of a plan; its short name is optional.</summary>
    public class MicroPlanejamento
    {
        /// <summary>
        /// Assigns all four values unchecked; nothing here rejects a null nomeCurto.
        /// </summary>
        public MicroPlanejamento(IdentidadeMicroPlanejamento identidade, IdentidadePlanejamento planejamento, NomeEntidade nome, NomeCurtoEntidade nomeCurto)
        {
            Identidade = identidade;
            Planejamento = planejamento;
            Nome = nome;
            NomeCurto = nomeCurto;
        }

        public IdentidadeMicroPlanejamento Identidade { get; }

        /// <summary>
        /// Only the identity of the parent plan is held, so reaching its name takes a call to the
        /// plan's read repository.
        /// </summary>
        public IdentidadePlanejamento Planejamento { get; }

        public NomeEntidade Nome { get; }

        public NomeCurtoEntidade NomeCurto { get; }
    }

    public interface RepositorioLeituraMicroPlanejamento
    {
        Task<MicroPlanejamento> Restaurar(IdentidadeMicroPlanejamento identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeMicroPlanejamento identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes a NomeCurtoEntidade, a type apart from NomeEntidade, so full and short names are
        /// checked by separate calls.
        /// </summary>
        Task<bool> NomeCurtoExiste(NomeCurtoEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioMicroPlanejamento
    {
        Task<IdentidadeMicroPlanejamento> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(MicroPlanejamento microPlanejamento, WorkContext context = null);

        Task Salvar(MicroPlanejamento microPlanejamento, WorkContext context = null);

        Task Remover(MicroPlanejamento microPlanejamento, WorkContext context = null);
    }
}
