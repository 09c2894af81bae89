/*
 * Describes the service-order table: an integer identity, a link to the micro-planning table, name
 * and short-name text columns, an Int64 creation column and a version column. Name, short name and
 * version are each registered in their own column group, and the association ties idmicroplanning
 * to the column of the same name in MicroPlanejamentoTableMapping.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Solribex.Domain.Infrastructure.Database.DataMapping;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento
{
    /// <summary>
    /// Mapeador de tabela de ordens de serviço.
    /// </summary>
    public sealed class OrdemServicoTableMapping : IndexedTableMapping
    {
        public const string TableName = "orderservice";
        public const string Identidade = "idorderservice";
        public const string MicroPlanejamento = "idmicroplanning";
        public const string Nome = "name";
        public const string NomeCurto = "shortname";
        public const string DataCriacao = "datecreate";
        public const string Version = "version";

        public OrdemServicoTableMapping()
            : base(TableName,
                   ColumnsIterator(),
                   AssociationIterator(),
                   ColumnGroupsIterator())
        {
        }

        // CONSTRUÇÃO DO MODELO.

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, true);
            yield return new ColumnInfo(MicroPlanejamento, DbType.Int32);
            // Nome and NomeCurto share their first four ColumnInfo arguments, but NomeCurto and
            // DataCriacao also pass two extra false flags that the other columns leave out.
            yield return new ColumnInfo(Nome, DbType.String, false, true);
            yield return new ColumnInfo(NomeCurto, DbType.String, false, true, false, false);
            yield return new ColumnInfo(DataCriacao, DbType.Int64, false, false, false, false);
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            var colunas = new TableMappingColumnGroups();

            // Each Add call returns the collection to keep, so the reassignments must stay; the
            // groups go in as name, short name, then version.
            colunas = NamedModelColumnGroup.AddNameColumn(
                colunas, Nome);
            colunas = ShortNamedModelColumnGroup.AddShortNameColumn(
                colunas, NomeCurto);

            colunas = VersionedModelColumnGroup.AddVersionColumn(colunas, Version);

            return colunas;
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(MicroPlanejamento,
                                             typeof(MicroPlanejamentoTableMapping),
                                             MicroPlanejamento);
        }
    }
}
