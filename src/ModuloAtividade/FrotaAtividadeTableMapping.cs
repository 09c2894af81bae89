/*
 * Describes the fleet_activity table to the indexed mapping base class. The table has three Int32
 * columns, a version column group, and two associations that link idfleet and idactivity to the
 * same-named columns of the fleet and activity mappings. The constructor hands the base the column
 * sequence, the association sequence and the group set.
 */
using System;
using System.Collections.Generic;

using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
    public sealed class FrotaAtividadeTableMapping:IndexedTableMapping
    {
        /// <summary>
        /// Nome da tabela
        /// </summary>
        public const String TableName = "fleet_activity";

        /// <summary>
        /// Coluna idfleet da tabela fleet_activity
        /// </summary>
        public const String Frota = "idfleet";


        /// <summary>
        /// Coluna idactivity da tabela fleet_activity
        /// </summary>
        public const String Atividade = "idactivity";

        /// <summary>
        /// Coluna version da tabela fleet_activity
        /// </summary>
        public const String Version = "version";

        /// <summary>
        /// Construtor FrotaAtividadeTableMapping
        /// </summary>
        public FrotaAtividadeTableMapping():base(TableName, ColumnsIterator(), AssociationIterator(),ColumnGroupsIterator())
        {
        }

        /// <summary>
        /// Iterator method, so each enumeration by the base creates new ColumnInfo objects, in the
        /// order they are yielded.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Frota, System.Data.DbType.Int32, true, false, false, true, null, 0);

            yield return new ColumnInfo(Atividade, System.Data.DbType.Int32, true, false, false, true, null, 0);

            // Unlike the two id columns, this one passes false as the third argument; its other
            // arguments match theirs.
            yield return new ColumnInfo(Version, System.Data.DbType.Int32, false, false, false, true, null, 0);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Uses the same constant as the Version column above, so both places always name the
            // same column.
            return new TableMappingColumnGroups().AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // One constant names both ends of the link, so renaming Frota changes this table's
            // column and the column looked up in FrotaTableMapping together.
            yield return new AssociationInfo(Frota, typeof(FrotaTableMapping), Frota);

            yield return new AssociationInfo(Atividade, typeof(AtividadeTableMapping), Atividade);
        }
    }
}
