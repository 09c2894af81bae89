/*
 * Models a kind of activity as an identity and a name. A read interface restores a kind of
 * activity by identity and checks whether an identity or a name exists. A separate write
 * interface, which does not extend the read one, creates identities and adds, saves or removes
 * kinds. Atividade refers to a kind by its IdentidadeTipoAtividade, not by this object.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoAtividade
{
    /// <summary>A kind of activity.</summary>
    public class TipoAtividade
    {
        public TipoAtividade(IdentidadeTipoAtividade identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadeTipoAtividade Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraTipoAtividade
    {
        Task<TipoAtividade> Restaurar(IdentidadeTipoAtividade identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTipoAtividade identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Lets a name clash be found before Adicionar is called with a new kind.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTipoAtividade
    {
        Task<IdentidadeTipoAtividade> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(TipoAtividade tipoAtividade, WorkContext context = null);

        Task Salvar(TipoAtividade tipoAtividade, WorkContext context = null);

        Task Remover(TipoAtividade tipoAtividade, WorkContext context = null);
    }
}
