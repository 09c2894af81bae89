/*
 * Describes the "product_application_section" table, which holds a named region of a product
 * application. It has float X and Y offsets, a width, a version, and a link to its parent product
 * application. The table name and the three static builders are passed to the base constructor.
 * Controllers point at this table through a column named the same as its identity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao
{
    public sealed class SecaoProdutoAplicacaoTableMapping : IndexedTableMapping
    {
        #region Constantes

        public const string TableName = "product_application_section";

        /// <summary>
        /// ControladorTableMapping.SecaoProdutoAplicacao has the identical value, and the
        /// controller's association depends on these two staying equal.
        /// </summary>
        public const string Identidade = "idproductapplicationsection";

        public const string ProdutoAplicacao = "idproductapplication";

        public const string Nome = "name";

        public const string DeslocamentoX = "x_displacement";

        public const string DeslocamentoY = "y_displacement";

        public const string Largura = "width";

        public const string Version = "version";

        #endregion Constantes

        #region Construtores

        public SecaoProdutoAplicacaoTableMapping() : base(
            TableName,
            ColumnsIterator(),
            AssociationIterator(),
            ColumnGroupsIterator(),
            null)
        {
        }

        #endregion

        /// <summary>
        /// The yields run in declaration order, so the base receives the columns in that order,
        /// starting with the identity column.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false, false,
                true);

            yield return new ColumnInfo(ProdutoAplicacao, DbType.Int32, false, false, false,
                true);

            yield return new ColumnInfo(Nome, DbType.String, false, false, false,
                true);

            yield return new ColumnInfo(DeslocamentoX, DbType.Single, false, false, false,
                true);

            yield return new ColumnInfo(DeslocamentoY, DbType.Single, false, false, false,
                true);

            yield return new ColumnInfo(Largura, DbType.Single, false, false, false,
                true);

            yield return new ColumnInfo(Version, DbType.Int32, false, false, false,
                true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Nome and Version are registered here by the same constants that ColumnsIterator
            // yields, keeping both lists consistent.
            return new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // This works because ProdutoAplicacaoTableMapping.Identidade is also
            // "idproductapplication", so one name covers both ends of the link.
            yield return new AssociationInfo(ProdutoAplicacao,typeof(ProdutoAplicacaoTableMapping), ProdutoAplicacao, true);
        }
    }
}
