/*
 * Maps the controller sensor table. Its key is the pair of controller id and sensor event id, and
 * it also holds sensor number, name and version columns. Each key column is linked to the
 * same-named column of the controller or sensor event mapping. Three static helpers supply the
 * columns, links and column groups, and the constructor hands them, with the table name, to the
 * IndexedTableMapping base.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao
{
    public sealed class SensorControladorTableMapping : IndexedTableMapping
    {
        public const string TableName = "controller_sensor";
        public const string Controlador = "idcontroller";
        public const string EventoSensor = "idsensorevent";
        public const string NumeroSensor = "sensor_number";
        public const string Nome = "name";
        public const string Version = "version";

        /// <summary>
        /// These helpers are iterators, so no ColumnInfo or AssociationInfo is created until the
        /// base enumerates the sequences.
        /// </summary>
        public SensorControladorTableMapping()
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

            yield return new ColumnInfo(Controlador, DbType.Int32, isPrimaryKey: true);
            // A row is identified by controller and sensor event together, not by either id alone.
            yield return new ColumnInfo(EventoSensor, DbType.Int32, isPrimaryKey: true);

            // Columns

            yield return new ColumnInfo(NumeroSensor, DbType.Int32);
            yield return new ColumnInfo(Nome, DbType.String);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Marks the name and version columns for the base mapping, which otherwise sees them
            // as plain columns.
            return new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(Controlador, typeof(ControladorTableMapping), Controlador, true);
            // Each key column is also a link, so each part of the key refers to a row in another
            // mapped table.
            yield return new AssociationInfo(EventoSensor, typeof(EventoSensorTableMapping), EventoSensor, true);
        }
    }
}
