/*
 * Describes the "product_application" table: an identity, a link to an operation configuration
 * row, a name and a version. The table name and the three static builders go straight to the base
 * constructor. The column and association builders are lazy iterators that yield fresh info
 * objects each time the base enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao
{
    public sealed class ProdutoAplicacaoTableMapping : IndexedTableMapping
    {
        #region Constantes

        public const string TableName = "product_application";

        /// <summary>
        /// SecaoProdutoAplicacaoTableMapping.ProdutoAplicacao holds this same string, and its link
        /// back to this table relies on that.
        /// </summary>
        public const string Identidade = "idproductapplication";

        public const string Configuracao = "idoperationconfiguration";

        public const string Nome = "name";

        public const string Version = "version";

        #endregion Constantes

        #region Construtores

        public ProdutoAplicacaoTableMapping() : base(
            TableName,
            ColumnsIterator(),
            AssociationIterator(),
            ColumnGroupsIterator(),
            null)
        {
        }

        #endregion

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false, false,
                true);

            yield return new ColumnInfo(Configuracao, DbType.Int32, false, false, false,
                true);

            yield return new ColumnInfo(Nome, DbType.String, false, false, false,
                true);

            yield return new ColumnInfo(Version, DbType.Int32, false, false, false,
                true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Both groups reuse the constants yielded by ColumnsIterator, so renaming one of them
            // updates both lists together.
            return new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Configuracao is passed as both the local and the referenced column name, so the
            // target mapping's key column must carry that same name.
            yield return new AssociationInfo(Configuracao,typeof(ConfiguracaoOperacaoTableMapping), Configuracao, true);
        }
    }
}
