using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database.DataMapping;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao
{
    /// <summary>
    /// Representa o mapeamento das propriedades de Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.Modelo.AgregadoConfiguracaoOperacao.ConfiguracaoOperacao para a tabela 'operation_configuration'.
    /// </summary>
    public sealed class ConfiguracaoOperacaoTableMapping : IndexedTableMapping
    {
        /// <summary>
        /// O nome da tabela.
        /// </summary>
        public const string TableName = "operation_configuration";

        /// <summary>
        /// O nome da coluna que persiste o valor atribuído à propriedade Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao.Modelo.AgregadoConfiguracaoOperacao.ConfiguracaoOperacao.Identidade, se existente.
        /// </summary>
        public const string Identidade = "idoperationconfiguration";

        /// <summary>
        /// O nome da coluna que persiste o valor atribuído à propriedade Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.Modelo.AgregadoConfiguracaoOperacao.ConfiguracaoOperacao.Operacao, se existente.
        /// </summary>
        public const string Operacao = "idoperation";

        /// <summary>
        /// O nome da coluna que persiste o valor atribuído à propriedade Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.Modelo.AgregadoConfiguracaoOperacao.ConfiguracaoOperacao.Nome, se existente.
        /// </summary>
        public const string Nome = "name";

        /// <summary>
        /// O nome da coluna que persiste o valor atribuído à propriedade Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.Modelo.AgregadoConfiguracaoOperacao.ConfiguracaoOperacao.Version, se existente.
        /// </summary>
        public const string Version = "version";

        /// <summary>
        /// Inicializa uma nova instância da classe Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.ConfiguracaoOperacaoTableMapping.
        /// </summary>
        public ConfiguracaoOperacaoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator(), null) { }

        /// <summary>
        /// The argument order must match the ColumnInfo constructor. Only the first flag differs
        /// between columns, and it is set only on the identity column.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(Operacao, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(Nome, DbType.String, false, false, false, true);
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }

        /// <summary>
        /// Marks which columns hold the entity name and the optimistic-lock version, so shared
        /// name-exists and version checks can find them.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }

        /// <summary>
        /// Ties idoperation to the same-named column in the operation table mapping. The last flag
        /// is true for this one association.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(Operacao, typeof(OperacaoTableMapping), Operacao, true);
        }
    }
}
