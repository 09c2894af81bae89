/*
 * Models an activity as its own identity plus the identities of its type and application, and a
 * name, so it links to those aggregates by id and never holds them. Unlike RepositorioAplicativo,
 * RepositorioAtividade does not extend the read interface. An object typed only as the write
 * interface therefore offers identity creation and writes, and reads need a
 * RepositorioLeituraAtividade.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAtividade
{
    /// <summary>An activity of a type, run in an application.</summary>
    public class Atividade
    {
        /// <summary>
        /// Stores each argument as given, with no null check, so a missing type or application
        /// passes through to whatever reads it later.
        /// </summary>
        public Atividade(IdentidadeAtividade identidade, IdentidadeTipoAtividade tipoAtividade, NomeEntidade nome, IdentidadeAplicativo aplicativo)
        {
            Identidade = identidade;
            TipoAtividade = tipoAtividade;
            Nome = nome;
            Aplicativo = aplicativo;
        }

        public IdentidadeAtividade Identidade { get; }

        public IdentidadeTipoAtividade TipoAtividade { get; }

        public NomeEntidade Nome { get; }

        public IdentidadeAplicativo Aplicativo { get; }
    }

    public interface RepositorioLeituraAtividade
    {
        Task<Atividade> Restaurar(IdentidadeAtividade identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeAtividade identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioAtividade
    {
        Task<IdentidadeAtividade> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Atividade atividade, WorkContext context = null);

        Task Salvar(Atividade atividade, WorkContext context = null);

        Task Remover(Atividade atividade, WorkContext context = null);
    }
}
