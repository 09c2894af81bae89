// Stand-in for the maker's framework: written from its callers in src/, not the original.
using System;
using System.Collections.Generic;
using System.Data.Common;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Infrastructure.Database.DataTransfer
{
    /// <summary>One named value that goes to the database; the name is the column.</summary>
    public sealed class DbParameterDefinition
    {
        public DbParameterDefinition(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    public interface ObjectToDatabaseAdapter<T>
    {
        IEnumerable<DbParameterDefinition> ToDbParameters(T value);
    }

    public interface DatabaseToObjectAdapter<T>
    {
        T FromDataReader(MappedDbDataReader reader);
    }

    public interface DatabaseAdapter<T> : DatabaseToObjectAdapter<T>, ObjectToDatabaseAdapter<T> { }

    /// <summary>The table mapping of a model type, as the factories look it up.</summary>
    public interface ModelTableMappingProvider<TModel>
    {
        TableMapping TableMapping { get; }
    }

    public sealed class ModelTableMappingProvider<TModel, TMapping> : ModelTableMappingProvider<TModel> where TMapping : TableMapping
    {
        public ModelTableMappingProvider(TMapping tableMapping) => TableMapping = tableMapping;

        public TableMapping TableMapping { get; }
    }

    /// <summary>A data reader whose columns are read by name.</summary>
    public sealed class MappedDbDataReader
    {
        private readonly DbDataReader reader;

        public MappedDbDataReader(DbDataReader reader, TableMapping tableMapping)
        {
            this.reader = reader;
            TableMapping = tableMapping;
        }

        public TableMapping TableMapping { get; }

        public object GetValue(string column, Type type)
        {
            var value = reader.GetValue(reader.GetOrdinal(column));
            if (value is DBNull) { return null; }
            return type == typeof(object) || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type);
        }

        private T? GetNullable<T>(string column) where T : struct => (T?)GetValue(column, typeof(T));

        private T GetNotNull<T>(string column) where T : struct => GetNullable<T>(column) ?? throw new InvalidOperationException($"Column {column} is null.");

        public int GetInt32(string column) => GetNotNull<int>(column);

        public int? GetNullableInt32(string column) => GetNullable<int>(column);

        public short GetInt16(string column) => GetNotNull<short>(column);

        public short? GetNullableInt16(string column) => GetNullable<short>(column);

        public long GetInt64(string column) => GetNotNull<long>(column);

        public long? GetNullableInt64(string column) => GetNullable<long>(column);

        public float GetFloat(string column) => GetNotNull<float>(column);

        public float? GetNullableFloat(string column) => GetNullable<float>(column);

        public double? GetNullableDouble(string column) => GetNullable<double>(column);

        public bool GetBoolean(string column) => GetNotNull<bool>(column);

        public string GetString(string column) => (string)GetValue(column, typeof(string));

        public string GetNotNullString(string column) => GetString(column) ?? throw new InvalidOperationException($"Column {column} is null.");

        public byte[] GetBytes(string column) => (byte[])GetValue(column, typeof(byte[]));

        public DateTime GetDateTimeFromUnixTime(string column) => DateTimeTransform.FromUnixTimeMillisecondsUtc(GetInt64(column));

        public DateTime? GetDateTimeFromNullableUnixTime(string column) =>
            GetNullableInt64(column) is long milliseconds ? DateTimeTransform.FromUnixTimeMillisecondsUtc(milliseconds) : null;
    }

    /// <summary>Dates are stored as milliseconds since the Unix epoch, in UTC.</summary>
    public static class DateTimeTransform
    {
        public static long ToUnixTimeMillisecondsUtc(this DateTime value) =>
            new DateTimeOffset(value.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(value, DateTimeKind.Utc) : value.ToUniversalTime()).ToUnixTimeMilliseconds();

        public static DateTime FromUnixTimeMillisecondsUtc(long milliseconds) => DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).UtcDateTime;
    }
}

namespace Solribex.Domain.Model
{
    /// <summary>The row version read with an entity, for optimistic locking.</summary>
    public sealed record EntityVersion(int Value);
}

namespace Solribex.Domain.Infrastructure.Database
{
    using Solribex.Infrastructure.Database.DataTransfer;

    /// <summary>An entity that carries the row version it was read at.</summary>
    public interface OptimisticallyLocked
    {
        EntityVersion Version { get; }
    }

    public static class MappedDbDataReaderExtensions
    {
        public static EntityVersion GetEntityVersion(this MappedDbDataReader reader, string column) => new EntityVersion(reader.GetInt32(column));

        /// <summary>Reads the column of the mapping's version group.</summary>
        public static EntityVersion GetEntityVersion(this MappedDbDataReader reader) => reader.GetEntityVersion(reader.TableMapping.ColumnGroups.VersionColumn);
    }
}
