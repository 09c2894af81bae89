/*
 * Models a company's person as an object whose nine values are set once by the constructor and
 * then only read. Two repository contracts go with it. The read side restores a person by identity
 * and answers existence checks by identity, name or login. The write side issues new identities
 * and adds, saves or removes a person. The example host asks CriarNovaIdentidade for an identity,
 * builds the person with it, and then calls Adicionar.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa
{
    /// <summary>A person of a company, with the credential and access control of its sign-in.</summary>
    public class Pessoa
    {
        /// <summary>
        /// Stores every argument as given, with no checks, so nothing here rejects a null value.
        /// </summary>
        public Pessoa(IdentidadePessoa identidade, NomeEntidade nome, IdentidadeEmpresa empresa, NivelAcesso nivelAcesso, CredencialPessoa credencial, ControleAcessoPessoa controleAcesso, Idioma idioma, DateTime dataCadastro, DateTime? dataUltimoAcesso)
        {
            Identidade = identidade;
            Nome = nome;
            Empresa = empresa;
            NivelAcesso = nivelAcesso;
            Credencial = credencial;
            ControleAcesso = controleAcesso;
            Idioma = idioma;
            DataCadastro = dataCadastro;
            DataUltimoAcesso = dataUltimoAcesso;
        }

        public IdentidadePessoa Identidade { get; }

        public NomeEntidade Nome { get; }

        public IdentidadeEmpresa Empresa { get; }

        public NivelAcesso NivelAcesso { get; }

        public CredencialPessoa Credencial { get; }

        public ControleAcessoPessoa ControleAcesso { get; }

        public Idioma Idioma { get; }

        public DateTime DataCadastro { get; }

        /// <summary>
        /// Nullable; the example host passes null for a person created with no access recorded yet.
        /// </summary>
        public DateTime? DataUltimoAcesso { get; }
    }

    public interface RepositorioLeituraPessoa
    {
        Task<Pessoa> Restaurar(IdentidadePessoa identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadePessoa identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes only the LoginUsuario part of a CredencialPessoa, so the check needs no password.
        /// </summary>
        Task<bool> LoginExiste(LoginUsuario login, CancellationToken cancellationToken = default);
    }

    public interface RepositorioPessoa
    {
        Task<IdentidadePessoa> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        /// <summary>
        /// The WorkContext defaults to null, so a caller can add without one, as the example host
        /// does.
        /// </summary>
        Task Adicionar(Pessoa pessoa, WorkContext context = null);

        Task Salvar(Pessoa pessoa, WorkContext context = null);

        Task Remover(Pessoa pessoa, WorkContext context = null);
    }
}
