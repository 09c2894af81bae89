using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento
{
    /// <summary>
    /// Maps the ocupationeventtype table. Besides identity, name and version, it carries an integer
    /// classification column. It declares no associations.
    /// </summary>
    public sealed class TipoEventoOcupacaoTableMapping : IndexedTableMapping
    {
        #region Constants

        /// <summary>
        /// Nome: O nome da tabela.
        /// </summary>
        public const string TableName = "ocupationeventtype";

        /// <summary>
        /// Nome: O nome da coluna de identidade.
        /// </summary>
        public const string Identidade = "idocupationeventtype";

        /// <summary>
        /// Nome: O nome da coluna de nome.
        /// </summary>
        public const string Nome = "name";

        /// <summary>
        /// Nome: O nome da coluna de Classificacao.
        /// </summary>
        public const string Classificacao = "classification";

        /// <summary>
        /// Nome: O nome da coluna de versão.
        /// </summary>
        public const string Version = "version";

        #endregion Constants

        #region Constructors

        /// <summary>
        /// This uses the base constructor overload without an association source, because
        /// occupation event types link to no other table.
        /// </summary>
        public TipoEventoOcupacaoTableMapping()
            : base(TableName, ColumnsIterator(), ColumnGroupsIterator(), null)
        {
        }

        #endregion Constructors

        #region Methods

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false);
            yield return new ColumnInfo(Nome, DbType.String, false, true);
            // The classification is mapped as Int32 using the two-argument ColumnInfo form, the
            // same form as the version column.
            yield return new ColumnInfo(Classificacao, DbType.Int32);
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
            // Only name and version are grouped here. The classification column stays outside the
            // column groups.
            columnGroup.AddNameColumn(Nome);
            columnGroup.AddVersionColumn(Version);
            return columnGroup;
        }

        #endregion Methods
    }
}
