/*
 * Round-trips each aggregate of the activity module through a TestDatabase that each test creates
 * and disposes at its end. Each test takes one aggregate's write and read repositories from the
 * container. It hands their Adicionar, Restaurar, Salvar, Remover and Existe methods to a
 * Repositorio, whose CicloDeVida returns the restored entity for the given identity. Most tests
 * first add a second entity with another name or key and check afterwards that it is still found.
 * Where names are checked, the cycled entity's name is expected to be gone. Nullable fields are
 * covered by giving some entities or fields a value and others null.
 */
using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAplicativo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoFrotaAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplementoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoReceitaOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplementoAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloAtividadeTests
    {

        /// <summary>
        /// Oficina is added outside the lifecycle and must survive it, while the cycled app's name
        /// must no longer be found once CicloDeVida has run.
        /// </summary>
        [Fact]
        public async Task Aplicativo()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioAplicativo>();
            var leitura = database.Get<RepositorioLeituraAplicativo>();
            var repositorio = new Repositorio<Aplicativo, IdentidadeAplicativo>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var aplicativo = new Aplicativo(identidade, new NomeEntidade("Campo"));
            await escrita.Adicionar(new Aplicativo(await escrita.CriarNovaIdentidade(), new NomeEntidade("Oficina")));

            var restaurado = await repositorio.CicloDeVida(aplicativo, identidade);

            Assert.Equal(aplicativo.Nome, restaurado.Nome);
            // Expects consecutive CriarNovaIdentidade calls to hand out consecutive values: if the
            // first identity is 1, Oficina gets 2, and Existe on 2 must be true.
            Assert.True(await escrita.Existe(new IdentidadeAplicativo(identidade.Valor + 1)));
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Oficina")));
            Assert.False(await leitura.NomeExiste(aplicativo.Nome));
        }

        [Fact]
        public async Task TipoAtividade()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioTipoAtividade>();
            var leitura = database.Get<RepositorioLeituraTipoAtividade>();
            var repositorio = new Repositorio<TipoAtividade, IdentidadeTipoAtividade>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var tipo = new TipoAtividade(identidade, new NomeEntidade("Preparo"));
            await escrita.Adicionar(new TipoAtividade(await escrita.CriarNovaIdentidade(), new NomeEntidade("Colheita")));

            var restaurado = await repositorio.CicloDeVida(tipo, identidade);

            Assert.Equal(tipo.Nome, restaurado.Nome);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Colheita")));
            Assert.False(await leitura.NomeExiste(tipo.Nome));
        }

        /// <summary>
        /// The type 4 and app 2 that the activities point to are never inserted here, so only the
        /// stored identity values are checked on the way back.
        /// </summary>
        [Fact]
        public async Task Atividade()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioAtividade>();
            var leitura = database.Get<RepositorioLeituraAtividade>();
            var repositorio = new Repositorio<Atividade, IdentidadeAtividade>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var atividade = new Atividade(identidade, new IdentidadeTipoAtividade(4), new NomeEntidade("Gradagem"), new IdentidadeAplicativo(2));
            await escrita.Adicionar(new Atividade(await escrita.CriarNovaIdentidade(), new IdentidadeTipoAtividade(4), new NomeEntidade("Aração"), new IdentidadeAplicativo(2)));

            var restaurada = await repositorio.CicloDeVida(atividade, identidade);

            Assert.Equal(atividade.Nome, restaurada.Nome);
            Assert.Equal(new IdentidadeTipoAtividade(4), restaurada.TipoAtividade);
            Assert.Equal(new IdentidadeAplicativo(2), restaurada.Aplicativo);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Aração")));
            Assert.False(await leitura.NomeExiste(atividade.Nome));
        }

        /// <summary>
        /// Covers both an operation with a risk prevention and one built from two nulls.
        /// </summary>
        [Fact]
        public async Task Operacao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioOperacao>();
            var leitura = database.Get<RepositorioLeituraOperacao>();
            var repositorio = new Repositorio<Operacao, IdentidadeOperacao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var operacao = new Operacao(identidade, new IdentidadeAtividade(5), new NomeEntidade("Pulverizar"), PrevencaoDeRisco.Construir("Deriva", "Usar EPI"));
            // PrevencaoDeRisco.Construir(null, null) is expected to make an operation that comes
            // back with a null Recomendacao.
            var semRisco = new Operacao(await escrita.CriarNovaIdentidade(), new IdentidadeAtividade(5), new NomeEntidade("Transportar"), PrevencaoDeRisco.Construir(null, null));
            await escrita.Adicionar(semRisco);

            var restaurada = await repositorio.CicloDeVida(operacao, identidade);

            Assert.Equal(operacao.Nome, restaurada.Nome);
            Assert.Equal(new IdentidadeAtividade(5), restaurada.Atividade);
            // Compared with a new PrevencaoDeRisco holding the same texts, so equality by value is
            // expected.
            Assert.Equal(new PrevencaoDeRisco("Deriva", "Usar EPI"), restaurada.Recomendacao);
            Assert.Null((await leitura.Restaurar(semRisco.Identidade)).Recomendacao);
            Assert.True(await leitura.NomeExiste(semRisco.Nome));
            Assert.False(await leitura.NomeExiste(operacao.Nome));
        }

        /// <summary>
        /// A stored operation whose name is NULL must make Restaurar throw rather than return an
        /// entity.
        /// </summary>
        [Fact]
        public async Task OperacaoSemNomeNaoERestaurada()
        {
            using var database = await TestDatabase.Create();
            // Drops and recreates the operation table with plain columns and no constraints, so a
            // row with a NULL name can be stored. The row's values follow the column order: id 1,
            // activity 2, then name, risk and prevention all NULL, and version 1.
            await database.Get<ConnectionManager>().ExecuteAsync(null,
                "DROP TABLE \"operation\"; CREATE TABLE \"operation\" (\"idoperation\" INTEGER, \"idactivity\" INTEGER, \"name\" TEXT, \"risk\" TEXT, \"prevention\" TEXT, \"version\" INTEGER); " +
                "INSERT INTO \"operation\" VALUES (1, 2, NULL, NULL, NULL, 1)", null, command => command.ExecuteNonQueryAsync());

            var erro = await Assert.ThrowsAsync<InvalidOperationException>(() => database.Get<RepositorioLeituraOperacao>().Restaurar(new IdentidadeOperacao(1)));

            // The message must name the aggregate, so the failure can be traced to Operacao.
            Assert.Contains(nameof(Operacao), erro.Message);
        }

        /// <summary>
        /// A tipo with a checklist is cycled, and one with a null checklist reference must come
        /// back null.
        /// </summary>
        [Fact]
        public async Task TipoImplemento()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioTipoImplemento>();
            var leitura = database.Get<RepositorioLeituraTipoImplemento>();
            var repositorio = new Repositorio<TipoImplemento, IdentidadeTipoImplemento>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var tipo = new TipoImplemento(identidade, new NomeEntidade("Grade"), new IdentidadeChecklistImplemento(8));
            var semChecklist = new TipoImplemento(await escrita.CriarNovaIdentidade(), new NomeEntidade("Arado"), null);
            await escrita.Adicionar(semChecklist);

            var restaurado = await repositorio.CicloDeVida(tipo, identidade);

            Assert.Equal(tipo.Nome, restaurado.Nome);
            Assert.Equal(new IdentidadeChecklistImplemento(8), restaurado.ChecklistImplemento);
            Assert.Null((await leitura.Restaurar(semChecklist.Identidade)).ChecklistImplemento);
            Assert.True(await leitura.NomeExiste(semChecklist.Nome));
            Assert.False(await leitura.NomeExiste(tipo.Nome));
        }

        [Fact]
        public async Task Implemento()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioImplemento>();
            var leitura = database.Get<RepositorioLeituraImplemento>();
            var repositorio = new Repositorio<Implemento, IdentidadeImplemento>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // 3.5 and 42.25 are exact in binary floating point, so the exact equality checks after
            // the round trip do not depend on rounding.
            var implemento = new Implemento(identidade, new IdentidadeTipoImplemento(3), new NomeEntidade("Grade 24"), new IdentidadeEmpresa(7), new Metre(3.5), new Second(42.25));
            var semMedidas = new Implemento(await escrita.CriarNovaIdentidade(), new IdentidadeTipoImplemento(3), new NomeEntidade("Grade 12"), new IdentidadeEmpresa(7), null, null);
            await escrita.Adicionar(semMedidas);

            var restaurado = await repositorio.CicloDeVida(implemento, identidade);

            Assert.Equal(implemento.Nome, restaurado.Nome);
            Assert.Equal(new IdentidadeTipoImplemento(3), restaurado.TipoImplemento);
            Assert.Equal(new IdentidadeEmpresa(7), restaurado.Empresa);
            Assert.Equal(new Metre(3.5), restaurado.Largura);
            Assert.Equal(new Second(42.25), restaurado.TempoManobra);
            var semMedidasRestaurado = await leitura.Restaurar(semMedidas.Identidade);
            Assert.Null(semMedidasRestaurado.Largura);
            Assert.Null(semMedidasRestaurado.TempoManobra);
            Assert.True(await leitura.NomeExiste(semMedidas.Nome));
            Assert.False(await leitura.NomeExiste(implemento.Nome));
        }

        /// <summary>
        /// Composite identity of implement 1 and operation 2. No other row is added, so only the
        /// values of the limits are checked.
        /// </summary>
        [Fact]
        public async Task ImplementoOperacao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioImplementoOperacao>();
            var leitura = database.Get<RepositorioLeituraImplementoOperacao>();
            var repositorio = new Repositorio<ImplementoOperacao, IdentidadeImplementoOperacao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = new IdentidadeImplementoOperacao(new IdentidadeImplemento(1), new IdentidadeOperacao(2));
            // Going by the assertions, the arguments run rpm minimum, rpm maximum, speed minimum,
            // speed maximum, first for transfer and then for work. Here that gives transfer rpm
            // 900 to null, transfer speed 4.5 to 20, work rpm 1500 to 2100 and work speed null to
            // 8.25.
            var limites = new ImplementoOperacao(identidade, 900f, null, new KilometrePerHour(4.5), new KilometrePerHour(20), 1500f, 2100f, null, new KilometrePerHour(8.25), "Baixar a grade devagar");

            var restaurado = await repositorio.CicloDeVida(limites, identidade);

            Assert.Equal(identidade, restaurado.Identidade);
            // The four rpm limits are compared in one tuple, so a swapped pair fails.
            Assert.Equal((900f, (float?)null, 1500f, 2100f), (restaurado.RpmMinimoTranslado, restaurado.RpmMaximoTranslado, restaurado.RpmMinimoTrabalho, restaurado.RpmMaximoTrabalho));
            Assert.Equal(new KilometrePerHour(4.5), restaurado.VelocidadeMinimaTranslado);
            Assert.Equal(new KilometrePerHour(20), restaurado.VelocidadeMaximaTranslado);
            Assert.Null(restaurado.VelocidadeMinimaTrabalho);
            Assert.Equal(new KilometrePerHour(8.25), restaurado.VelocidadeMaximaTrabalho);
            Assert.Equal("Baixar a grade devagar", restaurado.RecomendacaoImplemento);
        }

        [Fact]
        public async Task TipoImplementoAtividade()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioTipoImplementoAtividade>();
            var leitura = database.Get<RepositorioLeituraTipoImplementoAtividade>();
            var repositorio = new Repositorio<TipoImplementoAtividade, IdentidadeTipoImplementoAtividade>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = new IdentidadeTipoImplementoAtividade(new IdentidadeTipoImplemento(3), new IdentidadeAtividade(4));
            // The same order as for ImplementoOperacao, with the nulls in other places: transfer
            // rpm null to 1200, transfer speed 5 to null, work rpm 1400 to 1900.5 and work speed
            // 6.5 to 9.
            var limites = new TipoImplementoAtividade(identidade, null, 1200f, new KilometrePerHour(5), null, 1400f, 1900.5f, new KilometrePerHour(6.5), new KilometrePerHour(9), "Manter a rotação");

            var restaurado = await repositorio.CicloDeVida(limites, identidade);

            Assert.Equal(identidade, restaurado.Identidade);
            Assert.Equal(((float?)null, 1200f, 1400f, 1900.5f), (restaurado.RpmMinimoTranslado, restaurado.RpmMaximoTranslado, restaurado.RpmMinimoTrabalho, restaurado.RpmMaximoTrabalho));
            Assert.Equal(new KilometrePerHour(5), restaurado.VelocidadeMinimaTranslado);
            Assert.Null(restaurado.VelocidadeMaximaTranslado);
            Assert.Equal(new KilometrePerHour(6.5), restaurado.VelocidadeMinimaTrabalho);
            Assert.Equal(new KilometrePerHour(9), restaurado.VelocidadeMaximaTrabalho);
            Assert.Equal("Manter a rotação", restaurado.RecomencaoTipoImplemento);
        }

        /// <summary>
        /// Both rows share fleet 6 and differ only in activity, 4 against 5.
        /// </summary>
        [Fact]
        public async Task FrotaAtividade()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioFrotaAtividade>();
            var leitura = database.Get<RepositorioLeituraFrotaAtividade>();
            var repositorio = new Repositorio<FrotaAtividade, IdentidadeFrotaAtividade>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = new IdentidadeFrotaAtividade(new IdentidadeFrota(6), new IdentidadeAtividade(4));
            await escrita.Adicionar(new FrotaAtividade(new IdentidadeFrotaAtividade(new IdentidadeFrota(6), new IdentidadeAtividade(5))));

            var restaurada = await repositorio.CicloDeVida(new FrotaAtividade(identidade), identidade);

            Assert.Equal(identidade, restaurada.Identidade);
            // Fleet 6 with activity 5 must still exist after the cycle on fleet 6 with activity 4,
            // so the lifecycle must match on both key parts, not on the fleet alone.
            Assert.True(await leitura.Existe(new IdentidadeFrotaAtividade(new IdentidadeFrota(6), new IdentidadeAtividade(5))));
        }

        /// <summary>
        /// Recipes 9 and 10 share operation 2, so the final Existe checks that the lifecycle of
        /// recipe 9 leaves recipe 10 in place.
        /// </summary>
        [Fact]
        public async Task ReceitaOperacao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioReceitaOperacao>();
            var leitura = database.Get<RepositorioLeituraReceitaOperacao>();
            var repositorio = new Repositorio<ReceitaOperacao, IdentidadeReceitaOperacao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = new IdentidadeReceitaOperacao(new IdentidadeReceita(9), new IdentidadeOperacao(2));
            await escrita.Adicionar(new ReceitaOperacao(new IdentidadeReceitaOperacao(new IdentidadeReceita(10), new IdentidadeOperacao(2))));

            var restaurada = await repositorio.CicloDeVida(new ReceitaOperacao(identidade), identidade);

            Assert.Equal(identidade, restaurada.Identidade);
            Assert.True(await leitura.Existe(new IdentidadeReceitaOperacao(new IdentidadeReceita(10), new IdentidadeOperacao(2))));
        }
    }
}
