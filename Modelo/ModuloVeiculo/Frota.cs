/*
 * Models a fleet as an identity, a name and an optional vehicle checklist that it refers to by
 * identity. Vehicles refer to their fleet by identity. Read and write repository contracts restore
 * a fleet and check its identity and name, and issue identities and add, save or remove fleets.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoFrota
{
    /// <summary>A fleet of vehicles, with the optional checklist its vehicles follow.</summary>
    public class Frota
    {
        /// <summary>
        /// Stores the three values unchecked. A null checklistVeiculo gives a fleet with no vehicle
        /// checklist.
        /// </summary>
        public Frota(IdentidadeFrota identidade, NomeEntidade nome, IdentidadeChecklistVeiculo checklistVeiculo)
        {
            Identidade = identidade;
            Nome = nome;
            ChecklistVeiculo = checklistVeiculo;
        }

        public IdentidadeFrota Identidade { get; }

        public NomeEntidade Nome { get; }

        /// <summary>Null when the fleet has no vehicle checklist.</summary>
        public IdentidadeChecklistVeiculo ChecklistVeiculo { get; }
    }

    public interface RepositorioLeituraFrota
    {
        Task<Frota> Restaurar(IdentidadeFrota identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeFrota identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// The name check takes no other key, so it covers every fleet.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioFrota
    {
        Task<IdentidadeFrota> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Frota frota, WorkContext context = null);

        Task Salvar(Frota frota, WorkContext context = null);

        Task Remover(Frota frota, WorkContext context = null);
    }
}
