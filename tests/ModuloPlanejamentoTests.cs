/*
 * Round-trips the planning aggregates through their write and read repositories, each test on its
 * own TestDatabase. Planejamento, MicroPlanejamento and OrdemServico use generated identities, and
 * the last two also check an optional short name and its lookup. The link aggregates and Motorista
 * use composite identities made of two other identities. Each of those tests first stores a row
 * sharing one key part with the identity under test. The Motorista tests also check the errors
 * from Salvar and Remover after the cycle, and how an add behaves inside a caller's
 * ScopedUnitOfWork.
 */
using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMotorista;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoOrdemServico;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloPlanejamentoTests
    {
        [Fact]
        public async Task Planejamento()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioPlanejamento>();
            var leitura = database.Get<RepositorioLeituraPlanejamento>();
            var repositorio = new Repositorio<Planejamento, IdentidadePlanejamento>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // Two consecutive identities must differ, so the third call below gives the extra plan
            // its own key.
            Assert.NotEqual(identidade, await escrita.CriarNovaIdentidade());
            var planejamento = new Planejamento(identidade, new NomeEntidade("Safra 2026"));
            await escrita.Adicionar(new Planejamento(await escrita.CriarNovaIdentidade(), new NomeEntidade("Safrinha")));

            var restaurado = await repositorio.CicloDeVida(planejamento, identidade);

            Assert.Equal(identidade, restaurado.Identidade);
            Assert.Equal(planejamento.Nome, restaurado.Nome);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Safrinha")));
            Assert.False(await leitura.NomeExiste(planejamento.Nome));
        }

        [Fact]
        public async Task MicroPlanejamento()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioMicroPlanejamento>();
            var leitura = database.Get<RepositorioLeituraMicroPlanejamento>();
            var repositorio = new Repositorio<MicroPlanejamento, IdentidadeMicroPlanejamento>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // The micro-plan under test has no short name and the extra one has TS, so both the
            // null short name and a set one are read back.
            var micro = new MicroPlanejamento(identidade, new IdentidadePlanejamento(4), new NomeEntidade("Talhões norte"), null);
            var outro = new MicroPlanejamento(await escrita.CriarNovaIdentidade(), new IdentidadePlanejamento(4), new NomeEntidade("Talhões sul"), new NomeCurtoEntidade("TS"));
            await escrita.Adicionar(outro);

            var restaurado = await repositorio.CicloDeVida(micro, identidade);

            Assert.Equal(new IdentidadePlanejamento(4), restaurado.Planejamento);
            Assert.Equal(micro.Nome, restaurado.Nome);
            Assert.Null(restaurado.NomeCurto);
            // The extra row is read back only to compare the short name, which the cycled entity
            // lacks.
            Assert.Equal(outro.NomeCurto, (await leitura.Restaurar(outro.Identidade)).NomeCurto);
            Assert.True(await leitura.NomeExiste(outro.Nome));
            Assert.False(await leitura.NomeExiste(micro.Nome));
            // NomeCurtoExiste is a separate lookup. A short name that was never stored must return
            // false.
            Assert.True(await leitura.NomeCurtoExiste(new NomeCurtoEntidade("TS")));
            Assert.False(await leitura.NomeCurtoExiste(new NomeCurtoEntidade("TN")));
        }

        [Fact]
        public async Task OrdemServico()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioOrdemServico>();
            var leitura = database.Get<RepositorioLeituraOrdemServico>();
            var repositorio = new Repositorio<OrdemServico, IdentidadeOrdemServico>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // The creation time has a non-zero millisecond part, so the DataCriacao assert
            // compares a value with sub-second precision.
            var data = new DataCriacaoOrdemServico(new DateTime(2026, 5, 6, 7, 8, 9, 123, DateTimeKind.Utc));
            // As in the micro-plan test, the order under test has no short name and the extra
            // order has PL.
            var ordem = new OrdemServico(identidade, new IdentidadeMicroPlanejamento(2), new NomeEntidade("Pulverização"), null, data);
            var outra = new OrdemServico(await escrita.CriarNovaIdentidade(), new IdentidadeMicroPlanejamento(2), new NomeEntidade("Plantio"), new NomeCurtoEntidade("PL"), data);
            await escrita.Adicionar(outra);

            var restaurada = await repositorio.CicloDeVida(ordem, identidade);

            Assert.Equal(new IdentidadeMicroPlanejamento(2), restaurada.MicroPlanejamento);
            Assert.Equal(ordem.Nome, restaurada.Nome);
            Assert.Null(restaurada.NomeCurto);
            Assert.Equal(data, restaurada.DataCriacao);
            Assert.Equal(outra.NomeCurto, (await leitura.Restaurar(outra.Identidade)).NomeCurto);
            Assert.True(await leitura.NomeExiste(outra.Nome));
            Assert.False(await leitura.NomeExiste(ordem.Nome));
            Assert.True(await leitura.NomeCurtoExiste(new NomeCurtoEntidade("PL")));
            Assert.False(await leitura.NomeCurtoExiste(new NomeCurtoEntidade("PU")));
        }

        [Fact]
        public async Task FrenteTrabalhoPlanejamento()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioFrenteTrabalhoPlanejamento>();
            var leitura = database.Get<RepositorioLeituraFrenteTrabalhoPlanejamento>();
            // The identity is composite, a work front plus a plan, and is given directly without
            // an identity generator.
            var identidade = new IdentidadeFrenteTrabalhoPlanejamento(new IdentidadeFrenteTrabalho(1), new IdentidadePlanejamento(2));
            // The extra row shares the front and differs only in the plan, so Restaurar and Existe
            // have to compare both key parts to tell the two rows apart.
            await escrita.Adicionar(new FrenteTrabalhoPlanejamento(new IdentidadeFrenteTrabalhoPlanejamento(new IdentidadeFrenteTrabalho(1), new IdentidadePlanejamento(3))));

            var restaurada = await new Repositorio<FrenteTrabalhoPlanejamento, IdentidadeFrenteTrabalhoPlanejamento>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe)
                .CicloDeVida(new FrenteTrabalhoPlanejamento(identidade), identidade);

            // This aggregate's constructor takes only the identity, so the identity is the only
            // thing to compare.
            Assert.Equal(identidade, restaurada.Identidade);
        }

        [Fact]
        public async Task FrenteTrabalhoMicroPlanejamento()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioFrenteTrabalhoMicroPlanejamento>();
            var leitura = database.Get<RepositorioLeituraFrenteTrabalhoMicroPlanejamento>();
            var identidade = new IdentidadeFrenteTrabalhoMicroPlanejamento(new IdentidadeFrenteTrabalho(1), new IdentidadeMicroPlanejamento(2));
            // Here the extra row shares the micro-plan and differs in the front, the opposite key
            // part from the plan link test.
            await escrita.Adicionar(new FrenteTrabalhoMicroPlanejamento(new IdentidadeFrenteTrabalhoMicroPlanejamento(new IdentidadeFrenteTrabalho(3), new IdentidadeMicroPlanejamento(2))));

            var restaurada = await new Repositorio<FrenteTrabalhoMicroPlanejamento, IdentidadeFrenteTrabalhoMicroPlanejamento>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe)
                .CicloDeVida(new FrenteTrabalhoMicroPlanejamento(identidade), identidade);

            Assert.Equal(identidade, restaurada.Identidade);
        }

        [Fact]
        public async Task FrenteTrabalhoOrdemServico()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioFrenteTrabalhoOrdemServico>();
            var leitura = database.Get<RepositorioLeituraFrenteTrabalhoOrdemServico>();
            var identidade = new IdentidadeFrenteTrabalhoOrdemServico(new IdentidadeFrenteTrabalho(1), new IdentidadeOrdemServico(2));
            // Same front as the identity under test, but a different service order.
            await escrita.Adicionar(new FrenteTrabalhoOrdemServico(new IdentidadeFrenteTrabalhoOrdemServico(new IdentidadeFrenteTrabalho(1), new IdentidadeOrdemServico(3))));

            var restaurada = await new Repositorio<FrenteTrabalhoOrdemServico, IdentidadeFrenteTrabalhoOrdemServico>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe)
                .CicloDeVida(new FrenteTrabalhoOrdemServico(identidade), identidade);

            Assert.Equal(identidade, restaurada.Identidade);
        }

        [Fact]
        public async Task Motorista()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioMotorista>();
            var leitura = database.Get<RepositorioLeituraMotorista>();
            // The key pairs a person with a vehicle. The extra row below uses the same person with
            // another vehicle.
            var identidade = new IdentidadeMotorista(new IdentidadePessoa(5), new IdentidadeVeiculo(8));
            // The millisecond part makes the DataCriacao assert sensitive to precision loss, and
            // DateTime equality ignores Kind.
            var criacao = new DateTime(2026, 2, 3, 4, 5, 6, 789, DateTimeKind.Utc);
            var motorista = new Motorista(identidade, criacao);
            await escrita.Adicionar(new Motorista(new IdentidadeMotorista(new IdentidadePessoa(5), new IdentidadeVeiculo(9)), criacao));

            var restaurado = await new Repositorio<Motorista, IdentidadeMotorista>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe)
                .CicloDeVida(motorista, identidade);

            Assert.Equal(identidade, restaurado.Identidade);
            Assert.Equal(criacao, restaurado.DataCriacao);
            // After the cycle, Salvar and Remover on the same motorista are expected to throw
            // InvalidOperationException. The messages must equal the Strings resources exactly, so
            // the test follows any change to that text.
            Assert.Equal(Strings.SalvarEntidadeNaoAdicionada, (await Assert.ThrowsAsync<InvalidOperationException>(() => escrita.Salvar(motorista))).Message);
            Assert.Equal(Strings.RemoverEntidadeNaoAdicionada, (await Assert.ThrowsAsync<InvalidOperationException>(() => escrita.Remover(motorista))).Message);
        }

        [Fact]
        public async Task MotoristaComContextoDoChamador()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioMotorista>();
            var leitura = database.Get<RepositorioLeituraMotorista>();
            var connectionManager = database.Get<ConnectionManager>();
            var identidade = new IdentidadeMotorista(new IdentidadePessoa(1), new IdentidadeVeiculo(2));

            // The false pass must run first. After the committed pass the row stays, so a later
            // false pass would find it and its check would fail. This order also lets one identity
            // serve both passes.
            foreach (var confirmar in new[] { false, true })
            {
                using (var scope = new ScopedUnitOfWork(null, connectionManager))
                {
                    await scope.Begin();
                    // The add receives scope.Context, and the assert below expects its row to
                    // exist only when the scope was committed.
                    await escrita.Adicionar(new Motorista(identidade, DateTime.UtcNow), scope.Context);
                    // Without Commit, the scope is disposed at the closing brace without having
                    // been committed.
                    if (confirmar) { scope.Commit(); }
                }

                // This check runs after the scope is disposed. It expects the row to be absent
                // after the first pass and present after the second.
                Assert.Equal(confirmar, await leitura.Existe(identidade));
            }
        }
    }
}
