// Stand-in for the maker's framework: written from its callers in src/, not the original.
// Every factory builds its SQL from the model's table mapping and every value goes in as a parameter.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.RepositoryExecution;
using Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQuerying;
using Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQuerying.SelectQuerying.SelectConditioning;
using Solribex.Infrastructure.Database.Sql;

namespace Solribex.Infrastructure.Database.RepositoryServicing
{
    public abstract class RepositoryQuery<TRequest, TResult>
    {
        public abstract Task<TResult> Execute(TRequest request, DbCommandProvider dbCommandProvider = null, CancellationToken cancellationToken = default);

        public Task<TResult> Execute(TRequest request, CancellationToken cancellationToken) => Execute(request, null, cancellationToken);

        public Task<TResult> Execute(CancellationToken cancellationToken = default) => Execute(default, null, cancellationToken);
    }

    public abstract class RepositoryCommand<T>
    {
        public abstract Task Execute(T value, WorkContext context = null, CancellationToken cancellationToken = default);

        public Task Execute(CancellationToken cancellationToken) => Execute(default, null, cancellationToken);

        public async Task ExecuteAll(IEnumerable<T> values, WorkContext context = null, CancellationToken cancellationToken = default)
        {
            foreach (var value in values) { await Execute(value, context, cancellationToken).NoSync(); }
        }
    }
}

namespace Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQuerying
{
    public sealed class DelegateQuery<TRequest, TResult> : RepositoryQuery<TRequest, TResult>
    {
        private readonly Func<TRequest, DbCommandProvider, CancellationToken, Task<TResult>> execute;

        public DelegateQuery(Func<TRequest, DbCommandProvider, CancellationToken, Task<TResult>> execute) => this.execute = execute;

        public override Task<TResult> Execute(TRequest request, DbCommandProvider dbCommandProvider = null, CancellationToken cancellationToken = default) =>
            execute(request, dbCommandProvider, cancellationToken);
    }
}

namespace Solribex.Infrastructure.Database.RepositoryServicing.RepositoryExecution
{
    public sealed class DelegateCommand<T> : RepositoryCommand<T>
    {
        private readonly Func<T, WorkContext, CancellationToken, Task> execute;

        public DelegateCommand(Func<T, WorkContext, CancellationToken, Task> execute) => this.execute = execute;

        public override Task Execute(T value, WorkContext context = null, CancellationToken cancellationToken = default) => execute(value, context, cancellationToken);
    }
}

namespace Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQuerying.SelectQuerying.SelectConditioning
{
    /// <summary>One condition: a column equal to a value.</summary>
    public sealed class MatchCriteria
    {
        public MatchCriteria(string column, object value)
        {
            Column = column;
            Value = value;
        }

        public string Column { get; }

        public object Value { get; }
    }
}

namespace Solribex.Infrastructure.Database.Sql
{
    /// <summary>Conditions that must all hold.</summary>
    public sealed class MatchCriteriaCollection
    {
        public MatchCriteriaCollection(IEnumerable<MatchCriteria> criteria) => Criteria = criteria.ToArray();

        public IReadOnlyList<MatchCriteria> Criteria { get; }
    }

    public static class MatchCriteriaFactory
    {
        public static MatchCriteriaCollection ColumnEqualsTo(string column, object value) => new MatchCriteriaCollection(new[] { new MatchCriteria(column, value) });
    }

    public sealed class NonPagedFindAllWithCriteriaRequest
    {
        public NonPagedFindAllWithCriteriaRequest(MatchCriteriaCollection criteria) => Criteria = criteria;

        public MatchCriteriaCollection Criteria { get; }
    }

    public sealed class CountAllByCriteriaRequest
    {
        public CountAllByCriteriaRequest(MatchCriteriaCollection criteria) => Criteria = criteria;

        public MatchCriteriaCollection Criteria { get; }
    }
}

namespace Solribex.Infrastructure.Database
{
    /// <summary>What every factory shares: the model's table mapping and the SQL spelling.</summary>
    public abstract class SqlFactory<TModel>
    {
        private readonly BuilderTemplate builderTemplate;

