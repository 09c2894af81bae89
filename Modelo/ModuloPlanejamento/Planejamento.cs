/*
 * Models a plan with only an identity and a name. The plan sits at the top of the chain that runs
 * through micro-plans to service orders. The read contract restores a plan, checks whether its
 * identity exists and checks whether its name is taken. The write contract issues a fresh identity
 * and adds, saves or removes a plan.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoPlanejamento
{
    /// <summary>A plan.</summary>
    public class Planejamento
    {
        /// <summary>
        /// Keeps both values as given, without validation.
        /// </summary>
        public Planejamento(IdentidadePlanejamento identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadePlanejamento Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraPlanejamento
    {
        Task<Planejamento> Restaurar(IdentidadePlanejamento identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadePlanejamento identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Looks a plan up by NomeEntidade alone, with no identity, so it can answer before a plan
        /// is stored.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioPlanejamento
    {
        Task<IdentidadePlanejamento> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Planejamento planejamento, WorkContext context = null);

        Task Salvar(Planejamento planejamento, WorkContext context = null);

        Task Remover(Planejamento planejamento, WorkContext context = null);
    }
}
