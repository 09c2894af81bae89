/*
 * Integration tests for saving and reading the operation configuration aggregates. These are the
 * configuration itself, application products, product sections, controllers, controller sections
 * and four kinds of sensor. Every test opens its own test database and adds a control row named
 * Outro straight through the writing repository. It then runs CicloDeVida on the tested entity
 * through a Repositorio built from the write and read methods, and compares the restored fields
 * and the name lookup. Entities with a single key get it from CriarNovaIdentidade. The sensor
 * aggregates use a composite key of a parent identity and an event sensor identity, built by hand.
 */
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoControlador;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoControlador;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorControlador;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorProdutoAplicacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Length;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloConfiguracaoOperacaoTests
    {
        /// <summary>
        /// This name is shared by every control row and differs from each tested entity's name.
        /// NomeExiste(Outro) therefore has to stay true after the cycle, whatever the cycle did to
        /// the tested row.
        /// </summary>
        private static readonly NomeEntidade Outro = new NomeEntidade("Outro");

        [Fact]
        public async Task ConfiguracaoOperacao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioConfiguracaoOperacao>();
            var leitura = database.Get<RepositorioLeituraConfiguracaoOperacao>();
            var identidade = await escrita.CriarNovaIdentidade();
            // Two successive calls must give different identities. The second one is spent here
            // only for this check, so the control row below receives a third.
            Assert.NotEqual(identidade, await escrita.CriarNovaIdentidade());
            // Both the tested configuration and the control row point to operation 4. Only their
            // identity and name tell them apart.
            var configuracao = new ConfiguracaoOperacao(identidade, new IdentidadeOperacao(4), new NomeEntidade("Pulverizacao"));
            await escrita.Adicionar(new ConfiguracaoOperacao(await escrita.CriarNovaIdentidade(), new IdentidadeOperacao(4), Outro));

            // Repositorio is built inline here, with the same delegate order as in the other
            // tests: add, restore, save, remove, exists.
            var restaurada = await new Repositorio<ConfiguracaoOperacao, IdentidadeConfiguracaoOperacao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe).CicloDeVida(configuracao, identidade);

            // Identity, operation and name are asserted one by one, so a failure names the exact
            // field that did not survive the round trip.
            Assert.Equal(identidade, restaurada.Identidade);
            Assert.Equal(new IdentidadeOperacao(4), restaurada.Operacao);
            Assert.Equal(configuracao.Nome, restaurada.Nome);
            Assert.True(await leitura.NomeExiste(Outro));
            // The tested name must be gone after the cycle, while Outro, added outside it, is
            // still found.
            Assert.False(await leitura.NomeExiste(configuracao.Nome));
        }

        [Fact]
        public async Task ProdutoAplicacao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioProdutoAplicacao>();
            var leitura = database.Get<RepositorioLeituraProdutoAplicacao>();
            var identidade = await escrita.CriarNovaIdentidade();
            // The product hangs off configuration 5, shared with the control row. The restored
            // parent must be 5 again.
            var produto = new ProdutoAplicacao(identidade, new IdentidadeConfiguracaoOperacao(5), new NomeEntidade("Herbicida"));
            await escrita.Adicionar(new ProdutoAplicacao(await escrita.CriarNovaIdentidade(), new IdentidadeConfiguracaoOperacao(5), Outro));

            var restaurado = await new Repositorio<ProdutoAplicacao, IdentidadeProdutoAplicacao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe).CicloDeVida(produto, identidade);

            Assert.Equal(new IdentidadeConfiguracaoOperacao(5), restaurado.ConfiguracaoOperacao);
            Assert.Equal(produto.Nome, restaurado.Nome);
            Assert.True(await leitura.NomeExiste(Outro));
            Assert.False(await leitura.NomeExiste(produto.Nome));
        }

        [Fact]
        public async Task SecaoProdutoAplicacao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioSecaoProdutoAplicacao>();
            var leitura = database.Get<RepositorioLeituraSecaoProdutoAplicacao>();
            var identidade = await escrita.CriarNovaIdentidade();
            // Offsets and width use values that binary floating point holds exactly (−1.5, 0.25
            // and 12.5), so the exact equality below holds after storage. The negative X offset
            // checks that the sign is kept.
            var secao = new SecaoProdutoAplicacao(identidade, new IdentidadeProdutoAplicacao(6), new NomeEntidade("Secao 1"), -1.5f, 0.25f, new Metre(12.5));
            // The control section uses zero offsets and a 1 m width, so its values cannot be
            // mistaken for the tested ones.
            await escrita.Adicionar(new SecaoProdutoAplicacao(await escrita.CriarNovaIdentidade(), new IdentidadeProdutoAplicacao(6), Outro, 0, 0, new Metre(1)));

            var restaurada = await new Repositorio<SecaoProdutoAplicacao, IdentidadeSecaoProdutoAplicacao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe).CicloDeVida(secao, identidade);

            Assert.Equal(new IdentidadeProdutoAplicacao(6), restaurada.ProdutoAplicacao);
            // The name, both offsets and the width are compared in one tuple. Metre is compared by
            // value, so 12.5 must come back as 12.5.
            Assert.Equal((secao.Nome, -1.5f, 0.25f, new Metre(12.5)), (restaurada.Nome, restaurada.DeslocamentoX, restaurada.DeslocamentoY, restaurada.Largura));
            Assert.True(await leitura.NomeExiste(Outro));
            Assert.False(await leitura.NomeExiste(secao.Nome));
        }

        [Fact]
        public async Task Controlador()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioControlador>();
            var leitura = database.Get<RepositorioLeituraControlador>();
            var identidade = await escrita.CriarNovaIdentidade();
            // Controller number 3 differs from the control row's 1, so the restored number shows
            // which of the two rows was read.
            var controlador = new Controlador(identidade, new IdentidadeSecaoProdutoAplicacao(7), new NomeEntidade("Controlador A"), new NumeroControladorConfiguracao(3));
            await escrita.Adicionar(new Controlador(await escrita.CriarNovaIdentidade(), new IdentidadeSecaoProdutoAplicacao(7), Outro, new NumeroControladorConfiguracao(1)));

            var restaurado = await new Repositorio<Controlador, IdentidadeControlador>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe).CicloDeVida(controlador, identidade);

            Assert.Equal(new IdentidadeSecaoProdutoAplicacao(7), restaurado.SecaoProdutoAplicacao);
            // The controller number is checked on its own, apart from the parent section 7 and the
            // name.
            Assert.Equal(new NumeroControladorConfiguracao(3), restaurado.NumeroControlador);
            Assert.Equal(controlador.Nome, restaurado.Nome);
            Assert.True(await leitura.NomeExiste(Outro));
            Assert.False(await leitura.NomeExiste(controlador.Nome));
        }

        [Fact]
        public async Task SecaoControlador()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioSecaoControlador>();
            var leitura = database.Get<RepositorioLeituraSecaoControlador>();
            var identidade = await escrita.CriarNovaIdentidade();
            // Values 2.75, −0.5 and 0.5 are exact in binary floating point. Here the negative sign
            // sits on the Y offset, the reverse of the product section test.
            var secao = new SecaoControlador(identidade, new IdentidadeControlador(8), new NomeEntidade("Bico 1"), 2.75f, -0.5f, new Metre(0.5));
            await escrita.Adicionar(new SecaoControlador(await escrita.CriarNovaIdentidade(), new IdentidadeControlador(8), Outro, 0, 0, new Metre(1)));

            // The controller section follows the same lifecycle and checks as the product section,
            // with controller 8 as its parent.
            var restaurada = await new Repositorio<SecaoControlador, IdentidadeSecaoControlador>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe).CicloDeVida(secao, identidade);

            Assert.Equal(new IdentidadeControlador(8), restaurada.Controlador);
            Assert.Equal((secao.Nome, 2.75f, -0.5f, new Metre(0.5)), (restaurada.Nome, restaurada.DeslocamentoX, restaurada.DeslocamentoY, restaurada.Largura));
            Assert.True(await leitura.NomeExiste(Outro));
            Assert.False(await leitura.NomeExiste(secao.Nome));
        }

        [Fact]
        public async Task SensorConfiguracaoOperacao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioSensorConfiguracaoOperacao>();
            var leitura = database.Get<RepositorioLeituraSensorConfiguracaoOperacao>();
            // The composite key is configuration 1 with event sensor 2. No CriarNovaIdentidade
            // call is made because the key consists only of given parent identities.
            var identidade = new IdentidadeSensorConfiguracaoOperacao(new IdentidadeConfiguracaoOperacao(1), new IdentidadeEventoSensor(2));
            var sensor = new SensorConfiguracaoOperacao(identidade, new NomeEntidade("Vazao"), new NumeroSensor(9));
            // The with expression copies the key and changes only the event sensor, from 2 to 3,
            // so the control row shares configuration 1 with the tested key. If restore matched on
            // the configuration alone, it could return the control row, and the name check would
            // fail.
            await escrita.Adicionar(new SensorConfiguracaoOperacao(identidade with { EventoSensor = new IdentidadeEventoSensor(3) }, Outro, new NumeroSensor(1)));

            var restaurado = await new Repositorio<SensorConfiguracaoOperacao, IdentidadeSensorConfiguracaoOperacao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe).CicloDeVida(sensor, identidade);

            // The restored identity is compared as a whole record, so both parts of the composite
            // key must survive. The sensor number 9 differs from the control row's 1.
            Assert.Equal((identidade, sensor.Nome, new NumeroSensor(9)), (restaurado.Identidade, restaurado.Nome, restaurado.NumeroSensor));
            Assert.True(await leitura.NomeExiste(Outro));
            Assert.False(await leitura.NomeExiste(sensor.Nome));
        }

        [Fact]
        public async Task SensorProdutoAplicacao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioSensorProdutoAplicacao>();
            var leitura = database.Get<RepositorioLeituraSensorProdutoAplicacao>();
            var identidade = new IdentidadeSensorProdutoAplicacao(new IdentidadeProdutoAplicacao(1), new IdentidadeEventoSensor(2));
            var sensor = new SensorProdutoAplicacao(identidade, new NomeEntidade("Pressao"), new NumeroSensor(8));
            // Here the control row keeps event sensor 2 and changes the parent product from 1 to
            // 3. This is the opposite part of the key from the one varied in the configuration
            // sensor test.
            await escrita.Adicionar(new SensorProdutoAplicacao(identidade with { ProdutoAplicacao = new IdentidadeProdutoAplicacao(3) }, Outro, new NumeroSensor(1)));

            var restaurado = await new Repositorio<SensorProdutoAplicacao, IdentidadeSensorProdutoAplicacao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe).CicloDeVida(sensor, identidade);

            // Identity, name and sensor number 8 are compared as one tuple.
            Assert.Equal((identidade, sensor.Nome, new NumeroSensor(8)), (restaurado.Identidade, restaurado.Nome, restaurado.NumeroSensor));
            Assert.True(await leitura.NomeExiste(Outro));
            Assert.False(await leitura.NomeExiste(sensor.Nome));
        }

        [Fact]
        public async Task SensorSecaoProdutoAplicacao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioSensorSecaoProdutoAplicacao>();
            var leitura = database.Get<RepositorioLeituraSensorSecaoProdutoAplicacao>();
            var identidade = new IdentidadeSensorSecaoProdutoAplicacao(new IdentidadeSecaoProdutoAplicacao(1), new IdentidadeEventoSensor(2));
            var sensor = new SensorSecaoProdutoAplicacao(identidade, new NomeEntidade("Rotacao"), new NumeroSensor(7));
            // As in the configuration sensor test, the control row shares the parent section and
            // differs only in the event sensor (3 instead of 2).
            await escrita.Adicionar(new SensorSecaoProdutoAplicacao(identidade with { EventoSensor = new IdentidadeEventoSensor(3) }, Outro, new NumeroSensor(1)));

            var restaurado = await new Repositorio<SensorSecaoProdutoAplicacao, IdentidadeSensorSecaoProdutoAplicacao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe).CicloDeVida(sensor, identidade);

            Assert.Equal((identidade, sensor.Nome, new NumeroSensor(7)), (restaurado.Identidade, restaurado.Nome, restaurado.NumeroSensor));
            Assert.True(await leitura.NomeExiste(Outro));
            Assert.False(await leitura.NomeExiste(sensor.Nome));
        }

        [Fact]
        public async Task SensorControlador()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioSensorControlador>();
            var leitura = database.Get<RepositorioLeituraSensorControlador>();
            var identidade = new IdentidadeSensorControlador(new IdentidadeControlador(1), new IdentidadeEventoSensor(2));
            var sensor = new SensorControlador(identidade, new NomeEntidade("Nivel"), new NumeroSensor(6));
            // The control row keeps event sensor 2 and moves to controller 3, so only the parent
            // part of the key separates it from the tested sensor.
            await escrita.Adicionar(new SensorControlador(identidade with { Controlador = new IdentidadeControlador(3) }, Outro, new NumeroSensor(1)));

            var restaurado = await new Repositorio<SensorControlador, IdentidadeSensorControlador>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe).CicloDeVida(sensor, identidade);

            // Sensor number 6 is distinct from the control row's 1, so a mixed-up read shows up
            // here.
            Assert.Equal((identidade, sensor.Nome, new NumeroSensor(6)), (restaurado.Identidade, restaurado.Nome, restaurado.NumeroSensor));
            Assert.True(await leitura.NomeExiste(Outro));
            Assert.False(await leitura.NomeExiste(sensor.Nome));
        }
    }
}