        protected SqlFactory(ModelTableMappingProvider<TModel> mappingProvider, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
        {
            Mapping = mappingProvider.TableMapping;
            ConnectionManager = connectionManager;
            this.builderTemplate = builderTemplate;
        }

        protected TableMapping Mapping { get; }

        protected ConnectionManager ConnectionManager { get; }

        protected string VersionColumn => Mapping.ColumnGroups.VersionColumn;

        protected string Quote(string identifier) => builderTemplate.QuoteIdentifier(identifier);

        protected string Table => Quote(Mapping.TableName);

        /// <summary>"col0" = @p{first} AND "col1" = @p{first + 1} …; "1 = 1" when there is no column.</summary>
        protected string Conditions(IEnumerable<string> columns, int first = 0)
        {
            var list = columns.Select((column, index) => $"{Quote(column)} = @p{first + index}").ToArray();
            return list.Length == 0 ? "1 = 1" : string.Join(" AND ", list);
        }

        protected Task<long> Count(string where, IEnumerable<DbParameterDefinition> parameters, DbCommandProvider provider, CancellationToken cancellationToken) =>
            ConnectionManager.ExecuteAsync(provider, $"SELECT COUNT(*) FROM {Table} WHERE {where}", parameters,
                async command => Convert.ToInt64(await command.ExecuteScalarAsync(cancellationToken).NoSync()), cancellationToken);

        protected Task<int> NonQuery(string sql, IEnumerable<DbParameterDefinition> parameters, DbCommandProvider provider, CancellationToken cancellationToken) =>
            ConnectionManager.ExecuteAsync(provider, sql, parameters, command => command.ExecuteNonQueryAsync(cancellationToken), cancellationToken);

        protected Task<T[]> Select<T>(DatabaseToObjectAdapter<T> adapter, string where, IEnumerable<DbParameterDefinition> parameters, DbCommandProvider provider, CancellationToken cancellationToken) =>
            ConnectionManager.ExecuteAsync(provider, $"SELECT * FROM {Table} WHERE {where}", parameters, async command =>
            {
                var found = new List<T>();
                using (var reader = await command.ExecuteReaderAsync(cancellationToken).NoSync())
                {
                    var mapped = new MappedDbDataReader(reader, Mapping);
                    while (await reader.ReadAsync(cancellationToken).NoSync()) { found.Add(adapter.FromDataReader(mapped)); }
                }
                return found.ToArray();
            }, cancellationToken);

        protected Task Insert(IEnumerable<DbParameterDefinition> values, DbCommandProvider provider, CancellationToken cancellationToken)
        {
            var parameters = values.ToList();
            if (VersionColumn != null && parameters.All(p => p.Name != VersionColumn)) { parameters.Add(new DbParameterDefinition(VersionColumn, 1)); }
            var sql = $"INSERT INTO {Table} ({string.Join(", ", parameters.Select(p => Quote(p.Name)))}) VALUES ({string.Join(", ", parameters.Select((_, i) => "@p" + i))})";
            return NonQuery(sql, parameters, provider, cancellationToken);
        }

        /// <summary>Finds the key values of an entity among its parameters, followed by its version when it has one.</summary>
        protected List<DbParameterDefinition> KeyOf(IEnumerable<DbParameterDefinition> values, object entity)
        {
            var byName = values.ToDictionary(p => p.Name);
            var key = Mapping.KeyColumns.Select(c => byName[c.Name]).ToList();
            if (VersionColumn != null && entity is OptimisticallyLocked locked) { key.Add(new DbParameterDefinition(VersionColumn, locked.Version.Value)); }
            return key;
        }

        protected static void ThrowWhenNoRow(int rows)
        {
            if (rows == 0) { throw new DBConcurrencyException("No row matched the key and version; it was changed or removed since it was read."); }
        }
    }
}

namespace Solribex.Infrastructure.Database.RepositoryServicing.Factories
{
    public sealed class CreateTableFactory<TModel> : SqlFactory<TModel>
    {
        public CreateTableFactory(ModelTableMappingProvider<TModel> mappingProvider, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) { }

