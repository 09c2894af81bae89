/*
 * Checks that the container wiring in the assembly of GicModeloCampoContainerBuilder agrees with
 * the database. One test resolves every concrete DatabaseRepositorio class through each of its
 * domain interfaces. The other checks that every TableMapping has its table after
 * TestDatabase.Create and that running CriarEstrutura again leaves the schema unchanged.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion;
using Solribex.Dominio.Aplicacao.Versionamento;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataMapping;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ComposicaoTests
    {
        [Fact]
        public async Task CadaRepositorioResolvePorSuasInterfacesDeDominio()
        {
            using var database = await TestDatabase.Create();
            var repositorios = typeof(GicModeloCampoContainerBuilder).Assembly.GetTypes().Where(t => t.Name.StartsWith("DatabaseRepositorio") && !t.IsAbstract).ToArray();
            Assert.NotEmpty(repositorios);
            foreach (var repositorio in repositorios)
            {
                var contratos = repositorio.GetInterfaces().Where(i => i.Namespace.StartsWith("Solribex.Capacidade.Dominio.Campo.Modelo.Modulo")).ToArray();
                // Only DatabaseRepositorioItemReceita may have no interface under the Modulo
                // namespaces; any other repository without one fails here.
                if (repositorio.Name != "DatabaseRepositorioItemReceita") { Assert.NotEmpty(contratos); }
                // Assert.IsType needs the exact class, so a subclass or wrapper registered for the
                // interface fails.
                foreach (var contrato in contratos) { Assert.IsType(repositorio, database.Services.GetRequiredService(contrato)); }
            }
        }

        [Fact]
        public async Task CriarEstruturaCriaTodasAsTabelasEUmaSegundaVezNadaMuda()
        {
            using var database = await TestDatabase.Create();
            var connectionManager = database.Get<ConnectionManager>();
            var mapeamentos = typeof(GicModeloCampoContainerBuilder).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(TableMapping))).ToArray();
            foreach (var mapeamento in mapeamentos)
            {
                var tabela = ((TableMapping)database.Services.GetRequiredService(mapeamento)).TableName;
                Assert.True(await connectionManager.CheckIfTableExistsAsync(tabela), tabela);
            }
            var antes = await Esquema(connectionManager);
            // A second creation pass over an existing database must change nothing: the schema
            // read before and after has to be identical.
            foreach (var repositorio in database.Services.GetServices<RepositorioInicializavel>()) { await repositorio.CriarEstrutura(); }
            Assert.Equal(antes, await Esquema(connectionManager));
        }

        /// <summary>
        /// Joins the stored SQL of the schema objects, ordered by name, into one string that two
        /// calls can compare.
        /// </summary>
        private static Task<string> Esquema(ConnectionManager connectionManager) =>
            connectionManager.ExecuteAsync(null, "SELECT group_concat(sql, ';') FROM (SELECT sql FROM sqlite_master ORDER BY name)", null, async command => (string)await command.ExecuteScalarAsync());
    }
}
