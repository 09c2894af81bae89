using System;
using System.Collections.Generic;

using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
    /// <summary>
    /// Maps the implement table. Each row links to one implement type and one owning company, and
    /// records the implement's width and manoeuvre time.
    /// </summary>
    public sealed class ImplementoTableMapping:IndexedTableMapping
    {
        /// <summary>
        /// Nome da tabela
        /// </summary>
        public const String TableName = "implement";

        /// <summary>
        /// Coluna idimplementtype da tabela implement
        /// </summary>
        public const String TipoImplemento = "idimplementtype";

        /// <summary>
        /// Coluna idimplement da tabela implement
        /// </summary>
        public const String Identidade = "idimplement";

        /// <summary>
        /// Coluna name da tabela implement
        /// </summary>
        public const String Nome = "name";

        /// <summary>
        /// Coluna idcompany da tabela implement
        /// </summary>
        public const String Empresa = "idcompany";

        /// <summary>
        /// Coluna width da tabela implement
        /// </summary>
        public const String Largura = "width";

        /// <summary>
        /// Coluna leewaytime da tabela implement
        /// </summary>
        public const String TempoManobra = "leewaytime";

        /// <summary>
        /// Coluna version da tabela implement
        /// </summary>
        public const String Version = "version";

        /// <summary>
        /// Construtor ImplementoTableMapping
        /// </summary>
        public ImplementoTableMapping():base(TableName, ColumnsIterator(), AssociationIterator(),ColumnGroupsIterator())
        {
        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Identidade is the only key column here, so each implement is identified by its id
            // alone.
            yield return new ColumnInfo(Identidade, System.Data.DbType.Int32, true, false, false, true, null, 0);

            yield return new ColumnInfo(TipoImplemento, System.Data.DbType.Int32, false, false, false, true, null, 0);

            // Nome is the only column with the fourth argument set true. It is also added as the
            // name column below, so both places must keep naming the same column.
            yield return new ColumnInfo(Nome, System.Data.DbType.String, false, true, false, true, null, 0);

            yield return new ColumnInfo(Empresa, System.Data.DbType.Int32, false, false, false, true, null, 0);

            // Largura and TempoManobra have the sixth argument false, like the optional limits in
            // implement_operation.
            yield return new ColumnInfo(Largura, System.Data.DbType.Single, false, false, false, false, null, 0);

            yield return new ColumnInfo(TempoManobra, System.Data.DbType.Single, false, false, false, false, null, 0);

            yield return new ColumnInfo(Version, System.Data.DbType.Int32, false, false, false, true, null, 0);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // This mapping registers both a name column and a version column, while the pair
            // tables register only the version column.
            return new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Neither TipoImplemento nor Empresa is part of the key, so each is only a link to
            // another table.
            yield return new AssociationInfo(TipoImplemento, typeof(TipoImplementoTableMapping), TipoImplemento);

            yield return new AssociationInfo(Empresa, typeof(EmpresaTableMapping), Empresa);
        }
    }
}
