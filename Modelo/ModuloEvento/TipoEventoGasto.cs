/*
 * Defines an expense event type as an immutable identity and name, which EventoGasto refers to by
 * identity. The write repository does not extend the read one, so the two are separate
 * dependencies. The sequence is CriarNovaIdentidade, then the constructor, then Adicionar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoGasto
{
    /// <summary>A type of expense event.</summary>
    public class TipoEventoGasto
    {
        /// <summary>
        /// Keeps both arguments as given, so a null name is not rejected.
        /// </summary>
        public TipoEventoGasto(IdentidadeTipoEventoGasto identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadeTipoEventoGasto Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraTipoEventoGasto
    {
        Task<TipoEventoGasto> Restaurar(IdentidadeTipoEventoGasto identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTipoEventoGasto identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Matches on the name only, with no identity to exclude the type being renamed.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTipoEventoGasto
    {
        Task<IdentidadeTipoEventoGasto> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(TipoEventoGasto tipoEventoGasto, WorkContext context = null);

        Task Salvar(TipoEventoGasto tipoEventoGasto, WorkContext context = null);

        Task Remover(TipoEventoGasto tipoEventoGasto, WorkContext context = null);
    }
}
