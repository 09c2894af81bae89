// Stand-in for the maker's framework: written from its callers in src/, not the original.
// Runs on SQLite through Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Infrastructure.Database.DataAccess
{
    /// <summary>Something that hands out commands bound to its connection and transaction.</summary>
    public interface DbCommandProvider
    {
        DbCommand CreateCommand();
    }

    /// <summary>Opens connections to the database the host names by its connection string.</summary>
    public sealed class ConnectionManager
    {
        private readonly string connectionString;

        /// <summary>Foreign keys stay unenforced, as SQLite has them by default, unless the connection string says otherwise.</summary>
        public ConnectionManager(string connectionString)
        {
            var builder = new SqliteConnectionStringBuilder(connectionString);
            builder.ForeignKeys ??= false;
            this.connectionString = builder.ToString();
        }

        public async Task<DbConnection> OpenConnectionAsync(CancellationToken cancellationToken = default)
        {
            var connection = new SqliteConnection(connectionString);
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
            return connection;
        }

        public async Task<bool> CheckIfTableExistsAsync(string tableName, CancellationToken cancellationToken = default)
        {
            var count = await ExecuteAsync(null, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @p0",
                new[] { new DbParameterDefinition("table", tableName) }, command => command.ExecuteScalarAsync(cancellationToken), cancellationToken).ConfigureAwait(false);
            return Convert.ToInt64(count) > 0;
        }

        /// <summary>
        /// Runs one statement, with its values as parameters @p0, @p1, …, in the given provider's
        /// connection and transaction, or in a connection of its own when there is none.
        /// </summary>
        public async Task<T> ExecuteAsync<T>(DbCommandProvider provider, string sql, IEnumerable<DbParameterDefinition> parameters, Func<DbCommand, Task<T>> run, CancellationToken cancellationToken = default)
        {
            DbConnection ownConnection = null;
            try
            {
                DbCommand command;
                if (provider == null)
                {
                    ownConnection = await OpenConnectionAsync(cancellationToken).ConfigureAwait(false);
                    command = ownConnection.CreateCommand();
                }
                else
                {
                    command = provider.CreateCommand();
                }
                using (command)
                {
                    command.CommandText = sql;
                    var index = 0;
                    foreach (var definition in parameters ?? Array.Empty<DbParameterDefinition>())
                    {
                        var parameter = command.CreateParameter();
                        parameter.ParameterName = "@p" + index++;
                        parameter.Value = definition.Value ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    return await run(command).ConfigureAwait(false);
                }
            }
            finally
            {
                if (ownConnection != null) { await ownConnection.DisposeAsync().ConfigureAwait(false); }
            }
        }
    }
}

namespace Solribex.Domain.Infrastructure.Database
{
    using Solribex.Infrastructure.Database.DataAccess;

    /// <summary>One connection and its transaction, shared by the writes of a unit of work.</summary>
    public sealed class WorkContext : DbCommandProvider, IDisposable
    {
        public WorkContext(DbConnection connection, DbTransaction transaction)
        {
            Connection = connection;
            Transaction = transaction;
        }

        public DbConnection Connection { get; }

        public DbTransaction Transaction { get; }

        public DbCommand CreateCommand()
        {
            var command = Connection.CreateCommand();
            command.Transaction = Transaction;
            return command;
        }

        public void Dispose()
        {
            Transaction.Dispose();
            Connection.Dispose();
        }
    }
}

namespace Solribex.Domain.Infrastructure.Database.RepositoryServicing
{
    using Solribex.Infrastructure.Database.DataAccess;

    /// <summary>
    /// Joins the caller's work context when one is given; otherwise owns one, which Commit commits
    /// and which a dispose without Commit rolls back.
    /// </summary>
    public sealed class ScopedUnitOfWork : IDisposable
    {
        private readonly WorkContext callerContext;
        private readonly ConnectionManager connectionManager;
        private bool committed;

        public ScopedUnitOfWork(WorkContext context, ConnectionManager connectionManager)
        {
            callerContext = context;
            Context = context;
            this.connectionManager = connectionManager;
        }

        public WorkContext Context { get; private set; }

        public async Task Begin(CancellationToken cancellationToken = default)
        {
            if (Context != null) { return; }
            var connection = await connectionManager.OpenConnectionAsync(cancellationToken).ConfigureAwait(false);
            Context = new WorkContext(connection, await connection.BeginTransactionAsync(cancellationToken).ConfigureAwait(false));
        }

        public void Commit()
        {
            if (Context == null || Context == callerContext) { return; }
            Context.Transaction.Commit();
            committed = true;
        }

        public void Dispose()
        {
            if (Context == null || Context == callerContext) { return; }
            if (!committed) { Context.Transaction.Rollback(); }
            Context.Dispose();
        }
    }
}

namespace Solribex.Infrastructure.Database.Sql
{
    /// <summary>SQL spelling of the target database.</summary>
    public sealed class BuilderTemplate
    {
        public string QuoteIdentifier(string identifier) => "\"" + identifier.Replace("\"", "\"\"") + "\"";
    }
}

namespace Solribex.Infrastructure.Database.RepositoryServicing.Communication
{
    using Solribex.Infrastructure.Database.DataAccess;
    using Solribex.Infrastructure.Database.RepositoryServicing;
    using Solribex.Infrastructure.Database.Sql;

    /// <summary>Turns a request into the parameters of a statement.</summary>
    public sealed class ParameterEncoder
    {
        public ParameterEncoder(Func<object, IEnumerable<DbParameterDefinition>> encode) => Encode = encode;

        public Func<object, IEnumerable<DbParameterDefinition>> Encode { get; }
    }

    public static class EncoderProvider
    {
        public static ParameterEncoder SetNothing() => new ParameterEncoder(_ => Array.Empty<DbParameterDefinition>());
    }

    /// <summary>Runs a statement and returns the first column of its first row, or the default when there is none.</summary>
    public sealed class ScalarClient<TRequest, TResult> : RepositoryQuery<TRequest, TResult>
    {
        private readonly ConnectionManager connectionManager;
        private readonly string sql;
        private readonly ParameterEncoder encoder;

        public ScalarClient(ConnectionManager connectionManager, BuilderTemplate builderTemplate, string sql, ParameterEncoder encoder)
        {
            this.connectionManager = connectionManager;
            this.sql = sql;
            this.encoder = encoder;
        }

        public override async Task<TResult> Execute(TRequest request, DbCommandProvider dbCommandProvider = null, CancellationToken cancellationToken = default)
        {
            var value = await connectionManager.ExecuteAsync(dbCommandProvider, sql, encoder.Encode(request), command => command.ExecuteScalarAsync(cancellationToken), cancellationToken).ConfigureAwait(false);
            return value == null || value is DBNull ? default : (TResult)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(TResult)) ?? typeof(TResult));
        }
    }
}
