// Stand-in for the maker's framework: written from its callers in src/, not the original.
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Domain
{
    /// <summary>Names one sequence of identities.</summary>
    public interface IdentityScope
    {
        string Name { get; }
    }
}

namespace Solribex.Domain.Infrastructure.IdentityGeneration
{
    /// <summary>One sequence of identities per entity type.</summary>
    public sealed class ByTypeIdentityScope<T> : IdentityScope
    {
        public string Name => typeof(T).FullName;
    }
}

namespace Solribex.Infrastructure.IdentityGeneration
{
    /// <summary>Hands out increasing ids per scope, kept in the database so they survive a restart.</summary>
    public sealed class Int32IdentityGenerator<TScope> where TScope : IdentityScope, new()
    {
        private const string Sql =
            "CREATE TABLE IF NOT EXISTS \"identitysequence\" (\"scope\" TEXT NOT NULL PRIMARY KEY, \"value\" INTEGER NOT NULL); " +
            "INSERT INTO \"identitysequence\" (\"scope\", \"value\") VALUES (@p0, 1) ON CONFLICT (\"scope\") DO UPDATE SET \"value\" = \"value\" + 1 RETURNING \"value\";";

        private readonly ConnectionManager connectionManager;
        private readonly string scope = new TScope().Name;

        public Int32IdentityGenerator(ConnectionManager connectionManager) => this.connectionManager = connectionManager;

        public async Task<int> NextId(CancellationToken cancellationToken = default) =>
            Convert.ToInt32(await connectionManager.ExecuteAsync(null, Sql, new[] { new DbParameterDefinition("scope", scope) },
                command => command.ExecuteScalarAsync(cancellationToken), cancellationToken).NoSync());
    }
}
