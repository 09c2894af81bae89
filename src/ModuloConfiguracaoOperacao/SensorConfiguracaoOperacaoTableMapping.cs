/*
 * Maps the controller sensor table for the data-mapping layer. Its key is the pair of
 * configuration id and sensor event id, and it also holds sensor number, name and version columns.
 * Each key column is linked to the column of the same name in the configuration or sensor event
 * mapping. The constructor builds all of this from three static helpers and passes it to the
 * IndexedTableMapping base, so the class keeps no state of its own.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao
{
    public sealed class SensorConfiguracaoOperacaoTableMapping : IndexedTableMapping
    {
        /// <summary>
        /// Public constants are compiled into any code that uses them, so renaming a column means
        /// rebuilding that code too.
        /// </summary>
        public const string TableName = "opeartion_configuration_sensor";
        public const string Configuracao = "idoperationconfiguration";
        public const string EventoSensor = "idsensorevent";
        public const string NumeroSensor = "sensor_number";
        public const string Nome = "name";
        public const string Version = "version";

        public SensorConfiguracaoOperacaoTableMapping()
            : base(
                TableName,
                ColumnsIterator(),
                AssociationIterator(),
                ColumnGroupsIterator())
        {
        }


        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Index

            yield return new ColumnInfo(Configuracao, DbType.Int32, isPrimaryKey: true);
            // With the configuration column this forms a two-column key, so a row is identified by
            // the pair of ids.
            yield return new ColumnInfo(EventoSensor, DbType.Int32, isPrimaryKey: true);

            // Columns

            yield return new ColumnInfo(NumeroSensor, DbType.Int32);
            yield return new ColumnInfo(Nome, DbType.String);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Both sides of each link use the same column name, so the column name must match in
            // the target mapping.
            yield return new AssociationInfo(Configuracao, typeof(ConfiguracaoOperacaoTableMapping), Configuracao, true);
            yield return new AssociationInfo(EventoSensor, typeof(EventoSensorTableMapping), EventoSensor, true);
        }
    }
}
