/*
 * Round-trips the company module's aggregates Empresa, FrenteTrabalho and Turno through their
 * write and read repositories, on a TestDatabase that each test creates and disposes. Each test
 * builds a Repositorio from five delegates in a fixed order: write Adicionar, read Restaurar,
 * write Salvar, write Remover, read Existe. It passes one entity through CicloDeVida and compares
 * the returned entity with the one it built. Where a second entity is stored directly beforehand,
 * the name checks expect that entity's name to exist and the cycled entity's name not to.
 */
using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoEmpresa;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoFrenteTrabalho;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoTurno;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.TimeDate;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloEmpresaTests
    {
        [Fact]
        public async Task Empresa()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioEmpresa>();
            var leitura = database.Get<RepositorioLeituraEmpresa>();
            var identidade = await escrita.CriarNovaIdentidade();
            // Two consecutive identities must differ, or the extra company added below could get
            // the same key as the one under test.
            Assert.NotEqual(identidade, await escrita.CriarNovaIdentidade());

            // The delegates are taken by position, so if two of them share a signature, swapping
            // them would still compile and the cycle would call the wrong method.
            var repositorio = new Repositorio<Empresa, IdentidadeEmpresa>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var empresa = new Empresa(identidade, new NomeEntidade("Fazendas Reunidas"));
            // An unrelated company stored outside the cycle gives NomeExiste a positive case to
            // set against the negative one at the end.
            await escrita.Adicionar(new Empresa(await escrita.CriarNovaIdentidade(), new NomeEntidade("Outra")));
            var restaurada = await repositorio.CicloDeVida(empresa, identidade);

            Assert.Equal(identidade, restaurada.Identidade);
            Assert.Equal(empresa.Nome, restaurada.Nome);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Outra")));
            // After the cycle, the name of the cycled company is expected to be absent, while the
            // untouched extra row still answers true.
            Assert.False(await leitura.NomeExiste(empresa.Nome));
        }

        [Fact]
        public async Task FrenteTrabalho()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioFrenteTrabalho>();
            var leitura = database.Get<RepositorioLeituraFrenteTrabalho>();
            var repositorio = new Repositorio<FrenteTrabalho, IdentidadeFrenteTrabalho>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // The two fronts carry opposite permission values, so a swapped column or a restore
            // from the wrong row would show in the asserts below.
            var frente = new FrenteTrabalho(identidade, new NomeEntidade("Colheita"), PermissaoPlanejamento.Permitido, PermissaoVisualizacaoPlanejamento.SemPermissao);
            await escrita.Adicionar(new FrenteTrabalho(await escrita.CriarNovaIdentidade(), new NomeEntidade("Plantio"), PermissaoPlanejamento.SemPermissao, PermissaoVisualizacaoPlanejamento.Permitido));

            var restaurada = await repositorio.CicloDeVida(frente, identidade);

            Assert.Equal(frente.Nome, restaurada.Nome);
            Assert.Equal(PermissaoPlanejamento.Permitido, restaurada.PermissaoPlanejamento);
            Assert.Equal(PermissaoVisualizacaoPlanejamento.SemPermissao, restaurada.PermissaoVisualizacaoPlanejamento);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Plantio")));
            Assert.False(await leitura.NomeExiste(frente.Nome));
        }

        [Fact]
        public async Task Turno()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioTurno>();
            var leitura = database.Get<RepositorioLeituraTurno>();
            var repositorio = new Repositorio<Turno, IdentidadeTurno>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // 6.5 hours is 23,400,000 ms after midnight (06:30), and 18.25 hours below is
            // 65,700,000 ms (18:15), so both equality checks cover times that are not whole hours.
            var inicio = TimeOfDay.FromTimeElapsedFromMidnight(new Millisecond(TimeSpan.FromHours(6.5).TotalMilliseconds));
            var fim = TimeOfDay.FromTimeElapsedFromMidnight(new Millisecond(TimeSpan.FromHours(18.25).TotalMilliseconds));
            // The company identity is given as a plain value and no company row is created here,
            // so the Empresa assert checks only that the stored reference comes back as given.
            var turno = new Turno(identidade, new NomeEntidade("Diurno"), new IdentidadeEmpresa(7), inicio, fim);

            var restaurado = await repositorio.CicloDeVida(turno, identidade);

            Assert.Equal(new IdentidadeEmpresa(7), restaurado.Empresa);
            Assert.Equal(inicio, restaurado.Inicio);
            Assert.Equal(fim, restaurado.Fim);
            // Turno has no extra row, so only the negative name case is checked.
            Assert.False(await leitura.NomeExiste(turno.Nome));
        }
    }
}
