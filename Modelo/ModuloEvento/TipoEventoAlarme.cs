/*
 * Defines an alarm event type as an immutable pair of identity and name. Alarm events point to it
 * through IdentidadeTipoEventoAlarme. RepositorioTipoEventoAlarme extends the read interface, so a
 * single instance handles identity creation, name checks, restoring and writes. A new type is
 * built only after CriarNovaIdentidade returns its identity.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoAlarme
{
    /// <summary>A type of alarm event.</summary>
    public class TipoEventoAlarme
    {
        /// <summary>
        /// Stores both arguments with no checks.
        /// </summary>
        public TipoEventoAlarme(IdentidadeTipoEventoAlarme identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadeTipoEventoAlarme Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraTipoEventoAlarme
    {
        Task<TipoEventoAlarme> Restaurar(IdentidadeTipoEventoAlarme identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTipoEventoAlarme identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Implementers must provide the three inherited read methods as well.
    /// </summary>
    public interface RepositorioTipoEventoAlarme : RepositorioLeituraTipoEventoAlarme
    {
        Task<IdentidadeTipoEventoAlarme> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(TipoEventoAlarme tipoEventoAlarme, WorkContext context = null);

        Task Salvar(TipoEventoAlarme tipoEventoAlarme, WorkContext context = null);

        Task Remover(TipoEventoAlarme tipoEventoAlarme, WorkContext context = null);
    }
}
