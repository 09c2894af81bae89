using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento
{
    /// <summary>
    /// Maps the sensorevent table. Each row points to a sensor event type through
    /// idsensoreventtype, so this mapping depends on TipoEventoSensorTableMapping.
    /// </summary>
    public sealed class EventoSensorTableMapping : IndexedTableMapping
    {
        #region Constants

        /// <summary>
        /// Nome: O nome da tabela.
        /// </summary>
        public const string TableName = "sensorevent";

        /// <summary>
        /// Nome: O nome da coluna de identidade.
        /// </summary>
        public const string Identidade = "idsensorevent";

        /// <summary>
        /// Nome: O nome da coluna de TipoEventoSensor.
        /// </summary>
        public const string TipoEventoSensor = "idsensoreventtype";

        /// <summary>
        /// Nome: O nome da coluna de nome.
        /// </summary>
        public const string Nome = "name";

        /// <summary>
        /// Nome: O nome da coluna de UnidadeMedida.
        /// </summary>
        public const string UnidadeMedida = "measurementunit";

        /// <summary>
        /// Nome: O nome da coluna de ValorPadrao.
        /// </summary>
        public const string ValorPadrao = "defaultvalue";

        /// <summary>
        /// Nome: O nome da coluna de versão.
        /// </summary>
        public const string Version = "version";

        #endregion Constants

        #region Constructors

        /// <summary>
        /// The column, association and column group sources come from the static helpers below, in
        /// the order the base constructor expects. The final argument is passed as null.
        /// </summary>
        public EventoSensorTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator(), null)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Iterator methods produce their ColumnInfo entries lazily, each time the sequence is
        /// enumerated. Renaming a constant changes the column it maps to.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // The identity column is declared first, with the same arguments as the identity
            // column in every other event type mapping.
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false);
            yield return new ColumnInfo(TipoEventoSensor, DbType.Int32, false, false);
            yield return new ColumnInfo(Nome, DbType.String, false, true);
            // The measurement unit and the default value take the six-argument ColumnInfo form,
            // unlike the other columns here.
            yield return new ColumnInfo(UnidadeMedida, DbType.Int32, false, false, false, false);
            // The default value is mapped as DbType.Single, so values are held at single
            // precision.
            yield return new ColumnInfo(ValorPadrao, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        /// <summary>
        /// Nome: ColumnGroupsIterator
        /// Função: Informa as colunas de grupos
        /// </summary>
        /// <returns>Grupo de colunas.</returns>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            var columnGroup = new TableMappingColumnGroups();
            // The name and version columns registered here must be the same constants yielded by
            // ColumnsIterator. Otherwise the group refers to a column this mapping does not
            // declare.
            columnGroup.AddNameColumn(Nome);
            columnGroup.AddVersionColumn(Version);
            return columnGroup;
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The third argument is this class's TipoEventoSensor constant, "idsensoreventtype".
            // It has the same text as TipoEventoSensorTableMapping.Identidade, so the link
            // resolves to that table's identity column.
            yield return new AssociationInfo(TipoEventoSensor, typeof(TipoEventoSensorTableMapping), TipoEventoSensor);
        }

        #endregion Methods
    }
}