        public RepositoryCommand<Void> Create() => new DelegateCommand<Void>((_, context, cancellationToken) => NonQuery(CreateTableSql(), null, context, cancellationToken));

        private string CreateTableSql()
        {
            var parts = Mapping.Columns.Select(ColumnDefinition).ToList();
            parts.Add($"PRIMARY KEY ({string.Join(", ", Mapping.KeyColumns.Select(c => Quote(c.Name)))})");
            parts.AddRange(Mapping.Columns.Where(c => c.IsIndexed && !c.IsKey).Select(c => $"UNIQUE ({Quote(c.Name)})"));
            foreach (var group in Mapping.Associations.GroupBy(association => association.AssociatedMapping))
            {
                var associated = (TableMapping)Activator.CreateInstance(group.Key);
                // Associations that name, column by column, the whole composite key of the other table are one foreign key.
                var composite = group.Count() > 1 && group.Select(a => a.AssociatedColumn).OrderBy(c => c).SequenceEqual(associated.KeyColumns.Select(c => c.Name).OrderBy(c => c));
                foreach (var references in composite ? new[] { group.ToArray() } : group.Select(association => new[] { association }))
                {
                    parts.Add($"FOREIGN KEY ({string.Join(", ", references.Select(a => Quote(a.Column)))}) REFERENCES {Quote(associated.TableName)} ({string.Join(", ", references.Select(a => Quote(a.AssociatedColumn)))})");
                }
            }
            return $"CREATE TABLE IF NOT EXISTS {Table} ({string.Join(", ", parts)})";
        }

        private string ColumnDefinition(ColumnInfo column)
        {
            var definition = Quote(column.Name) + " " + SqlType(column);
            if (column.IsRequired) { definition += " NOT NULL"; }
            if (column.DefaultValue != null) { definition += " DEFAULT " + Literal(column.DefaultValue); }
            return definition;
        }

        private static string SqlType(ColumnInfo column) => column.DbType switch
        {
            DbType.Boolean or DbType.Byte or DbType.SByte or DbType.Int16 or DbType.Int32 or DbType.Int64 or DbType.UInt16 or DbType.UInt32 or DbType.UInt64 => "INTEGER",
            DbType.Single or DbType.Double or DbType.Decimal or DbType.Currency => "REAL",
            DbType.Binary or DbType.Object => "BLOB",
            DbType.String or DbType.AnsiString or DbType.StringFixedLength or DbType.AnsiStringFixedLength => column.Size > 0 ? $"VARCHAR({column.Size})" : "TEXT",
            _ => "NUMERIC",
        };

        private static string Literal(object value) => value switch
        {
            bool flag => flag ? "1" : "0",
            string text => "'" + text.Replace("'", "''") + "'",
            IFormattable number => number.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
            _ => "'" + value.ToString().Replace("'", "''") + "'",
        };
    }

    public sealed class ExistsFactory<TModel, TIdentity> : SqlFactory<TModel>
    {
        private readonly ObjectToDatabaseAdapter<TIdentity> identityAdapter;

        public ExistsFactory(ModelTableMappingProvider<TModel> mappingProvider, ObjectToDatabaseAdapter<TIdentity> identityAdapter, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) => this.identityAdapter = identityAdapter;

        public RepositoryQuery<TIdentity, bool> Create() => new DelegateQuery<TIdentity, bool>(async (identity, provider, cancellationToken) =>
        {
            var key = identityAdapter.ToDbParameters(identity).ToList();
            return await Count(Conditions(key.Select(p => p.Name)), key, provider, cancellationToken).NoSync() > 0;
        });
    }

    public sealed class NameExistsFactory<TModel> : SqlFactory<TModel>
    {
        public NameExistsFactory(ModelTableMappingProvider<TModel> mappingProvider, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) { }

