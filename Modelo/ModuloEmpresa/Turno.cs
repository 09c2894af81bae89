/*
 * Describes a company's work shift with an identity, a name, the owning company's identity, and a
 * start and end time of day. It also declares the shift's read and write repositories. The shift
 * is immutable, so an edited shift is a new instance. The constructor needs an identity, so
 * CriarNovaIdentidade comes before construction, and Adicionar comes after it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.TimeDate;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoTurno
{
    /// <summary>A work shift of a company, from its start to its end time of day.</summary>
    public class Turno
    {
        /// <summary>
        /// No order is enforced between inicio and fim, so a pair such as 22:00 and 06:00 is stored
        /// exactly as given.
        /// </summary>
        public Turno(IdentidadeTurno identidade, NomeEntidade nome, IdentidadeEmpresa empresa, TimeOfDay inicio, TimeOfDay fim)
        {
            Identidade = identidade;
            Nome = nome;
            Empresa = empresa;
            Inicio = inicio;
            Fim = fim;
        }

        public IdentidadeTurno Identidade { get; }

        public NomeEntidade Nome { get; }

        public IdentidadeEmpresa Empresa { get; }

        public TimeOfDay Inicio { get; }

        public TimeOfDay Fim { get; }
    }

    public interface RepositorioLeituraTurno
    {
        Task<Turno> Restaurar(IdentidadeTurno identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeTurno identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes a name and no company, so the arguments alone cannot limit the check to one
        /// company.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTurno
    {
        Task<IdentidadeTurno> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Turno turno, WorkContext context = null);

        Task Salvar(Turno turno, WorkContext context = null);

        Task Remover(Turno turno, WorkContext context = null);
    }
}
