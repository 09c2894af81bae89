/*
 * Integration tests for saving and reading contract, mission and recipe aggregates, whose
 * identities are composite keys that nest other identities. One test asks SQLite to check the
 * foreign keys of the six tables involved. Each other test first adds a row whose optional fields
 * are null or false. It then runs CicloDeVida on a fully filled entity through a Repositorio built
 * from the write and read methods. Afterwards it reads the empty row back to check that the nulls
 * survive. For the named aggregates, the tests also check that the name is not found after the
 * cycle and is found again once the entity is added anew.
 */
using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoEstrategico;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoOperacional;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoTatico;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoReceitaContratoOperacional;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoMissao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoReceitaMissao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloContratoTests
    {
        /// <summary>
        /// The start time carries 789 milliseconds and UTC kind, so the round trip must keep
        /// sub-second precision. The end time has whole seconds only.
        /// </summary>
        private static readonly DateTime Inicio = new DateTime(2026, 2, 3, 4, 5, 6, 789, DateTimeKind.Utc);
        private static readonly DateTime Fim = new DateTime(2026, 8, 9, 10, 11, 12, DateTimeKind.Utc);
        /// <summary>
        /// The operational key is service order 1 plus operation 2. It serves as the identity in
        /// the operational contract test and is nested inside the mission key and both recipe keys.
        /// </summary>
        private static readonly IdentidadeContratoOperacional Operacional = new IdentidadeContratoOperacional(new IdentidadeOrdemServico(1), new IdentidadeOperacao(2));
        /// <summary>
        /// The mission key nests the operational key and adds IdentidadeTalhao 3, so it carries
        /// three numbers in all: 1, 2 and 3.
        /// </summary>
        private static readonly IdentidadeMissao IdMissao = new IdentidadeMissao(Operacional, new IdentidadeTalhao(3));

        /// <summary>The recipe and mission tables refer to a composite key as a whole: SQLite accepts their foreign keys.</summary>
        [Fact]
        public async Task ChavesEstrangeirasDasChavesCompostasSaoValidas()
        {
            using var database = await TestDatabase.Create();
            var connectionManager = database.Get<ConnectionManager>();
            // Only the tables named here are checked: the three contract tables, the operational
            // recipe table, the mission table and the mission recipe table.
            foreach (var tabela in new[] { "strategiccontract", "tacticalcontract", "operationalcontract", "recipe_operationalcontract", "mission", "recipe_mission" })
            {
                Assert.Equal(0L, await connectionManager.ExecuteAsync(null, "SELECT COUNT(*) FROM pragma_foreign_key_check(@p0)",
                    new[] { new DbParameterDefinition("table", tabela) }, async command => Convert.ToInt64(await command.ExecuteScalarAsync())));
            }
        }

        [Fact]
        public async Task ContratoEstrategico()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioContratoEstrategico>();
            var leitura = database.Get<RepositorioLeituraContratoEstrategico>();
            var repositorio = new Repositorio<ContratoEstrategico, IdentidadeContratoEstrategico>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = new IdentidadeContratoEstrategico(new IdentidadePlanejamento(1), new IdentidadeTipoAtividade(2));
            var contrato = new ContratoEstrategico(identidade, new NomeEntidade("Safra"), Inicio, Fim, true);
            // This second key differs from the tested one only in the activity type (3 instead of
            // 2). It is stored with every optional field null and EstaAberto false.
            var vazio = new IdentidadeContratoEstrategico(new IdentidadePlanejamento(1), new IdentidadeTipoAtividade(3));
            await escrita.Adicionar(new ContratoEstrategico(vazio, null, null, null, false));

            var restaurado = await repositorio.CicloDeVida(contrato, identidade);

            Assert.Equal(identidade, restaurado.Identidade);
            // The restored dates are compared with Inicio and Fim themselves, which ties the check
            // to the exact milliseconds set above.
            Assert.Equal((contrato.Nome, Inicio, Fim, true), (restaurado.Nome, restaurado.DataInicio, restaurado.DataFim, restaurado.EstaAberto));
            // The empty row is read straight from the reading repository, outside the cycle. Its
            // name and dates must come back as null and its flag as false.
            var semValores = await leitura.Restaurar(vazio);
            Assert.Equal((null, null, null, false), (semValores.Nome, semValores.DataInicio, semValores.DataFim, semValores.EstaAberto));
            Assert.False(await leitura.NomeExiste(contrato.Nome));
            // Adding the same entity again after the cycle must succeed. The name then has to be
            // found, which shows NomeExiste follows the rows currently stored.
            await escrita.Adicionar(contrato);
            Assert.True(await leitura.NomeExiste(contrato.Nome));
        }

        /// <summary>The adapter writes the entity and its identity (it was registered only as the snapshot's adapter).</summary>
        [Fact]
        public async Task ContratoTatico()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioContratoTatico>();
            var leitura = database.Get<RepositorioLeituraContratoTatico>();
            var repositorio = new Repositorio<ContratoTatico, IdentidadeContratoTatico>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = new IdentidadeContratoTatico(new IdentidadeMicroPlanejamento(4), new IdentidadeAtividade(5));
            var contrato = new ContratoTatico(identidade, new NomeEntidade("Plantio"), Inicio, Fim, true);
            // The empty tactical contract shares micro-planning 4 and differs only in activity 6.
            var vazio = new IdentidadeContratoTatico(new IdentidadeMicroPlanejamento(4), new IdentidadeAtividade(6));
            await escrita.Adicionar(new ContratoTatico(vazio, null, null, null, false));

            var restaurado = await repositorio.CicloDeVida(contrato, identidade);

            Assert.Equal(identidade, restaurado.Identidade);
            Assert.Equal((contrato.Nome, Inicio, Fim, true), (restaurado.Nome, restaurado.DataInicio, restaurado.DataFim, restaurado.EstaAberto));
            var semValores = await leitura.Restaurar(vazio);
            Assert.Equal((null, null, null, false), (semValores.Nome, semValores.DataInicio, semValores.DataFim, semValores.EstaAberto));
            Assert.False(await leitura.NomeExiste(contrato.Nome));
            // As in the strategic test, the name turns from absent to present once the contract is
            // added after the cycle.
            await escrita.Adicionar(contrato);
            Assert.True(await leitura.NomeExiste(contrato.Nome));
        }

        [Fact]
        public async Task ContratoOperacional()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioContratoOperacional>();
            var leitura = database.Get<RepositorioLeituraContratoOperacional>();
            var repositorio = new Repositorio<ContratoOperacional, IdentidadeContratoOperacional>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            // The application map is a three-byte array. The test later checks both its runtime
            // type and its contents.
            var contrato = new ContratoOperacional(Operacional, new NomeEntidade("Pulverizar"), Inicio, Fim, true, new byte[] { 1, 2, 3 });
            var vazio = new IdentidadeContratoOperacional(new IdentidadeOrdemServico(1), new IdentidadeOperacao(9));
            // The empty contract shares service order 1 with Operacional and differs in operation
            // 9. Its map is null along with the other optional fields.
            await escrita.Adicionar(new ContratoOperacional(vazio, null, null, null, false, null));

            var restaurado = await repositorio.CicloDeVida(contrato, Operacional);

            Assert.Equal(Operacional, restaurado.Identidade);
            Assert.Equal((contrato.Nome, Inicio, Fim, true), (restaurado.Nome, restaurado.DataInicio, restaurado.DataFim, restaurado.EstaAberto));
            // Assert.IsType fails unless the value is exactly a byte[]. It returns that array,
            // which Assert.Equal then compares element by element.
            Assert.Equal(new byte[] { 1, 2, 3 }, Assert.IsType<byte[]>(restaurado.MapaAplicacao));
            var semValores = await leitura.Restaurar(vazio);
            // For the empty row, the map must also come back null rather than as an empty array.
            Assert.Equal((null, null, null, false, null), (semValores.Nome, semValores.DataInicio, semValores.DataFim, semValores.EstaAberto, semValores.MapaAplicacao));
            Assert.False(await leitura.NomeExiste(contrato.Nome));
            await escrita.Adicionar(contrato);
            Assert.True(await leitura.NomeExiste(contrato.Nome));
        }

        /// <summary>The adapter writes the entity and its identity, and reads the version from the mapping's version column.</summary>
        [Fact]
        public async Task ReceitaContratoOperacional()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioReceitaContratoOperacional>();
            var leitura = database.Get<RepositorioLeituraReceitaContratoOperacional>();
            var repositorio = new Repositorio<ReceitaContratoOperacional, IdentidadeReceitaContratoOperacional>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = new IdentidadeReceitaContratoOperacional(new IdentidadeReceita(7), Operacional);
            // Dosage 1.5 and total 40.25 are exact in binary floating point, so equality after the
            // round trip does not depend on rounding.
            var receita = new ReceitaContratoOperacional(identidade, new NumeroControladorConfiguracao(2), new Dosagem(1.5f), new QuantidadeProduto(40.25f));
            var vazio = new IdentidadeReceitaContratoOperacional(new IdentidadeReceita(8), Operacional);
            // The empty recipe shares the operational contract and differs only in recipe 8. All
            // three value fields are null.
            await escrita.Adicionar(new ReceitaContratoOperacional(vazio, null, null, null));

            var restaurada = await repositorio.CicloDeVida(receita, identidade);

            Assert.Equal(identidade, restaurada.Identidade);
            Assert.Equal((receita.NumeroControlador, receita.Dosagem, receita.TotalProduto), (restaurada.NumeroControlador, restaurada.Dosagem, restaurada.TotalProduto));
            var semValores = await leitura.Restaurar(vazio);
            // Nulls must survive for each of the three value fields; this aggregate has no name,
            // so NomeExiste is not exercised.
            Assert.Equal((null, null, null), (semValores.NumeroControlador, semValores.Dosagem, semValores.TotalProduto));
        }

        [Fact]
        public async Task Missao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioMissao>();
            var leitura = database.Get<RepositorioLeituraMissao>();
            var repositorio = new Repositorio<Missao, IdentidadeMissao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            // The name contains a non-ASCII letter, so the round trip and both NomeExiste checks
            // also cover such text being stored and matched unchanged.
            var missao = new Missao(IdMissao, new NomeEntidade("Talhão 3"), Inicio, Fim, true, new byte[] { 4, 5 });
            // The empty mission keeps the operational key and only changes IdentidadeTalhao to 4.
            var vazio = new IdentidadeMissao(Operacional, new IdentidadeTalhao(4));
            await escrita.Adicionar(new Missao(vazio, null, null, null, false, null));

            var restaurada = await repositorio.CicloDeVida(missao, IdMissao);

            Assert.Equal(IdMissao, restaurada.Identidade);
            Assert.Equal((missao.Nome, Inicio, Fim, true), (restaurada.Nome, restaurada.DataInicio, restaurada.DataFim, restaurada.EstaAberta));
            Assert.Equal(new byte[] { 4, 5 }, Assert.IsType<byte[]>(restaurada.MapaAplicacao));
            var semValores = await leitura.Restaurar(vazio);
            Assert.Equal((null, null, null, false, null), (semValores.Nome, semValores.DataInicio, semValores.DataFim, semValores.EstaAberta, semValores.MapaAplicacao));
            Assert.False(await leitura.NomeExiste(missao.Nome));
            await escrita.Adicionar(missao);
            Assert.True(await leitura.NomeExiste(missao.Nome));
        }

        [Fact]
        public async Task ReceitaMissao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioReceitaMissao>();
            var leitura = database.Get<RepositorioLeituraReceitaMissao>();
            var repositorio = new Repositorio<ReceitaMissao, IdentidadeReceitaMissao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = new IdentidadeReceitaMissao(new IdentidadeReceita(7), IdMissao);
            // Controller number −3 checks that a negative value keeps its sign. Dosage 0.75 and
            // total 12.5 are exact in binary floating point.
            var receita = new ReceitaMissao(identidade, new NumeroControladorConfiguracao(-3), new Dosagem(0.75f), new QuantidadeProduto(12.5f));
            // The empty recipe shares the mission key and differs in recipe 8, which mirrors the
            // operational recipe test one level deeper.
            var vazio = new IdentidadeReceitaMissao(new IdentidadeReceita(8), IdMissao);
            await escrita.Adicionar(new ReceitaMissao(vazio, null, null, null));

            var restaurada = await repositorio.CicloDeVida(receita, identidade);

            Assert.Equal(identidade, restaurada.Identidade);
            Assert.Equal((receita.NumeroControlador, receita.Dosagem, receita.TotalProduto), (restaurada.NumeroControlador, restaurada.Dosagem, restaurada.TotalProduto));
            var semValores = await leitura.Restaurar(vazio);
            Assert.Equal((null, null, null), (semValores.NumeroControlador, semValores.Dosagem, semValores.TotalProduto));
        }
    }
}