        public RepositoryQuery<string, bool> Create() => new DelegateQuery<string, bool>(async (name, provider, cancellationToken) =>
            await Count(Conditions(new[] { Mapping.ColumnGroups.NameColumn }), new[] { new DbParameterDefinition("name", name) }, provider, cancellationToken).NoSync() > 0);
    }

    public sealed class ShortNameExistsFactory<TModel> : SqlFactory<TModel>
    {
        public ShortNameExistsFactory(ModelTableMappingProvider<TModel> mappingProvider, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) { }

        public RepositoryQuery<string, bool> Create() => new DelegateQuery<string, bool>(async (shortName, provider, cancellationToken) =>
            await Count(Conditions(new[] { Mapping.ColumnGroups.ShortNameColumn }), new[] { new DbParameterDefinition("shortname", shortName) }, provider, cancellationToken).NoSync() > 0);
    }

    public sealed class InsertOneFactory<TModel> : SqlFactory<TModel>
    {
        private readonly ObjectToDatabaseAdapter<TModel> adapter;

        public InsertOneFactory(ModelTableMappingProvider<TModel> mappingProvider, ObjectToDatabaseAdapter<TModel> adapter, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) => this.adapter = adapter;

        public RepositoryCommand<TModel> Create() => new DelegateCommand<TModel>((value, context, cancellationToken) => Insert(adapter.ToDbParameters(value), context, cancellationToken));
    }

    public sealed class DeleteOneFactory<TModel, TIdentity> : SqlFactory<TModel>
    {
        private readonly ObjectToDatabaseAdapter<TIdentity> identityAdapter;

        public DeleteOneFactory(ModelTableMappingProvider<TModel> mappingProvider, ObjectToDatabaseAdapter<TIdentity> identityAdapter, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) => this.identityAdapter = identityAdapter;

        public RepositoryCommand<TIdentity> Create() => new DelegateCommand<TIdentity>((identity, context, cancellationToken) =>
        {
            var key = identityAdapter.ToDbParameters(identity).ToList();
            return NonQuery($"DELETE FROM {Table} WHERE {Conditions(key.Select(p => p.Name))}", key, context, cancellationToken);
        });
    }

    public sealed class NonPagedFindAllWithDynamicCriteriaFactory<TModel> : SqlFactory<TModel>
    {
        private readonly DatabaseToObjectAdapter<TModel> adapter;

        public NonPagedFindAllWithDynamicCriteriaFactory(ModelTableMappingProvider<TModel> mappingProvider, DatabaseToObjectAdapter<TModel> adapter, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) => this.adapter = adapter;

        public RepositoryQuery<NonPagedFindAllWithCriteriaRequest, TModel[]> Create() => new DelegateQuery<NonPagedFindAllWithCriteriaRequest, TModel[]>((request, provider, cancellationToken) =>
            Select(adapter, Conditions(request.Criteria.Criteria.Select(c => c.Column)), request.Criteria.Criteria.Select(c => new DbParameterDefinition(c.Column, c.Value)), provider, cancellationToken));
    }

    public sealed class CountAllByDynamicCriteriaFactory<TModel> : SqlFactory<TModel>
    {
        public CountAllByDynamicCriteriaFactory(ModelTableMappingProvider<TModel> mappingProvider, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) { }

        public RepositoryQuery<CountAllByCriteriaRequest, long> Create() => new DelegateQuery<CountAllByCriteriaRequest, long>((request, provider, cancellationToken) =>
            Count(Conditions(request.Criteria.Criteria.Select(c => c.Column)), request.Criteria.Criteria.Select(c => new DbParameterDefinition(c.Column, c.Value)), provider, cancellationToken));
    }
}

namespace Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories
{
    public sealed class InsertOneEntityFactory<TEntity> : SqlFactory<TEntity>
    {
        private readonly ObjectToDatabaseAdapter<TEntity> adapter;

