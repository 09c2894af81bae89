/*
 * Round-trips the location aggregates Fazenda, Bloco and Talhao, which all carry an area in
 * hectares and a geometry, either of which may be null. Each test first stores an entity with both
 * left null. It then runs CicloDeVida on one that carries both and compares the restored fields.
 * Finally it reads the first entity back to check that the nulls were kept. The name checks expect
 * the first entity's name to remain and the cycled entity's name to be gone.
 */
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoBloco;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoFazenda;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoTalhao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Area;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloLocalTests
    {
        /// <summary>
        /// The value has twelve decimal digits, so the Area asserts test the round trip against a
        /// number that needs more than a few digits of precision.
        /// </summary>
        private static readonly Hectare Area = new Hectare(12.345678901234);
        /// <summary>
        /// The asserts compare this geometry's Valor, the stored bytes, and not the Geometria
        /// objects themselves.
        /// </summary>
        private static readonly Geometria Contorno = new Geometria(new byte[] { 1, 2, 3 });

        [Fact]
        public async Task Fazenda()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioFazenda>();
            var leitura = database.Get<RepositorioLeituraFazenda>();
            var repositorio = new Repositorio<Fazenda, IdentidadeFazenda>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // Fazenda takes its arguments as identity, name, company, area, geometry. Bloco and
            // Talhao put their parent identity before the name.
            var vazia = new Fazenda(await escrita.CriarNovaIdentidade(), new NomeEntidade("Sem area"), new IdentidadeEmpresa(1), null, null);
            // This entity is stored directly and not cycled, so it is still present for the null
            // and name checks at the end.
            await escrita.Adicionar(vazia);

            var restaurada = await repositorio.CicloDeVida(new Fazenda(identidade, new NomeEntidade("Boa Vista"), new IdentidadeEmpresa(2), Area, Contorno), identidade);

            Assert.Equal(new NomeEntidade("Boa Vista"), restaurada.Nome);
            Assert.Equal(new IdentidadeEmpresa(2), restaurada.Empresa);
            Assert.Equal(Area, restaurada.Area);
            // If Contorno came back null, this line throws, which also fails the test.
            Assert.Equal(Contorno.Valor, restaurada.Contorno.Valor);
            // Reading the empty entity back checks that a null area and a null geometry are
            // restored as null.
            var semArea = await leitura.Restaurar(vazia.Identidade);
            Assert.Null(semArea.Area);
            Assert.Null(semArea.Contorno);
            Assert.True(await leitura.NomeExiste(vazia.Nome));
            Assert.False(await leitura.NomeExiste(restaurada.Nome));
        }

        [Fact]
        public async Task Bloco()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioBloco>();
            var leitura = database.Get<RepositorioLeituraBloco>();
            var repositorio = new Repositorio<Bloco, IdentidadeBloco>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // The parent Fazenda identity is given as a plain value and no Fazenda row is created.
            // It comes before the name, unlike in Fazenda's own constructor.
            var vazio = new Bloco(await escrita.CriarNovaIdentidade(), new IdentidadeFazenda(1), new NomeEntidade("Sem area"), null, null);
            await escrita.Adicionar(vazio);

            var restaurado = await repositorio.CicloDeVida(new Bloco(identidade, new IdentidadeFazenda(2), new NomeEntidade("Bloco A"), Area, Contorno), identidade);

            Assert.Equal(new NomeEntidade("Bloco A"), restaurado.Nome);
            Assert.Equal(new IdentidadeFazenda(2), restaurado.Fazenda);
            Assert.Equal(Area, restaurado.Area);
            Assert.Equal(Contorno.Valor, restaurado.Contorno.Valor);
            // As in the Fazenda test, the entity stored without area and geometry must come back
            // with both null.
            var semArea = await leitura.Restaurar(vazio.Identidade);
            Assert.Null(semArea.Area);
            Assert.Null(semArea.Contorno);
            Assert.True(await leitura.NomeExiste(vazio.Nome));
            Assert.False(await leitura.NomeExiste(restaurado.Nome));
        }

        [Fact]
        public async Task Talhao()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioTalhao>();
            var leitura = database.Get<RepositorioLeituraTalhao>();
            var repositorio = new Repositorio<Talhao, IdentidadeTalhao>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // The parent is a Bloco identity given as a plain value. No Bloco row is created in
            // this test.
            var vazio = new Talhao(await escrita.CriarNovaIdentidade(), new IdentidadeBloco(1), new NomeEntidade("Sem area"), null, null);
            await escrita.Adicionar(vazio);

            var restaurado = await repositorio.CicloDeVida(new Talhao(identidade, new IdentidadeBloco(2), new NomeEntidade("Talhao 7"), Area, Contorno), identidade);

            Assert.Equal(new NomeEntidade("Talhao 7"), restaurado.Nome);
            Assert.Equal(new IdentidadeBloco(2), restaurado.Bloco);
            Assert.Equal(Area, restaurado.Area);
            Assert.Equal(Contorno.Valor, restaurado.Contorno.Valor);
            var semArea = await leitura.Restaurar(vazio.Identidade);
            Assert.Null(semArea.Area);
            Assert.Null(semArea.Contorno);
            Assert.True(await leitura.NomeExiste(vazio.Nome));
            // The extra Talhao's name stays stored; the cycled one's name is expected to be gone.
            Assert.False(await leitura.NomeExiste(restaurado.Nome));
        }
    }
}
