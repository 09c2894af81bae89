using System;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.Infraestrutura.StaticAdapters
{
    /// <summary>Stores a date as milliseconds since the Unix epoch (UTC) in an Int64 column.</summary>
    public static class DateTimeAdapter
    {
        public static DateTime? FromDataReader(MappedDbDataReader reader, string column) => reader.GetDateTimeFromNullableUnixTime(column);

        public static DateTime FromDataReaderNotNull(MappedDbDataReader reader, string column) => reader.GetDateTimeFromUnixTime(column);

        public static DbParameterDefinition ToDbParameter(string column, DateTime? value) => new DbParameterDefinition(column, value?.ToUnixTimeMillisecondsUtc());
    }
}
