/*
 * Describes the driver table for the mapping layer: four columns, links to the person and vehicle
 * tables, and a version column group. The base receives lazy sequences for columns and
 * associations, while the column groups are built eagerly as the constructor arguments are
 * evaluated.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento
{
    /// <summary>
    /// Mapeador de tabela de motoristas.
    /// </summary>
    public sealed class MotoristaTableMapping : IndexedTableMapping
    {
        public const string TableName = "driver";
        public const string Pessoa = "idperson";
        public const string Veiculo = "idvehicle";
        public const string DataCriacao = "datecreate";
        public const string Version = "version";

        public MotoristaTableMapping()
            : base(TableName,
                   ColumnsIterator(),
                   AssociationIterator(),
                   ColumnGroupsIterator())
        {
        }

        // CONSTRUÇÃO DO MODELO.

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // No separate id column exists here; both link columns carry the true third flag that
            // the other mappings set on their own identity column.
            yield return new ColumnInfo(Pessoa, DbType.Int32, true);
            yield return new ColumnInfo(Veiculo, DbType.Int32, true);
            yield return new ColumnInfo(DataCriacao, DbType.Int64);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            var colunas = new TableMappingColumnGroups();

            colunas = VersionedModelColumnGroup.AddVersionColumn(colunas, Version);

            return colunas;
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // One constant names both the local column and the column expected in
            // PessoaTableMapping, so renaming it here also changes which foreign column is looked
            // up; the vehicle link below works the same way.
            yield return new AssociationInfo(Pessoa,
                                             typeof(PessoaTableMapping),
                                             Pessoa);

            yield return new AssociationInfo(Veiculo,
                                             typeof(VeiculoTableMapping),
                                             Veiculo);
        }
    }
}
