/*
 * Tests the version repositories on a fresh database. Restoring with no table, or with an empty
 * table, yields null, and the structure can be recreated through RepositorioInicializavel.
 * Restoring returns 1.2.3 after rows for 1.0, 1.2.3 and 0.9 have been written.
 */
using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVersionamento.AgregadoVersao;
using Solribex.Dominio.Aplicacao.Versionamento;
using Solribex.Infrastructure.Database.DataAccess;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloVersionamentoTests
    {
        [Fact]
        public async Task CriarEstruturaERestaurarSemTabelaOuSemLinhasDaNulo()
        {
            using var database = await TestDatabase.Create();
            var connectionManager = database.Get<ConnectionManager>();
            var leitura = database.Get<RepositorioLeituraVersao>();
            // Drops the table that TestDatabase.Create built, so the first Restaurar runs with no
            // table at all.
            await connectionManager.ExecuteAsync(null, "DROP TABLE \"gicversion\"", null, command => command.ExecuteNonQueryAsync());

            Assert.Null(await leitura.Restaurar());
            // The write repository is reached through its RepositorioInicializavel interface, the
            // same way Create calls CriarEstrutura.
            await ((RepositorioInicializavel)database.Get<RepositorioVersao>()).CriarEstrutura();
            Assert.True(await connectionManager.CheckIfTableExistsAsync("gicversion"));
            Assert.Null(await leitura.Restaurar());
        }

        [Fact]
        public async Task RestaurarDaAVersaoMaisRecente()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioVersao>();
            var leitura = database.Get<RepositorioLeituraVersao>();

            await escrita.Adicionar(new Versao(new Version(1, 0), new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc)));
            Assert.Equal(new Version(1, 0), (await leitura.Restaurar()).Valor);
            await escrita.Salvar(new Versao(new Version(1, 2, 3)));
            // Written last, with an earlier date and a lower number, this row must not replace
            // 1.2.3 as the one restored.
            await escrita.Adicionar(new Versao(new Version(0, 9), new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc)));
            Assert.Equal(new Version(1, 2, 3), (await leitura.Restaurar()).Valor);
        }
    }
}
