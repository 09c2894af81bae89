/*
 * Integration tests for saving and reading checklist aggregates: implement and vehicle checklists,
 * plus their items. Each test opens its own test database and takes the writing and reading
 * repositories from it. It wires their methods into a generic Repositorio and runs CicloDeVida on
 * a new entity. It then checks the restored values and what NomeExiste reports. Before the cycle,
 * a second entity with another name is added straight through the writing repository as a control
 * row. The two item tests also read the declared column types of their table back through
 * TiposColunas.
 */
using System.Linq;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistVeiculo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistImplemento;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloChecklistTests
    {
        [Fact]
        public async Task ChecklistImplemento()
        {
            // Each test gets a fresh database, so rows written by one test cannot show up in
            // another; the using declaration disposes it when the test method ends.
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioChecklistImplemento>();
            var leitura = database.Get<RepositorioLeituraChecklistImplemento>();
            // Repositorio receives the write and read methods as delegates in the order add,
            // restore, save, remove, exists, so one generic lifecycle can run against any
            // aggregate's pair of repositories.
            var repositorio = new Repositorio<ChecklistImplemento, IdentidadeChecklistImplemento>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var checklist = new ChecklistImplemento(identidade, new NomeEntidade("Plantadeira"));
            // The control row is added outside the cycle under a different name. Because
            // NomeExiste must still find it at the end, the false result for the tested name
            // cannot come from a table the lookup never reaches.
            await escrita.Adicionar(new ChecklistImplemento(await escrita.CriarNovaIdentidade(), new NomeEntidade("Pulverizador")));

            // The tested entity is not added beforehand: only its identity has been reserved
            // through CriarNovaIdentidade, and CicloDeVida receives both the entity and that
            // identity.
            var restaurado = await repositorio.CicloDeVida(checklist, identidade);

            Assert.Equal(checklist.Nome, restaurado.Nome);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Pulverizador")));
            // After the cycle, the tested name must no longer be found while the control name
            // still is. The test therefore expects the cycle to leave no row carrying that name.
            Assert.False(await leitura.NomeExiste(checklist.Nome));
        }

        [Fact]
        public async Task ChecklistVeiculo()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioChecklistVeiculo>();
            var leitura = database.Get<RepositorioLeituraChecklistVeiculo>();
            var repositorio = new Repositorio<ChecklistVeiculo, IdentidadeChecklistVeiculo>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var checklist = new ChecklistVeiculo(identidade, new NomeEntidade("Trator"));
            await escrita.Adicionar(new ChecklistVeiculo(await escrita.CriarNovaIdentidade(), new NomeEntidade("Caminhao")));

            var restaurado = await repositorio.CicloDeVida(checklist, identidade);

            Assert.Equal(checklist.Nome, restaurado.Nome);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Caminhao")));
            Assert.False(await leitura.NomeExiste(checklist.Nome));
        }

        [Fact]
        public async Task ItemChecklistImplemento()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioItemChecklistImplemento>();
            var leitura = database.Get<RepositorioLeituraItemChecklistImplemento>();
            var repositorio = new Repositorio<ItemChecklistImplemento, IdentidadeItemChecklistImplemento>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // Parent checklist identity 7 is built directly rather than created through a
            // checklist repository; the test only needs it to come back unchanged.
            var item = new ItemChecklistImplemento(identidade, new IdentidadeChecklistImplemento(7), new NomeEntidade("Discos"));
            // The control item points to the same parent 7 and differs only in identity and name.
            await escrita.Adicionar(new ItemChecklistImplemento(await escrita.CriarNovaIdentidade(), new IdentidadeChecklistImplemento(7), new NomeEntidade("Bicos")));

            var restaurado = await repositorio.CicloDeVida(item, identidade);

            // Name and parent identity are compared as one tuple, so a failure reports both
            // restored values together.
            Assert.Equal((item.Nome, new IdentidadeChecklistImplemento(7)), (restaurado.Nome, restaurado.IdentidadeChecklistImplemento));
            // The item identity, parent identity and version columns must all be declared INTEGER;
            // TiposColunas returns one type word per column, in the order the columns are passed.
            Assert.Equal("INTEGER INTEGER INTEGER", await TiposColunas(database, "implementchecklistitem", "idimplementchecklistitem", "idimplementchecklist", "version"));
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Bicos")));
            Assert.False(await leitura.NomeExiste(item.Nome));
        }

        [Fact]
        public async Task ItemChecklistVeiculo()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioItemChecklistVeiculo>();
            var leitura = database.Get<RepositorioLeituraItemChecklistVeiculo>();
            var repositorio = new Repositorio<ItemChecklistVeiculo, IdentidadeItemChecklistVeiculo>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var item = new ItemChecklistVeiculo(identidade, new IdentidadeChecklistVeiculo(8), new NomeEntidade("Pneus"));
            await escrita.Adicionar(new ItemChecklistVeiculo(await escrita.CriarNovaIdentidade(), new IdentidadeChecklistVeiculo(8), new NomeEntidade("Freios")));

            var restaurado = await repositorio.CicloDeVida(item, identidade);

            Assert.Equal((item.Nome, new IdentidadeChecklistVeiculo(8)), (restaurado.Nome, restaurado.IdentidadeChecklistVeiculo));
            // Same column-type check as for implement items, on the vehicle item table and its own
            // key and parent columns.
            Assert.Equal("INTEGER INTEGER INTEGER", await TiposColunas(database, "vehiclechecklistitem", "idvehiclechecklistitem", "idvehiclechecklist", "version"));
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Freios")));
            Assert.False(await leitura.NomeExiste(item.Nome));
        }

        /// <summary>The declared SQL types of the given columns, in order, as the created table holds them.</summary>
        private static async Task<string> TiposColunas(TestDatabase database, string tabela, params string[] colunas)
        {
            var tipos = await Task.WhenAll(colunas.Select(coluna => database.Get<ConnectionManager>().ExecuteAsync(null,
                "SELECT type FROM pragma_table_info(@p0) WHERE name = @p1",
                new[] { new DbParameterDefinition("table", tabela), new DbParameterDefinition("column", coluna) },
                async command => (string)await command.ExecuteScalarAsync())));
            // Example: the three columns of an item table, all declared INTEGER, give "INTEGER
            // INTEGER INTEGER". An empty column list gives an empty array from Task.WhenAll and so
            // an empty string.
            return string.Join(" ", tipos);
        }
    }
}
