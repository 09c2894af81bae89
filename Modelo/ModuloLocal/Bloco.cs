/*
 * Models a sector of a farm as an immutable object. It holds its own identity, the farm's
 * identity, a name, an area that may be absent and a boundary geometry. Sectors sit between
 * Fazenda and Talhao: a Talhao holds a Bloco identity, and a Bloco holds a Fazenda identity. To
 * create one, call CriarNovaIdentidade, then the constructor, then Adicionar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Area;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoBloco
{
    /// <summary>A sector of a farm, with its area and boundary when known.</summary>
    public class Bloco
    {
        /// <summary>
        /// Stores arguments unchanged and does not check that area agrees with the boundary.
        /// </summary>
        public Bloco(IdentidadeBloco identidade, IdentidadeFazenda fazenda, NomeEntidade nome, Hectare? area, Geometria contorno)
        {
            Identidade = identidade;
            Fazenda = fazenda;
            Nome = nome;
            Area = area;
            Contorno = contorno;
        }

        public IdentidadeBloco Identidade { get; }

        public IdentidadeFazenda Fazenda { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// Area is declared nullable, so a sector with no measured area carries null here.
        /// </summary>
        public Hectare? Area { get; }

        public Geometria Contorno { get; }
    }

    public interface RepositorioLeituraBloco
    {
        Task<Bloco> Restaurar(IdentidadeBloco identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeBloco identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Does not extend RepositorioLeituraBloco, so reads need that interface.
    /// </summary>
    public interface RepositorioBloco
    {
        Task<IdentidadeBloco> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Bloco bloco, WorkContext context = null);

        Task Salvar(Bloco bloco, WorkContext context = null);

        Task Remover(Bloco bloco, WorkContext context = null);
    }
}
