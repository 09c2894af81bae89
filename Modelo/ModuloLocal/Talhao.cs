/*
 * Models a field within a sector as an immutable object. It holds the field's identity, the
 * identity of the Bloco it belongs to, a name, an area that may be absent and a boundary.
 * IdentidadeMissao pairs an IdentidadeTalhao with an operational contract, so missions are keyed
 * by field. RepositorioTalhao extends the read interface, so its implementers supply both reads
 * and writes.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Area;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoTalhao
{
    /// <summary>A field of a sector, with its area and boundary when known.</summary>
    public class Talhao
    {
        /// <summary>
        /// Stores the arguments unchanged, and nothing confirms that the referenced Bloco exists.
        /// </summary>
        public Talhao(IdentidadeTalhao identidade, IdentidadeBloco bloco, NomeEntidade nome, Hectare? area, Geometria contorno)
        {
            Identidade = identidade;
            Bloco = bloco;
            Nome = nome;
            Area = area;
            Contorno = contorno;
        }

        public IdentidadeTalhao Identidade { get; }

        public IdentidadeBloco Bloco { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// Declared nullable, so an unknown area is null.
        /// </summary>
        public Hectare? Area { get; }

        public Geometria Contorno { get; }
    }

    public interface RepositorioLeituraTalhao
    {
        Task<Talhao> Restaurar(IdentidadeTalhao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTalhao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTalhao : RepositorioLeituraTalhao
    {
        Task<IdentidadeTalhao> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Talhao talhao, WorkContext context = null);

        Task Salvar(Talhao talhao, WorkContext context = null);

        Task Remover(Talhao talhao, WorkContext context = null);
    }
}
