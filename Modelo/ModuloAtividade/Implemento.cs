/*
 * Models an implement as its own identity, its type, its company and a name, plus a width and a
 * manoeuvre time. The width and manoeuvre time are nullable and are left null when not known. The
 * read interface restores and checks existence by identity or name. The write interface hands out
 * identities and adds, saves or removes implements, without extending the read one.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Time;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplemento
{
    /// <summary>An implement of a company, of a type, with its width and manoeuvre time when known.</summary>
    public class Implemento
    {
        public Implemento(IdentidadeImplemento identidade, IdentidadeTipoImplemento tipoImplemento, NomeEntidade nome, IdentidadeEmpresa empresa, Metre? largura, Second? tempoManobra)
        {
            Identidade = identidade;
            TipoImplemento = tipoImplemento;
            Nome = nome;
            Empresa = empresa;
            Largura = largura;
            TempoManobra = tempoManobra;
        }

        public IdentidadeImplemento Identidade { get; }

        public IdentidadeTipoImplemento TipoImplemento { get; }

        public NomeEntidade Nome { get; }

        public IdentidadeEmpresa Empresa { get; }

        /// <summary>
        /// Null means the width is not known; the Metre type carries the unit, so a raw number
        /// can't be stored by mistake in another unit.
        /// </summary>
        public Metre? Largura { get; }

        /// <summary>
        /// Null means no manoeuvre time is known; the Second type carries the unit.
        /// </summary>
        public Second? TempoManobra { get; }
    }

    public interface RepositorioLeituraImplemento
    {
        Task<Implemento> Restaurar(IdentidadeImplemento identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeImplemento identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioImplemento
    {
        Task<IdentidadeImplemento> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Implemento implemento, WorkContext context = null);

        Task Salvar(Implemento implemento, WorkContext context = null);

        Task Remover(Implemento implemento, WorkContext context = null);
    }
}
