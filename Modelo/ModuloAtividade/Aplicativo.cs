/*
 * Models an application as an identity and a name, and declares how it is stored. The read
 * interface restores an application by identity and checks whether an identity or a name is
 * already taken. The write interface extends the read one and adds identity creation and the add,
 * save and remove operations. A new Aplicativo is built with an identity from CriarNovaIdentidade
 * and then passed to Adicionar. Each write takes an optional WorkContext that defaults to null.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAplicativo
{
    /// <summary>An application that activities run in.</summary>
    public class Aplicativo
    {
        public Aplicativo(IdentidadeAplicativo identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadeAplicativo Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraAplicativo
    {
        Task<Aplicativo> Restaurar(IdentidadeAplicativo identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeAplicativo identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Checks a name rather than an identity, so a duplicate name can be caught before a new
        /// application is added.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>Extends the read interface, which the repository implements through this one.</summary>
    public interface RepositorioAplicativo : RepositorioLeituraAplicativo
    {
        Task<IdentidadeAplicativo> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Aplicativo aplicativo, WorkContext context = null);

        Task Salvar(Aplicativo aplicativo, WorkContext context = null);

        Task Remover(Aplicativo aplicativo, WorkContext context = null);
    }
}
