/*
 * Describes the application_product_section_sensor table as an IndexedTableMapping. The columns,
 * associations and column groups are built by static helpers and passed to the base constructor.
 * The public name constants are also used by the adapter for reading and writing, so renaming one
 * changes both paths. Two columns link to the section and sensor-event table mappings.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao
{
    public sealed class SensorSecaoProdutoAplicacaoTableMapping
        : IndexedTableMapping
    {
        /// <summary>
        /// Every constant here is a database identifier; editing one changes the SQL-facing name
        /// for this mapping and for every caller that uses it.
        /// </summary>
        public const string TableName = "application_product_section_sensor";
        public const string SecaoProdutoAplicacao = "idproductapplicationsection";
        public const string EventoSensor = "idsensorevent";
        public const string NumeroSensor = "sensor_number";
        public const string Nome = "name";
        public const string Version = "version";

        public SensorSecaoProdutoAplicacaoTableMapping() 
            : base(
                TableName,
                ColumnsIterator(),
                AssociationIterator(),
                ColumnGroupsIterator())
        { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Only the two identity columns set the first flag; they are the same two columns the
            // adapter writes for IdentidadeSensorSecaoProdutoAplicacao.
            yield return new ColumnInfo(SecaoProdutoAplicacao, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(EventoSensor, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(NumeroSensor, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(Nome, DbType.String, false, false, false, true);
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Tags Nome as the name column and Version as the version column; these are the
            // columns read by GetNotNullString and GetEntityVersion in the adapter.
            return new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Each association links a local column to the column of the same name in another
            // mapping type: SecaoProdutoAplicacao here, EventoSensor below.
            yield return new AssociationInfo(SecaoProdutoAplicacao, typeof(SecaoProdutoAplicacaoTableMapping), SecaoProdutoAplicacao, true);
            yield return new AssociationInfo(EventoSensor, typeof(EventoSensorTableMapping), EventoSensor, true);
        }
    }
}
