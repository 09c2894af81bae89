/*
 * Round-trips a Pessoa with every field set through the person repositories and checks the login
 * and name lookups. A second person is stored first with a null language and a null last-access
 * date, so optional fields are written as null. That second person also gives LoginExiste and
 * NomeExiste their positive cases. The cycled person's login and name are expected to be absent
 * afterwards.
 */
using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Dominio.Modelo;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloPessoaTests
    {
        [Fact]
        public async Task Pessoa()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioPessoa>();
            var leitura = database.Get<RepositorioLeituraPessoa>();
            var repositorio = new Repositorio<Pessoa, IdentidadePessoa>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // The millisecond part makes the DataCadastro assert fail if sub-second precision is
            // lost. DateTime equality compares ticks only, so the restored Kind does not affect
            // the check.
            var cadastro = new DateTime(2026, 3, 4, 5, 6, 7, 890, DateTimeKind.Utc);
            var acesso = new DateTime(2026, 12, 1, 8, 0, 0, DateTimeKind.Utc);
            var pessoa = new Pessoa(identidade, new NomeEntidade("Ana"), new IdentidadeEmpresa(3), NivelAcesso.Supervisor,
                new CredencialPessoa(new LoginUsuario("ana"), new SenhaUsuario("segredo")), new ControleAcessoPessoa(true, 2), new Idioma("pt-BR"), cadastro, acesso);
            await escrita.Adicionar(new Pessoa(await escrita.CriarNovaIdentidade(), new NomeEntidade("Bia"), new IdentidadeEmpresa(3), NivelAcesso.Operador,
                new CredencialPessoa(new LoginUsuario("bia"), new SenhaUsuario("x")), new ControleAcessoPessoa(false, 0), null, cadastro, null));

            var restaurada = await repositorio.CicloDeVida(pessoa, identidade);

            Assert.Equal(pessoa.Nome, restaurada.Nome);
            Assert.Equal(pessoa.Empresa, restaurada.Empresa);
            Assert.Equal(NivelAcesso.Supervisor, restaurada.NivelAcesso);
            // Credencial and ControleAcesso are compared with their own equality, not field by
            // field.
            Assert.Equal(pessoa.Credencial, restaurada.Credencial);
            Assert.Equal(pessoa.ControleAcesso, restaurada.ControleAcesso);
            // The language is checked through its culture name, not through Idioma equality.
            Assert.Equal("pt-BR", restaurada.Idioma.Cultura.Name);
            Assert.Equal(cadastro, restaurada.DataCadastro);
            Assert.Equal(acesso, restaurada.DataUltimoAcesso);
            // The extra person's login must still be found, and the cycled person's login must
            // not.
            Assert.True(await leitura.LoginExiste(new LoginUsuario("bia")));
            Assert.False(await leitura.LoginExiste(new LoginUsuario("ana")));
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Bia")));
            Assert.False(await leitura.NomeExiste(pessoa.Nome));
        }
    }
}
