/*
 * Represents the link between a work front and a micro-plan as an object that holds only its
 * composite identity. A read repository restores the link or tests whether it exists, and a write
 * repository adds, saves or removes it. The caller builds the identity from the two parts, so the
 * write side has no new-identity call.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento
{
    /// <summary>The link between a work front and a micro-plan, keyed by the pair.</summary>
    public class FrenteTrabalhoMicroPlanejamento
    {
        /// <summary>
        /// The identity is a sealed record, so two links for the same work front and micro-plan
        /// have equal identities.
        /// </summary>
        public FrenteTrabalhoMicroPlanejamento(IdentidadeFrenteTrabalhoMicroPlanejamento identidade) => Identidade = identidade;

        public IdentidadeFrenteTrabalhoMicroPlanejamento Identidade { get; }
    }

    public interface RepositorioLeituraFrenteTrabalhoMicroPlanejamento
    {
        Task<FrenteTrabalhoMicroPlanejamento> Restaurar(IdentidadeFrenteTrabalhoMicroPlanejamento identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeFrenteTrabalhoMicroPlanejamento identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioFrenteTrabalhoMicroPlanejamento
    {
        Task Adicionar(FrenteTrabalhoMicroPlanejamento frenteTrabalhoMicroPlanejamento, WorkContext context = null);

        Task Salvar(FrenteTrabalhoMicroPlanejamento frenteTrabalhoMicroPlanejamento, WorkContext context = null);

        Task Remover(FrenteTrabalhoMicroPlanejamento frenteTrabalhoMicroPlanejamento, WorkContext context = null);
    }
}
