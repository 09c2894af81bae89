/*
 * Runs the field model against a SQLite file named on the command line. It composes the model and
 * database containers and runs CriarEstrutura on every RepositorioInicializavel. It then adds a
 * company and a person linked to it, restores both through the read repositories and prints them.
 * Structure creation comes first, because the writes that follow need it.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoEmpresa;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Dominio.Aplicacao.Versionamento;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure;
using Solribex.Infrastructure.DependencyInversion;

// A host's part: compose the field model with the database, create the structure, store and restore.
if (args.Length != 1)
{
    // Any argument count other than exactly one prints the usage line.
    Console.Error.WriteLine("usage: dotnet run --project example -- <sqlite file>");
    // Exit code 2 marks a usage error; success returns 0.
    return 2;
}

// The single argument becomes the SQLite Data Source. For example, "data.db" gives "Data
// Source=data.db".
var services = ContainerBuilder.BuildServiceProvider(new GicModeloCampoContainerBuilder(), new DatabaseContainerBuilder("Data Source=" + args[0]));
// Runs every registered initializer in turn, before any write.
foreach (var repositorio in services.GetServices<RepositorioInicializavel>()) { await repositorio.CriarEstrutura(); }

var empresas = services.GetRequiredService<RepositorioEmpresa>();
// Adds the current tick count to the name, so repeated runs on the same file make distinct names.
var empresa = new Empresa(await empresas.CriarNovaIdentidade(), new NomeEntidade("Empresa " + DateTime.UtcNow.Ticks));
await empresas.Adicionar(empresa);

var pessoas = services.GetRequiredService<RepositorioPessoa>();
// Ticks make the login new on each run.
var login = "usuario" + DateTime.UtcNow.Ticks;
// Links the person to the company just stored by its identity. A null last access marks a fresh
// person.
var pessoa = new Pessoa(await pessoas.CriarNovaIdentidade(), new NomeEntidade("Pessoa " + login), empresa.Identidade, NivelAcesso.Operador,
    new CredencialPessoa(new LoginUsuario(login), new SenhaUsuario("senha")), new ControleAcessoPessoa(false, 0), new Idioma("pt-BR"), DateTime.UtcNow, null);
await pessoas.Adicionar(pessoa);

var empresaRestaurada = await services.GetRequiredService<RepositorioLeituraEmpresa>().Restaurar(empresa.Identidade);
// Restores through the read repository rather than reusing the objects built above, so the output
// shows what was stored.
var pessoaRestaurada = await services.GetRequiredService<RepositorioLeituraPessoa>().Restaurar(pessoa.Identidade);
Console.WriteLine($"Empresa {empresaRestaurada.Identidade.Valor}: {empresaRestaurada.Nome.Valor}");
// Reads the language back through Idioma.Cultura.Name; "pt-BR" went in.
Console.WriteLine($"Pessoa {pessoaRestaurada.Identidade.Valor}: {pessoaRestaurada.Nome.Valor}, login {pessoaRestaurada.Credencial.Login.Valor}, empresa {pessoaRestaurada.Empresa.Valor}, idioma {pessoaRestaurada.Idioma.Cultura.Name}");
return 0;
