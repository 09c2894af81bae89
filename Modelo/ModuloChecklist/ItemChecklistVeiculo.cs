/*
 * Holds one vehicle checklist item as an immutable record of its own identity, its checklist's
 * identity and its name. It also declares a read contract for restoring items and checking
 * identity or name, and a write contract for issuing identities and adding, saving or removing
 * items.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistVeiculo
{
    /// <summary>One item of a vehicle checklist.</summary>
    public class ItemChecklistVeiculo
    {
        /// <summary>
        /// Keeps its arguments unchecked, so null values stay null.
        /// </summary>
        public ItemChecklistVeiculo(IdentidadeItemChecklistVeiculo identidade, IdentidadeChecklistVeiculo identidadeChecklistVeiculo, NomeEntidade nome)
        {
            Identidade = identidade;
            IdentidadeChecklistVeiculo = identidadeChecklistVeiculo;
            Nome = nome;
        }

        /// <summary>
        /// The properties have no setters, so a changed item reaches Salvar as a new instance
        /// carrying the same Identidade.
        /// </summary>
        public IdentidadeItemChecklistVeiculo Identidade { get; }

        public IdentidadeChecklistVeiculo IdentidadeChecklistVeiculo { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraItemChecklistVeiculo
    {
        Task<ItemChecklistVeiculo> Restaurar(IdentidadeItemChecklistVeiculo identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeItemChecklistVeiculo identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioItemChecklistVeiculo
    {
        /// <summary>
        /// Identities come from here rather than from the caller, unlike the sensor and contract
        /// types whose identities are composed from other identities.
        /// </summary>
        Task<IdentidadeItemChecklistVeiculo> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(ItemChecklistVeiculo itemChecklistVeiculo, WorkContext context = null);

        Task Salvar(ItemChecklistVeiculo itemChecklistVeiculo, WorkContext context = null);

        Task Remover(ItemChecklistVeiculo itemChecklistVeiculo, WorkContext context = null);
    }
}
