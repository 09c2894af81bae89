/*
 * Converts company data between database rows and domain objects. Rows are read into
 * EmpresaSnapshot values that keep the stored version, and identities, companies and snapshots are
 * turned into named command parameters. Column names are written as string literals here, not
 * taken from mapping constants.
 */
using System;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoEmpresa
{
    internal sealed class EmpresaDatabaseAdapter : DatabaseAdapter<EmpresaSnapshot>, ObjectToDatabaseAdapter<IdentidadeEmpresa>, ObjectToDatabaseAdapter<Empresa>
    {
        /// <summary>
        /// Reads idcompany, name and version from the current row, so the stored version travels
        /// with the snapshot.
        /// </summary>
        public EmpresaSnapshot FromDataReader(MappedDbDataReader reader) => new EmpresaSnapshot(new IdentidadeEmpresa(reader.GetInt32("idcompany")), new NomeEntidade(reader.GetNotNullString("name")), reader.GetEntityVersion("version"));

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeEmpresa value)
        {
            yield return new DbParameterDefinition("idcompany", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Empresa value)
        {
            yield return new DbParameterDefinition("idcompany", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
        }

        /// <summary>
        /// The cast sends snapshots to the Empresa overload, so a snapshot yields only idcompany
        /// and name and its Version is not emitted as a parameter.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(EmpresaSnapshot value) => ToDbParameters((Empresa)value);
    }

    internal sealed class EmpresaSnapshot : Empresa, OptimisticallyLocked
    {
        public EmpresaSnapshot(IdentidadeEmpresa identidade, NomeEntidade nome, EntityVersion version) : base(identidade, nome) => Version = version;

        public EntityVersion Version { get; }
    }
}
