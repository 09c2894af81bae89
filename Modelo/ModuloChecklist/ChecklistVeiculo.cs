/*
 * Models a checklist for vehicles as an identity and a name, in the same shape as
 * ChecklistImplemento. Its identity type is different, so the two kinds of checklist can't be
 * mixed up by id. The read interface restores and checks by identity or name. The write interface
 * creates identities and adds, saves or removes vehicle checklists.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistVeiculo
{
    /// <summary>A checklist that vehicles are checked against.</summary>
    public class ChecklistVeiculo
    {
        public ChecklistVeiculo(IdentidadeChecklistVeiculo identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadeChecklistVeiculo Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraChecklistVeiculo
    {
        Task<ChecklistVeiculo> Restaurar(IdentidadeChecklistVeiculo identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeChecklistVeiculo identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioChecklistVeiculo
    {
        /// <summary>
        /// Returns a fresh identity for a new checklist, to be used in the constructor before
        /// Adicionar.
        /// </summary>
        Task<IdentidadeChecklistVeiculo> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(ChecklistVeiculo checklistVeiculo, WorkContext context = null);

        Task Salvar(ChecklistVeiculo checklistVeiculo, WorkContext context = null);

        Task Remover(ChecklistVeiculo checklistVeiculo, WorkContext context = null);
    }
}
