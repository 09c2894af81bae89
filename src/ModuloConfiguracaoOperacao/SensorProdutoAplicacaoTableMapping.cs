/*
 * Maps the application-product sensor table. Its key is the pair of product-application id and
 * sensor event id, and it also holds sensor number, name and version columns. Each key column is
 * linked to the same-named column of the product-application or sensor event mapping. The
 * constructor collects the columns, links and column groups from three static helpers and passes
 * them to the IndexedTableMapping base, so the class keeps no state of its own.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao
{
    public sealed class SensorProdutoAplicacaoTableMapping : IndexedTableMapping
    {
        public const string TableName = "application_product_sensor";
        /// <summary>
        /// Public constants are compiled into any code that uses them, so changing a column name
        /// here means rebuilding that code too.
        /// </summary>
        public const string ProdutoAplicacao = "idproductapplication";
        public const string EventoSensor = "idsensorevent";
        public const string NumeroSensor = "sensor_number";
        public const string Nome = "name";
        public const string Version = "version";

        public SensorProdutoAplicacaoTableMapping()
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

            yield return new ColumnInfo(ProdutoAplicacao, DbType.Int32, isPrimaryKey: true);
            // Together with the product-application column this forms a two-column key, so each
            // row is identified by the pair.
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
            // The link matches this column to the column of the same name in the
            // product-application mapping.
            yield return new AssociationInfo(ProdutoAplicacao, typeof(ProdutoAplicacaoTableMapping), ProdutoAplicacao, true);
            yield return new AssociationInfo(EventoSensor, typeof(EventoSensorTableMapping), EventoSensor, true);
        }
    }
}