        public InsertOneEntityFactory(ModelTableMappingProvider<TEntity> mappingProvider, ObjectToDatabaseAdapter<TEntity> adapter, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) => this.adapter = adapter;

        /// <summary>Writes the adapter's values and the first version.</summary>
        public RepositoryCommand<TEntity> Create() => new DelegateCommand<TEntity>((entity, context, cancellationToken) => Insert(adapter.ToDbParameters(entity), context, cancellationToken));
    }

    public sealed class FindOneEntityFactory<TSnapshot, TIdentity> : SqlFactory<TSnapshot>
    {
        private readonly DatabaseToObjectAdapter<TSnapshot> adapter;
        private readonly ObjectToDatabaseAdapter<TIdentity> identityAdapter;

        public FindOneEntityFactory(ModelTableMappingProvider<TSnapshot> mappingProvider, DatabaseToObjectAdapter<TSnapshot> adapter, ObjectToDatabaseAdapter<TIdentity> identityAdapter, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate)
        {
            this.adapter = adapter;
            this.identityAdapter = identityAdapter;
        }

        /// <summary>The snapshot with that identity, or null.</summary>
        public RepositoryQuery<TIdentity, TSnapshot> Create() => new DelegateQuery<TIdentity, TSnapshot>(async (identity, provider, cancellationToken) =>
        {
            var key = identityAdapter.ToDbParameters(identity).ToList();
            return (await Select(adapter, Conditions(key.Select(p => p.Name)), key, provider, cancellationToken).NoSync()).FirstOrDefault();
        });
    }

    public sealed class UpdateOneEntityFactory<TSnapshot> : SqlFactory<TSnapshot> where TSnapshot : OptimisticallyLocked
    {
        private readonly ObjectToDatabaseAdapter<TSnapshot> adapter;

        public UpdateOneEntityFactory(ModelTableMappingProvider<TSnapshot> mappingProvider, ObjectToDatabaseAdapter<TSnapshot> adapter, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) => this.adapter = adapter;

        /// <summary>Updates the row with the snapshot's key and version, and moves the version on; throws when no row matched.</summary>
        public RepositoryCommand<TSnapshot> Create() => new DelegateCommand<TSnapshot>(async (snapshot, context, cancellationToken) =>
        {
            var values = adapter.ToDbParameters(snapshot).ToList();
            var key = KeyOf(values, snapshot);
            var changed = values.Where(p => key.All(k => k.Name != p.Name)).ToList();
            var assignments = changed.Select((p, i) => $"{Quote(p.Name)} = @p{i}").Append($"{Quote(VersionColumn)} = {Quote(VersionColumn)} + 1");
            var sql = $"UPDATE {Table} SET {string.Join(", ", assignments)} WHERE {Conditions(key.Select(p => p.Name), changed.Count)}";
            ThrowWhenNoRow(await NonQuery(sql, changed.Concat(key), context, cancellationToken).NoSync());
        });
    }

    public sealed class DeleteOneEntityFactory<TSnapshot, TIdentity> : SqlFactory<TSnapshot> where TSnapshot : OptimisticallyLocked
    {
        private readonly ObjectToDatabaseAdapter<TSnapshot> adapter;

        public DeleteOneEntityFactory(ModelTableMappingProvider<TSnapshot> mappingProvider, ObjectToDatabaseAdapter<TSnapshot> adapter, ConnectionManager connectionManager, BuilderTemplate builderTemplate)
            : base(mappingProvider, connectionManager, builderTemplate) => this.adapter = adapter;

        /// <summary>Deletes the row with the snapshot's key and version; throws when no row matched.</summary>
        public RepositoryCommand<TSnapshot> Create() => new DelegateCommand<TSnapshot>(async (snapshot, context, cancellationToken) =>
        {
            var key = KeyOf(adapter.ToDbParameters(snapshot), snapshot);
            ThrowWhenNoRow(await NonQuery($"DELETE FROM {Table} WHERE {Conditions(key.Select(p => p.Name))}", key, context, cancellationToken).NoSync());
        });
    }
}
