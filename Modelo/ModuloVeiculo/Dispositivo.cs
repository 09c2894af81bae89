/*
 * Models a device owned by a company, with a name and an optional work front; each reference is an
 * identity, not an object. The read repository restores a device and checks whether an identity or
 * a name exists. The write repository creates identities and adds, saves or removes devices, each
 * write accepting an optional WorkContext.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoDispositivo
{
    /// <summary>A device of a company, with its optional work front.</summary>
    public class Dispositivo
    {
        /// <summary>
        /// Stores the four values as given. frenteTrabalho may be null, and nothing checks that the
        /// company or work front exists.
        /// </summary>
        public Dispositivo(IdentidadeDispositivo identidade, NomeEntidade nome, IdentidadeEmpresa empresa, IdentidadeFrenteTrabalho frenteTrabalho)
        {
            Identidade = identidade;
            Nome = nome;
            Empresa = empresa;
            FrenteTrabalho = frenteTrabalho;
        }

        public IdentidadeDispositivo Identidade { get; }

        public NomeEntidade Nome { get; }

        /// <summary>
        /// The owning company is held by identity only.
        /// </summary>
        public IdentidadeEmpresa Empresa { get; }

        /// <summary>Null when the device has no work front.</summary>
        public IdentidadeFrenteTrabalho FrenteTrabalho { get; }
    }

    public interface RepositorioLeituraDispositivo
    {
        Task<Dispositivo> Restaurar(IdentidadeDispositivo identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeDispositivo identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes only a name, not a company, so the check is not narrowed to one company.
        /// </summary>
        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioDispositivo
    {
        Task<IdentidadeDispositivo> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Dispositivo dispositivo, WorkContext context = null);

        Task Salvar(Dispositivo dispositivo, WorkContext context = null);

        Task Remover(Dispositivo dispositivo, WorkContext context = null);
    }
}
