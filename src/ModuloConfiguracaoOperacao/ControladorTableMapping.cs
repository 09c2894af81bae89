/*
 * Describes the "controller" table to the data-mapping base class: its five typed columns, which
 * columns act as name and version, and a link from each row to one product application section.
 * The constructor passes the table name and the results of the three static builders to the base.
 * The column and association builders are lazy iterators, so their ColumnInfo and AssociationInfo
 * objects are only created when the base enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao
{
    public sealed class ControladorTableMapping : IndexedTableMapping
    {
        #region Constantes

        public const string TableName = "controller";

        public const string Identidade = "idcontroller";

        public const string SecaoProdutoAplicacao = "idproductapplicationsection";

        public const string NumeroControlador = "controlling_number";
        
        public const string Nome = "name";

        public const string Version = "version";

        #endregion Constantes

        #region Construtores

        public ControladorTableMapping() : base(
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
            // Identity is the only column here given true as the third argument; every other
            // column passes false in that position.
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false, false,
                true);

            yield return new ColumnInfo(SecaoProdutoAplicacao, DbType.Int32, false, false, false,
                true);

            // This is the only column in these mappings typed Int16, and the only one given a
            // seventh argument, 1.
            yield return new ColumnInfo(NumeroControlador, DbType.Int16, false, false, false,
                true, 1);
            
            yield return new ColumnInfo(Nome, DbType.String, false, false, false,
                true);

            yield return new ColumnInfo(Version, DbType.Int32, false, false, false,
                true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The same constant serves as both column names, which lines up because
            // SecaoProdutoAplicacaoTableMapping.Identidade holds the identical string; renaming
            // either constant alone breaks the match.
            yield return new AssociationInfo(SecaoProdutoAplicacao,typeof(SecaoProdutoAplicacaoTableMapping), SecaoProdutoAplicacao, true);
        }
    }
}
