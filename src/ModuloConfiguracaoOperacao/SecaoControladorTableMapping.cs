/*
 * Describes the "controller_section" table, which holds a named region of a controller. Each row
 * has its own identity, a link to one controller row, single-precision X and Y offsets, a width, a
 * name and a version. The constructor hands the table name and the three static builders to the
 * base class, and the lazy iterators only build their info objects when the base enumerates them.
 * Following the links upward, a controller section leads to a controller, then to a product
 * application section, then to a product application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao
{
    public sealed class SecaoControladorTableMapping : IndexedTableMapping
    {
        #region Constantes

        public const string TableName = "controller_section";

        public const string Identidade = "idcontrollersection";

        /// <summary>
        /// This holds the same string as ControladorTableMapping.Identidade, which lets the
        /// association below name one column for both sides.
        /// </summary>
        public const string Controlador = "idcontroller";

        public const string Nome = "name";

        /// <summary>
        /// These are public consts, so their values are compiled into any code that references
        /// them; changing one means rebuilding those callers.
        /// </summary>
        public const string DeslocamentoX = "x_displacement";

        public const string DeslocamentoY = "y_displacement";

        public const string Largura = "width";

        public const string Version = "version";

        #endregion Constantes

        #region Construtores

        public SecaoControladorTableMapping() : base(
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

            yield return new ColumnInfo(Controlador, DbType.Int32, false, false, false,
                true);

            yield return new ColumnInfo(Nome, DbType.String, false, false, false,
                true);

            // The offsets and the width are stored as DbType.Single, which is four-byte floating
            // point, rather than integers.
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
            return new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // This links each section to exactly one controller through the shared "idcontroller"
            // column.
            yield return new AssociationInfo(Controlador,typeof(ControladorTableMapping), Controlador, true);
        }
    }
}
