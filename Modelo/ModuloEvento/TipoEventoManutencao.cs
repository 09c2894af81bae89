/*
 * Defines a maintenance event type as an immutable identity and name. EventoManutencao holds this
 * type's identity rather than the object. The read and write repositories are independent
 * interfaces, because the write side does not extend the read side. An identity from
 * CriarNovaIdentidade must exist before the constructor runs, and Adicionar then records the new
 * type.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoManutencao
{
    /// <summary>A type of maintenance event.</summary>
    public class TipoEventoManutencao
    {
        /// <summary>
        /// Stores the identity and name unchanged and performs no validation.
        /// </summary>
        public TipoEventoManutencao(IdentidadeTipoEventoManutencao identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        /// <summary>
        /// Getter-only properties mean a renamed type is a new instance.
        /// </summary>
        public IdentidadeTipoEventoManutencao Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraTipoEventoManutencao
    {
        Task<TipoEventoManutencao> Restaurar(IdentidadeTipoEventoManutencao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTipoEventoManutencao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTipoEventoManutencao
    {
        Task<IdentidadeTipoEventoManutencao> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(TipoEventoManutencao tipoEventoManutencao, WorkContext context = null);

        Task Salvar(TipoEventoManutencao tipoEventoManutencao, WorkContext context = null);

        Task Remover(TipoEventoManutencao tipoEventoManutencao, WorkContext context = null);
    }
}
