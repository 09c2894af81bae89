using System;
using System.Collections.Generic;

using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
    /// <summary>
    /// Maps implement_operation, one row per implement and operation pair. It holds the engine
    /// speed and travel speed limits for transfer and for work, plus a recommendation text.
    /// </summary>
    public sealed class ImplementoOperacaoTableMapping:IndexedTableMapping
    {
        /// <summary>
        /// Nome da tabela
        /// </summary>
        public const String TableName = "implement_operation";

        /// <summary>
        /// Coluna idimplement da tabela implement_operation
        /// </summary>
        public const String Implemento = "idimplement";

        /// <summary>
        /// Coluna idoperation da tabela implement_operation
        /// </summary>
        public const String Operacao = "idoperation";

        /// <summary>
        /// Coluna minimumrpmtransfer da tabela implement_operation
        /// </summary>
        public const String RpmMinimoTranslado = "minimumrpmtransfer";

        /// <summary>
        /// Coluna maximumrpmtransfer da tabela implement_operation
        /// </summary>
        public const String RpmMaximoTranslado = "maximumrpmtransfer";

        /// <summary>
        /// Coluna minimumspeedtransfer da tabela implement_operation
        /// </summary>
        public const String VelocidadeMinimaTranslado = "minimumspeedtransfer";

        /// <summary>
        /// Coluna maximumspeedtransfer da tabela implement_operation
        /// </summary>
        public const String VelocidadeMaximaTranslado = "maximumspeedtransfer";

        /// <summary>
        /// Coluna minimumrpmwork da tabela implement_operation
        /// </summary>
        public const String RpmMinimoTrabalho = "minimumrpmwork";

        /// <summary>
        /// Coluna maximumrpmwork da tabela implement_operation
        /// </summary>
        public const String RpmMaximoTrabalho = "maximumrpmwork";

        /// <summary>
        /// Coluna minimumspeedwork da tabela implement_operation
        /// </summary>
        public const String VelocidadeMinimaTrabalho = "minimumspeedwork";

        /// <summary>
        /// Coluna maximumspeedwork da tabela implement_operation
        /// </summary>
        public const String VelocidadeMaximaTrabalho = "maximumspeedwork";

        /// <summary>
        /// Coluna implement_recommencation da tabela implement_operation
        /// </summary>
        public const String RecomencaoImplemento = "implement_recommencation";

        /// <summary>
        /// Coluna version da tabela implement_operation
        /// </summary>
        public const String Version = "version";

        /// <summary>
        /// Construtor ImplementoOperacaoTableMapping
        /// </summary>
        public ImplementoOperacaoTableMapping():base(TableName, ColumnsIterator(), AssociationIterator(),ColumnGroupsIterator())
        {
        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Implemento and Operacao are both flagged true in the third argument and form the
            // composite key. Two rows cannot share the same pair.
            yield return new ColumnInfo(Implemento, System.Data.DbType.Int32, true, false, false, true, null, 0);

            yield return new ColumnInfo(Operacao, System.Data.DbType.Int32, true, false, false, true, null, 0);

            // The eight limits are Single values, and their sixth argument is false where the key
            // and version columns have true. Each limit is given separately, so a row may carry
            // one end of a range without the other.
            yield return new ColumnInfo(RpmMinimoTranslado, System.Data.DbType.Single, false, false, false, false, null, 0);

            yield return new ColumnInfo(RpmMaximoTranslado, System.Data.DbType.Single, false, false, false, false, null, 0);

            yield return new ColumnInfo(VelocidadeMinimaTranslado, System.Data.DbType.Single, false, false, false, false, null, 0);

            yield return new ColumnInfo(VelocidadeMaximaTranslado, System.Data.DbType.Single, false, false, false, false, null, 0);

            yield return new ColumnInfo(RpmMinimoTrabalho, System.Data.DbType.Single, false, false, false, false, null, 0);

            yield return new ColumnInfo(RpmMaximoTrabalho, System.Data.DbType.Single, false, false, false, false, null, 0);

            yield return new ColumnInfo(VelocidadeMinimaTrabalho, System.Data.DbType.Single, false, false, false, false, null, 0);

            yield return new ColumnInfo(VelocidadeMaximaTrabalho, System.Data.DbType.Single, false, false, false, false, null, 0);

            // The recommendation text maps to the column named "implement_recommencation". The
            // constant must keep that exact spelling to match the table, even though the word
            // looks misspelled.
            yield return new ColumnInfo(RecomencaoImplemento, System.Data.DbType.String, false, false, false, false, null, 0);

            // Version keeps the sixth flag true like the keys, unlike the optional limits above
            // it.
            yield return new ColumnInfo(Version, System.Data.DbType.Int32, false, false, false, true, null, 0);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Only the version column is grouped here, because this table has no name column to
            // register.
            return new TableMappingColumnGroups().AddVersionColumn(Version);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The local column names are reused as the target column names. They must stay equal
            // to the key names declared on the implement and operation mappings.
            yield return new AssociationInfo(Implemento, typeof(ImplementoTableMapping), Implemento);

            yield return new AssociationInfo(Operacao, typeof(OperacaoTableMapping), Operacao);
        }
    }
}
