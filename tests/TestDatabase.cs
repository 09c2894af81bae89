using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Aplicacao.Versionamento;
using Solribex.Infrastructure;
using Solribex.Infrastructure.DependencyInversion;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    /// <summary>A fresh SQLite file in a temp folder, the container joined as a host joins it, and the structure created.</summary>
    internal sealed class TestDatabase : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));

        private TestDatabase()
        {
            Directory.CreateDirectory(folder);
            ConnectionString = "Data Source=" + Path.Combine(folder, "field.db");
            Services = ContainerBuilder.BuildServiceProvider(new GicModeloCampoContainerBuilder(), new DatabaseContainerBuilder(ConnectionString));
        }

        public string ConnectionString { get; }

        public IServiceProvider Services { get; }

        public static async Task<TestDatabase> Create()
        {
            var database = new TestDatabase();
            foreach (var repositorio in database.Services.GetServices<RepositorioInicializavel>()) { await repositorio.CriarEstrutura(); }
            return database;
        }

        public T Get<T>() => Services.GetRequiredService<T>();

        public void Dispose()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }
    }

    /// <summary>The write and read operations of one repository, as its domain interfaces offer them.</summary>
    internal sealed record Repositorio<T, TId>(Func<T, WorkContext, Task> Adicionar, Func<TId, CancellationToken, Task<T>> Restaurar, Func<T, WorkContext, Task> Salvar, Func<T, WorkContext, Task> Remover, Func<TId, CancellationToken, Task<bool>> Existe)
        where T : class
    {
        /// <summary>
        /// Adds the entity and restores it; saves it, then checks that the stale snapshot can be
        /// neither saved nor removed and that the row is left as it was; removes it. Returns what
        /// was restored, for the caller to compare.
        /// </summary>
        public async Task<T> CicloDeVida(T entidade, TId identidade)
        {
            Assert.False(await Existe(identidade, default));
            Assert.Null(await Restaurar(identidade, default));
            await Adicionar(entidade, null);
            Assert.True(await Existe(identidade, default));
            var restaurada = await Restaurar(identidade, default);
            Assert.IsNotType(entidade.GetType(), restaurada);
            await Salvar(restaurada, null);
            var salva = await Restaurar(identidade, default);
            await Assert.ThrowsAsync<DBConcurrencyException>(() => Salvar(restaurada, null));
            await Assert.ThrowsAsync<DBConcurrencyException>(() => Remover(restaurada, null));
            await Remover(salva, null);
            Assert.False(await Existe(identidade, default));
            return restaurada;
        }
    }
}
