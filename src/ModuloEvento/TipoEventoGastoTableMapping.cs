using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento
{
    /// <summary>
    /// Maps the expenseeventtype table: an identity, a name and a version column. It declares no
    /// associations to other tables.
    /// </summary>
    public sealed class TipoEventoGastoTableMapping : IndexedTableMapping
    {
        #region Constants

        /// <summary>
        /// Nome: O nome da tabela.
        /// </summary>
        public const string TableName = "expenseeventtype";

        /// <summary>
        /// Nome: O nome da coluna de identidade.
        /// </summary>
        public const string Identidade = "idexpenseeventtype";

        /// <summary>
        /// Nome: O nome da coluna de nome.
        /// </summary>
        public const string Nome = "name";

        /// <summary>
        /// Nome: O nome da coluna de versão.
        /// </summary>
        public const string Version = "version";

        #endregion Constants

        #region Constructors

        /// <summary>
        /// This uses the base constructor overload without an association source, because expense
        /// event types link to no other table.
        /// </summary>
        public TipoEventoGastoTableMapping()
            : base(TableName, ColumnsIterator(), ColumnGroupsIterator(), null)
        {
        }

        #endregion Constructors

        #region Methods

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // The identity column takes the same arguments as the identity column in the other
            // event type mappings.
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false);
            yield return new ColumnInfo(Nome, DbType.String, false, true);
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
            // The name and version columns registered here must be the same constants that
            // ColumnsIterator yields.
            columnGroup.AddNameColumn(Nome);
            columnGroup.AddVersionColumn(Version);
            return columnGroup;
        }

        #endregion Methods
    }
}
