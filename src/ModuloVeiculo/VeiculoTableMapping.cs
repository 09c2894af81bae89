/*
 * Describes the vehicle table for the mapping layer: thirteen columns keyed by a required Int32
 * idvehicle, three links to company, fleet and work front mappings, and name and version column
 * groups. The IndexedTableMapping base receives the yielded columns and associations lazily
 * through the constructor, together with the groups built in ColumnGroupsIterator.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo
{
    using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa;
    using Solribex.Infrastructure.Database.DataMapping;
    using Solribex.Infrastructure.Database.RepositoryServicing.RepositoryExecution;
    using Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQuerying.SelectQuerying.SelectConditioning;
    using System.Collections.Generic;
    using System.Data;

    public sealed class VeiculoTableMapping : IndexedTableMapping
    {
        public const string TableName = "vehicle";
        public const string Identidade = "idvehicle";
        public const string Nome = "name";
        public const string Empresa = "idcompany";
        public const string Frota = "idfleet";
        public const string FrenteTrabalho = "idworkfront";
        public const string Potencia = "horsepower";
        public const string Largura = "width";
        public const string IntervaloEnvioTelemetria = "send_telemetry_interval";
        public const string IntervaloRegistroTelemetria = "register_telemetry_interval";
        public const string TempoEntrarParada = "time_to_enter_stop";
        public const string TempoSairParada = "time_to_exit_stop";
        public const string VelocidadeMinimaEntrarParada = "minimum_speed_to_enter_stop";
        public const string Version = "version";

        public VeiculoTableMapping()
            : base(
            TableName,
            ColumnsIterator(),
            AssociationIterator(),
            columnGroups: ColumnGroupsIterator())
        { }

        /// <summary>
        /// The only required columns are the key, name, company, fleet and version; the work front
        /// and all seven Single columns are optional. Width is yielded before horsepower, the
        /// reverse of the constant declarations.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, isPrimaryKey: true, isRequired: true);
            yield return new ColumnInfo(Nome, DbType.String, isRequired: true, isIndex: true);

            yield return new ColumnInfo(Empresa, DbType.Int32, isRequired: true);
            // Required here, so every vehicle row must name a fleet, while the fleet row itself is
            // described by FrotaTableMapping.
            yield return new ColumnInfo(Frota, DbType.Int32, isRequired: true);
            yield return new ColumnInfo(FrenteTrabalho, DbType.Int32);

            yield return new ColumnInfo(Largura, DbType.Single);
            yield return new ColumnInfo(Potencia, DbType.Single);

            // Telemetry intervals and stop thresholds are stored as Single and may be absent; this
            // mapping fixes no units for them.
            yield return new ColumnInfo(IntervaloEnvioTelemetria, DbType.Single);
            yield return new ColumnInfo(IntervaloRegistroTelemetria, DbType.Single);

            yield return new ColumnInfo(TempoEntrarParada, DbType.Single);
            yield return new ColumnInfo(TempoSairParada, DbType.Single);
            yield return new ColumnInfo(VelocidadeMinimaEntrarParada, DbType.Single);

            yield return new ColumnInfo(Version, DbType.Int32, isRequired: true);
        }

        /// <summary>
        /// Each association passes one constant in both the first and third positions; for the
        /// fleet link that name is idfleet, which matches FrotaTableMapping's primary key.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(Empresa, typeof(EmpresaTableMapping), Empresa);
            yield return new AssociationInfo(Frota, typeof(FrotaTableMapping), Frota);
            yield return new AssociationInfo(FrenteTrabalho, typeof(FrenteTrabalhoTableMapping), FrenteTrabalho);
        }

        /// <summary>
        /// Marks name and version as this table's name and version columns, following the same
        /// pattern as the fleet table.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator() =>
            new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
    }
}
