/*
 * Describes the fleet table for the mapping layer: a required Int32 key idfleet, a required
 * indexed name, an optional Int32 link to a vehicle checklist and a required version column. The
 * constructor hands the lazily yielded columns, the single association and the name/version column
 * groups to the IndexedTableMapping base.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo
{
    using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist;
    using Solribex.Infrastructure.Database.DataMapping;
    using Solribex.Infrastructure.Database.RepositoryServicing.RepositoryExecution;
    using Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQuerying.SelectQuerying.SelectConditioning;
    using System.Collections.Generic;
    using System.Data;

    public sealed class FrotaTableMapping : IndexedTableMapping
    {
        public const string TableName = "fleet";
        /// <summary>
        /// Vehicle rows point here through VeiculoTableMapping's idfleet column, which uses this
        /// same name.
        /// </summary>
        public const string Identidade = "idfleet";
        public const string Nome = "name";
        public const string ChecklistVeiculo = "idvehiclechecklist";
        public const string Version = "version";

        public FrotaTableMapping()
            : base(
            TableName,
            ColumnsIterator(),
            AssociationIterator(),
            columnGroups: ColumnGroupsIterator())
        { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, isPrimaryKey: true, isRequired: true);
            yield return new ColumnInfo(Nome, DbType.String, isRequired: true, isIndex: true);

            // Carries no isRequired flag, so a fleet row may exist without a checklist.
            yield return new ColumnInfo(ChecklistVeiculo, DbType.Int32);

            yield return new ColumnInfo(Version, DbType.Int32, isRequired: true);
        }
        private static TableMappingColumnGroups ColumnGroupsIterator() =>
            new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The same idvehiclechecklist name is passed in both the first and third positions,
            // tying this column to ChecklistVeiculoTableMapping.
            yield return new AssociationInfo(ChecklistVeiculo, typeof(ChecklistVeiculoTableMapping), ChecklistVeiculo);
        }
    }
}
