/*
 * Models a farm of a company as an immutable object. It holds the farm's identity, a name, the
 * owning company's identity, an area that may be absent and a boundary. It is the top of the place
 * hierarchy, since Bloco refers to a farm by IdentidadeFazenda. RepositorioFazenda extends the
 * read interface, so one instance covers both reads and writes. Creation order:
 * CriarNovaIdentidade, then the constructor, then Adicionar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Area;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoFazenda
{
    /// <summary>A farm of a company, with its area and boundary when known.</summary>
    public class Fazenda
    {
        /// <summary>
        /// Every argument is stored as given, with no checks.
        /// </summary>
        public Fazenda(IdentidadeFazenda identidade, NomeEntidade nome, IdentidadeEmpresa empresa, Hectare? area, Geometria contorno)
        {
            Identidade = identidade;
            Nome = nome;
            Empresa = empresa;
            Area = area;
            Contorno = contorno;
        }

        public IdentidadeFazenda Identidade { get; }

        public NomeEntidade Nome { get; }

        public IdentidadeEmpresa Empresa { get; }

        /// <summary>
        /// A null Area means no area value is held.
        /// </summary>
        public Hectare? Area { get; }

        public Geometria Contorno { get; }
    }

    public interface RepositorioLeituraFazenda
    {
        Task<Fazenda> Restaurar(IdentidadeFazenda identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeFazenda identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes only a name, with no company, so the arguments cannot limit the check to one
        /// company.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioFazenda : RepositorioLeituraFazenda
    {
        Task<IdentidadeFazenda> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Fazenda fazenda, WorkContext context = null);

        Task Salvar(Fazenda fazenda, WorkContext context = null);

        Task Remover(Fazenda fazenda, WorkContext context = null);
    }
}
