/*
 * Holds one implement checklist item as an immutable set of identity, parent checklist identity
 * and name. It also declares two persistence contracts for it: one to read items back and one to
 * change what is stored. A new item gets its identity from CriarNovaIdentidade before it is built
 * and handed to Adicionar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistImplemento
{
    /// <summary>One item of an implement checklist.</summary>
    public class ItemChecklistImplemento
    {
        /// <summary>
        /// Stores each argument as given, with no null or format check, so any validation has to
        /// happen before construction.
        /// </summary>
        public ItemChecklistImplemento(IdentidadeItemChecklistImplemento identidade, IdentidadeChecklistImplemento identidadeChecklistImplemento, NomeEntidade nome)
        {
            Identidade = identidade;
            IdentidadeChecklistImplemento = identidadeChecklistImplemento;
            Nome = nome;
        }

        public IdentidadeItemChecklistImplemento Identidade { get; }

        public IdentidadeChecklistImplemento IdentidadeChecklistImplemento { get; }

        public NomeEntidade Nome { get; }
    }

    /// <summary>
    /// Read operations take a CancellationToken, while the write interface below takes a
    /// WorkContext, so reading and writing are kept on separate contracts.
    /// </summary>
    public interface RepositorioLeituraItemChecklistImplemento
    {
        Task<ItemChecklistImplemento> Restaurar(IdentidadeItemChecklistImplemento identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeItemChecklistImplemento identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioItemChecklistImplemento
    {
        /// <summary>
        /// The identity comes only from the write side, so code that only has the read interface
        /// cannot create new items.
        /// </summary>
        Task<IdentidadeItemChecklistImplemento> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(ItemChecklistImplemento itemChecklistImplemento, WorkContext context = null);

        Task Salvar(ItemChecklistImplemento itemChecklistImplemento, WorkContext context = null);

        Task Remover(ItemChecklistImplemento itemChecklistImplemento, WorkContext context = null);
    }
}
