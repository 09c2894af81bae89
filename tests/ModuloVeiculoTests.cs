/*
 * Checks the vehicle, fleet and device repositories against a fresh SQLite database, running each
 * through CicloDeVida and comparing the restored aggregate. Each test also stores a second entity
 * whose optional references or measures are null and restores it directly, so the round trip is
 * checked both with values and without them. A vehicle's measures are unit-typed values such as
 * Horsepower, Metre, Second and KilometrePerHour, and the asserts expect them back equal. The
 * device test also checks that a name made only of digits is stored and matched as text.
 */
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoDispositivo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoFrota;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Power;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloVeiculoTests
    {
        [Fact]
        public async Task Veiculo()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioVeiculo>();
            var leitura = database.Get<RepositorioLeituraVeiculo>();
            var repositorio = new Repositorio<Veiculo, IdentidadeVeiculo>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // Every optional argument is set, with a fractional power and width so that
            // non-integer measures must survive the round trip.
            var veiculo = new Veiculo(identidade, new NomeEntidade("Trator 1"), new IdentidadeEmpresa(2), new IdentidadeFrota(3), new IdentidadeFrenteTrabalho(4),
                new Horsepower(250.5), new Metre(3.5), new Second(10), new Second(1), new Second(30), new Second(60), new KilometrePerHour(2.5));
            // Same company and fleet as the first vehicle, but with the work front and all seven
            // measures null; it is added outside CicloDeVida and stays stored.
            var semMedidas = new Veiculo(await escrita.CriarNovaIdentidade(), new NomeEntidade("Trator 2"), new IdentidadeEmpresa(2), new IdentidadeFrota(3), null,
                null, null, null, null, null, null, null);
            await escrita.Adicionar(semMedidas);

            var restaurado = await repositorio.CicloDeVida(veiculo, identidade);
            var restauradoSemMedidas = await leitura.Restaurar(semMedidas.Identidade);

            // Tuples let one assert compare several fields at once; a mismatch in any of them
            // fails the whole comparison.
            Assert.Equal((veiculo.Nome, veiculo.Empresa, veiculo.Frota, veiculo.FrenteTrabalho), (restaurado.Nome, restaurado.Empresa, restaurado.Frota, restaurado.FrenteTrabalho));
            Assert.Equal((veiculo.Potencia, veiculo.Largura, veiculo.IntervaloEnvioTelemetria, veiculo.IntervaloRegistroTelemetria),
                (restaurado.Potencia, restaurado.Largura, restaurado.IntervaloEnvioTelemetria, restaurado.IntervaloRegistroTelemetria));
            Assert.Equal((veiculo.TempoEntrarParada, veiculo.TempoSairParada, veiculo.VelocidadeMinimaParaEntrarParada),
                (restaurado.TempoEntrarParada, restaurado.TempoSairParada, restaurado.VelocidadeMinimaParaEntrarParada));
            Assert.Null(restauradoSemMedidas.FrenteTrabalho);
            // The values are boxed into an object array so that one Assert.All can require every
            // nullable measure to be restored as null rather than as zero or another default.
            Assert.All(new object[] { restauradoSemMedidas.Potencia, restauradoSemMedidas.Largura, restauradoSemMedidas.IntervaloEnvioTelemetria,
                restauradoSemMedidas.IntervaloRegistroTelemetria, restauradoSemMedidas.TempoEntrarParada, restauradoSemMedidas.TempoSairParada,
                restauradoSemMedidas.VelocidadeMinimaParaEntrarParada }, Assert.Null);
            Assert.True(await leitura.NomeExiste(semMedidas.Nome));
            // The first vehicle was removed at the end of CicloDeVida, so only the one added
            // outside it is still found by name.
            Assert.False(await leitura.NomeExiste(veiculo.Nome));
        }

        [Fact]
        public async Task Frota()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioFrota>();
            var leitura = database.Get<RepositorioLeituraFrota>();
            var repositorio = new Repositorio<Frota, IdentidadeFrota>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // Checklist id 5 is compared below against a freshly built identity, so the restored
            // reference must be equal by value.
            var frota = new Frota(identidade, new NomeEntidade("Colhedoras"), new IdentidadeChecklistVeiculo(5));
            var semChecklist = new Frota(await escrita.CriarNovaIdentidade(), new NomeEntidade("Caminhoes"), null);
            await escrita.Adicionar(semChecklist);

            var restaurada = await repositorio.CicloDeVida(frota, identidade);

            Assert.Equal(frota.Nome, restaurada.Nome);
            Assert.Equal(new IdentidadeChecklistVeiculo(5), restaurada.ChecklistVeiculo);
            // A fleet with no checklist must restore a null reference, not an identity.
            Assert.Null((await leitura.Restaurar(semChecklist.Identidade)).ChecklistVeiculo);
            Assert.True(await leitura.NomeExiste(semChecklist.Nome));
            Assert.False(await leitura.NomeExiste(frota.Nome));
        }

        [Fact]
        public async Task Dispositivo()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioDispositivo>();
            var leitura = database.Get<RepositorioLeituraDispositivo>();
            var repositorio = new Repositorio<Dispositivo, IdentidadeDispositivo>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var dispositivo = new Dispositivo(identidade, new NomeEntidade("Tablet 1"), new IdentidadeEmpresa(2), new IdentidadeFrenteTrabalho(4));
            // The device without a work front is added before the lifecycle runs, so its row stays
            // stored while the other device is added and removed.
            var semFrente = new Dispositivo(await escrita.CriarNovaIdentidade(), new NomeEntidade("Tablet 2"), new IdentidadeEmpresa(2), null);
            await escrita.Adicionar(semFrente);

            var restaurado = await repositorio.CicloDeVida(dispositivo, identidade);

            Assert.Equal((dispositivo.Nome, dispositivo.Empresa, dispositivo.FrenteTrabalho), (restaurado.Nome, restaurado.Empresa, restaurado.FrenteTrabalho));
            Assert.Null((await leitura.Restaurar(semFrente.Identidade)).FrenteTrabalho);
            Assert.True(await leitura.NomeExiste(semFrente.Nome));
            Assert.False(await leitura.NomeExiste(dispositivo.Nome));
            // A name made only of digits with a leading zero; restoring must keep "0815" exactly
            // as written.
            var numerico = new Dispositivo(await escrita.CriarNovaIdentidade(), new NomeEntidade("0815"), new IdentidadeEmpresa(2), null);
            await escrita.Adicionar(numerico);
            Assert.Equal("0815", (await leitura.Restaurar(numerico.Identidade)).Nome.Valor);
            // Looking up "815" must not match "0815", so names are compared as text, not as
            // numbers.
            Assert.False(await leitura.NomeExiste(new NomeEntidade("815")));
        }
    }
}
