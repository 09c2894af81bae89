/*
 * Describes the person table: its name, its twelve column names, their types and flags, a foreign
 * key to the company table, and which columns play the name and version roles. The adapter and the
 * repository share the string constants as the single source of column names. The constructor
 * hands three static iterators to IndexedTableMapping. Columns are yielded in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa
{
   public sealed class PessoaTableMapping : IndexedTableMapping
    {
        /// <summary>
        /// Table and column names are public constants so that the adapter and the login criteria
        /// refer to the same text.
        /// </summary>
        public const string TableName = "person";

        public const string Identidade = "idperson";
        public const string Nome = "name";
        public const string Empresa = "idcompany";
        public const string NivelAcesso = "access_level";
        public const string Login = "login";
        public const string Senha = "password";
        public const string Bloqueado = "locked";
        public const string NumeroTentativas = "fail_count";
        /// <summary>
        /// Declared as Int64, so dates go through DateTimeAdapter rather than a native date type;
        /// the same holds for last_access.
        /// </summary>
        public const string DataCadastro = "register_date";
        public const string Idioma = "language";
        public const string UltimoAcesso = "last_access";
        public const string Version = "version";

        public PessoaTableMapping()
            : base
            (
                TableName,
                ColumnsIterator(),
                AssociationIterator(),
                ColumnGroupsIterator()
            )
        {
        }

        /// <summary>
        /// Only the identity column has the first flag set, and only name and login have the
        /// second. Language and last_access are the only columns with the final flag false, and
        /// they are the ones the adapter reads as nullable.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(
                Identidade,
                DbType.Int32,
                true,
                false,
                false,
                true);

            yield return new ColumnInfo(
                Nome,
                DbType.String,
                false,
                true,
                false,
                true);

            yield return new ColumnInfo(
                Empresa,
                DbType.Int32,
                false,
                false,
                false,
                true);

            yield return new ColumnInfo(
                NivelAcesso,
                DbType.String,
                false,
                false,
                false,
                true);

            yield return new ColumnInfo(
                Login,
                DbType.String,
                false,
                true,
                false,
                true);

            yield return new ColumnInfo(
                Senha,
                DbType.String,
                false,
                false,
                false,
                true);

            yield return new ColumnInfo(
                Bloqueado,
                DbType.Boolean,
                false,
                false,
                false,
                true);

            yield return new ColumnInfo(
                NumeroTentativas,
                DbType.Int32,
                false,
                false,
                false,
                true);

            yield return new ColumnInfo(
                DataCadastro,
                DbType.Int64,
                false,
                false,
                false,
                true);

            // This overload takes two extra arguments, null and 14, which no other column passes.
            yield return new ColumnInfo(
                Idioma,
                DbType.String,
                false,
                false,
                false,
                false,
                null,
                14);

            yield return new ColumnInfo(
                UltimoAcesso,
                DbType.Int64,
                false,
                false,
                false,
                false);

            // Read back with GetEntityVersion in the adapter, but never written by ToDbParameters.
            yield return new ColumnInfo(
               Version,
               DbType.Int32,
               false,
               false,
               false,
               true);
        }

        /// <summary>
        /// Links idcompany to the identity column of EmpresaTableMapping, with the same integer
        /// type on both sides.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo
            (
                Empresa,
                typeof(EmpresaTableMapping),
                EmpresaTableMapping.Identidade,
                true
            );
        }

        /// <summary>
        /// Names which columns serve as the entity's name and its version, so base components can
        /// find them without hard-coding these constants.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups()
                .AddNameColumn(Nome)
                .AddVersionColumn(Version);
        }
    }
}
