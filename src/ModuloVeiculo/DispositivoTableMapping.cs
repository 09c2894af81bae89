/*
 * Maps the device table for the database layer: the constructor hands the table name, its columns,
 * its links to other tables and its name/version column groups to the IndexedTableMapping base.
 * The same column constants appear in the column list, the associations and the column groups, so
 * renaming one keeps all three in step.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo
{
    public sealed class DispositivoTableMapping : IndexedTableMapping
    { 
        public const string TableName = "device";

        public const string Identidade = "iddevice";
        public const string Nome = "name";
        public const string Empresa = "idcompany";
        public const string FrenteTrabalho = "idworkfront";
        public const string Version = "version";

        public DispositivoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
        {
		}

		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			// iddevice is the key column; the other columns rely on the constructor defaults
			// except where flags are passed.
			yield return new ColumnInfo(Identidade, DbType.Int32, isKey: true);
			yield return new ColumnInfo(Nome, isUnique: true);
			yield return new ColumnInfo(Empresa, DbType.Int32);
			// The work front column passes four explicit false flags positionally, unlike the
			// named arguments on the other columns.
			yield return new ColumnInfo(FrenteTrabalho, DbType.Int32, false, false, false, false);
			yield return new ColumnInfo(Version, DbType.Int32);
		}

		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			// Registers name and version as the mapping's name and version columns, reusing the
			// constants declared in ColumnsIterator.
			return new TableMappingColumnGroups().AddNameColumn(Nome).AddVersionColumn(Version);
		}

		private static IEnumerable<AssociationInfo> AssociationIterator()
		{
			// Each device links to one company and one work front; neither link is unique, so a
			// company or work front can hold several devices.
			yield return new AssociationInfo(Empresa, typeof(EmpresaTableMapping), Empresa, isUnique: false);
			yield return new AssociationInfo(FrenteTrabalho, typeof(FrenteTrabalhoTableMapping), FrenteTrabalho, isUnique: false);
		}
	}
}
