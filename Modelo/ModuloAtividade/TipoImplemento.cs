/*
 * Models a kind of implement as an identity, a name and the identity of the checklist its
 * implements go through. The read interface restores and checks by identity or name. The write
 * interface creates identities and adds, saves or removes kinds. Implemento and
 * IdentidadeTipoImplementoAtividade both refer to a kind through IdentidadeTipoImplemento.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplemento
{
    /// <summary>A kind of implement, with the checklist its implements go through, when it has one.</summary>
    public class TipoImplemento
    {
        public TipoImplemento(IdentidadeTipoImplemento identidade, NomeEntidade nome, IdentidadeChecklistImplemento checklistImplemento)
        {
            Identidade = identidade;
            Nome = nome;
            ChecklistImplemento = checklistImplemento;
        }

        public IdentidadeTipoImplemento Identidade { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// Null stands for a kind with no checklist; the constructor stores whatever it is given,
        /// so a reader has to handle null before looking the checklist up.
        /// </summary>
        public IdentidadeChecklistImplemento ChecklistImplemento { get; }
    }

    public interface RepositorioLeituraTipoImplemento
    {
        Task<TipoImplemento> Restaurar(IdentidadeTipoImplemento identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTipoImplemento identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTipoImplemento
    {
        Task<IdentidadeTipoImplemento> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(TipoImplemento tipoImplemento, WorkContext context = null);

        Task Salvar(TipoImplemento tipoImplemento, WorkContext context = null);

        Task Remover(TipoImplemento tipoImplemento, WorkContext context = null);
    }
}
