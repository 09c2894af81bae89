/*
 * Keeps a work front as an immutable object with an identity, a name and two planning permissions,
 * and declares the interfaces that read and write it. To create one, ask
 * RepositorioFrenteTrabalho.CriarNovaIdentidade for an identity, build the object with that
 * identity, and pass it to Adicionar. The write interface does not extend
 * RepositorioLeituraFrenteTrabalho, so Restaurar, Existe and NomeExiste need a separate read
 * instance. Unlike Turno, a work front holds no company identity.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoFrenteTrabalho
{
    /// <summary>A work front, with what it may do with the planning.</summary>
    public class FrenteTrabalho
    {
        /// <summary>
        /// Stores each argument as given and checks none of them, so a null permission or name is
        /// kept unchanged.
        /// </summary>
        public FrenteTrabalho(IdentidadeFrenteTrabalho identidade, NomeEntidade nome, PermissaoPlanejamento permissaoPlanejamento, PermissaoVisualizacaoPlanejamento permissaoVisualizacaoPlanejamento)
        {
            Identidade = identidade;
            Nome = nome;
            PermissaoPlanejamento = permissaoPlanejamento;
            PermissaoVisualizacaoPlanejamento = permissaoVisualizacaoPlanejamento;
        }

        /// <summary>
        /// The properties have only getters, so changing a permission or the name means building a
        /// new instance.
        /// </summary>
        public IdentidadeFrenteTrabalho Identidade { get; }

        public NomeEntidade Nome { get; }

        public PermissaoPlanejamento PermissaoPlanejamento { get; }

        public PermissaoVisualizacaoPlanejamento PermissaoVisualizacaoPlanejamento { get; }
    }

    public interface RepositorioLeituraFrenteTrabalho
    {
        Task<FrenteTrabalho> Restaurar(IdentidadeFrenteTrabalho identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeFrenteTrabalho identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// The only argument is the name, so the call cannot leave out the work front that is being
        /// renamed.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioFrenteTrabalho
    {
        Task<IdentidadeFrenteTrabalho> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(FrenteTrabalho frenteTrabalho, WorkContext context = null);

        Task Salvar(FrenteTrabalho frenteTrabalho, WorkContext context = null);

        Task Remover(FrenteTrabalho frenteTrabalho, WorkContext context = null);
    }
}
