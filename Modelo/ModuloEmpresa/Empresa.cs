/*
 * Models a company as an immutable pair of identity and name. Read and write repository contracts
 * restore and check companies, and issue identities, add, save and remove them.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoEmpresa
{
    /// <summary>
    /// A company, holding only its identity and name.
    /// </summary>
    public class Empresa
    {
        /// <summary>
        /// Stores both arguments without checks.
        /// </summary>
        public Empresa(IdentidadeEmpresa identidade, NomeEntidade nome)
        {
            Identidade = identidade;
            Nome = nome;
        }

        public IdentidadeEmpresa Identidade { get; }

        public NomeEntidade Nome { get; }
    }

    public interface RepositorioLeituraEmpresa
    {
        Task<Empresa> Restaurar(IdentidadeEmpresa identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeEmpresa identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioEmpresa
    {
        /// <summary>
        /// A new company gets its identity here before it is constructed and passed to Adicionar.
        /// </summary>
        Task<IdentidadeEmpresa> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Empresa empresa, WorkContext context = null);

        Task Salvar(Empresa empresa, WorkContext context = null);

        Task Remover(Empresa empresa, WorkContext context = null);
    }
}
