/*
 * Describes the planning table with an integer identity, a name and a version column. It declares
 * no associations, so it uses the base constructor that takes only the columns and the column
 * groups.
 */
using System.Collections.Generic;
using System.Data;

using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento
{
    /// <summary>
    /// Mapeador de tabela de planejamentos.
    /// </summary>
    public sealed class PlanejamentoTableMapping : IndexedTableMapping
    {
        public const string TableName = "planning";
        public const string Identidade = "idplanning";
        public const string Nome = "name";
        public const string Version = "version";

        public PlanejamentoTableMapping()
            : base(TableName,
                   ColumnsIterator(),
                   ColumnGroupsIterator())
        {
        }

        // CONSTRUÇÃO DO MODELO.

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, true);
            yield return new ColumnInfo(Nome, DbType.String, false, true);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            var colunas = new TableMappingColumnGroups();

            // Name goes into the name group before version goes into the version group, the same
            // order OrdemServicoTableMapping uses.
            colunas = NamedModelColumnGroup.AddNameColumn(colunas, Nome);

            colunas = VersionedModelColumnGroup.AddVersionColumn(colunas, Version);

            return colunas;
        }
    }
}
