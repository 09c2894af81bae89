/*
 * Models a checklist for implements as an identity and a name. TipoImplemento points to one
 * through IdentidadeChecklistImplemento. The read interface restores and checks by identity or
 * name. The write interface, which does not extend it, creates identities and adds, saves or
 * removes checklists.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistImplemento
{
    /// <summary>A checklist that implements are checked against.</summary>
    public class ChecklistImplemento
    {
        public ChecklistImplemento(IdentidadeChecklistImplemento identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadeChecklistImplemento Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraChecklistImplemento
    {
        Task<ChecklistImplemento> Restaurar(IdentidadeChecklistImplemento identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeChecklistImplemento identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Checks the name alone, so two checklists can be kept from sharing a name before one is
        /// added.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioChecklistImplemento
    {
        Task<IdentidadeChecklistImplemento> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(ChecklistImplemento checklistImplemento, WorkContext context = null);

        Task Salvar(ChecklistImplemento checklistImplemento, WorkContext context = null);

        Task Remover(ChecklistImplemento checklistImplemento, WorkContext context = null);
    }
}
