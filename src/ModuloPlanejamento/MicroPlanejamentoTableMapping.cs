/*
 * Maps the micro planning table. It has an Int32 identity column, an Int32 planning reference,
 * name and short name string columns, and a version column. Name, short name and version are also
 * registered as column groups. The only association points to the planning mapping. The identity
 * column's name matches the column that FrenteTrabalhoMicroPlanejamentoTableMapping associates
 * with this mapping, which links the two.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Domain.Infrastructure.Database.DataMapping;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento
{
    public sealed class MicroPlanejamentoTableMapping : IndexedTableMapping
    {
        public const string TableName = "microplanning";
        public const string Identidade = "idmicroplanning";
        public const string Planejamento = "idplanning";
        public const string Nome = "name";
        public const string NomeCurto = "shortname";
        public const string Version = "version";

        public MicroPlanejamentoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator()) { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Identidade is the only column here that passes true third, as the id columns do in
            // the link mappings.
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(Planejamento, DbType.Int32, false, false, false, true);
            // The two string columns are the only ones that pass true fourth. NomeCurto alone
            // passes false as its last argument.
            yield return new ColumnInfo(Nome, DbType.String, false, true, false, true);
            yield return new ColumnInfo(NomeCurto, DbType.String, false, true, false, false);
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }
        /// <summary>
        /// The three calls chain on a single TableMappingColumnGroups instance, and each registers
        /// a constant that is also yielded above.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator() => new TableMappingColumnGroups().AddNameColumn(Nome).AddShortNameColumn(NomeCurto).AddVersionColumn(Version);
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Planejamento is passed as both the first and the third argument, tying each row to
            // PlanejamentoTableMapping.
            yield return new AssociationInfo(Planejamento, typeof(PlanejamentoTableMapping), Planejamento, true);
        }
    }
}
