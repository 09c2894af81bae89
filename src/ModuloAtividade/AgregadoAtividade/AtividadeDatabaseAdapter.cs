/*
 * Maps the activity aggregate between database rows and parameter lists. One method rebuilds a
 * versioned snapshot from a reader row. Three others turn an identity, an entity or a snapshot
 * into named parameters. The snapshot overload reuses the entity overload, so both produce the
 * same four parameters.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoAtividade
{
    internal sealed class AtividadeDatabaseAdapter :
        DatabaseAdapter<AtividadeSnapshot>,
        DatabaseToObjectAdapter<AtividadeSnapshot>,
        ObjectToDatabaseAdapter<AtividadeSnapshot>,
        ObjectToDatabaseAdapter<Atividade>,
        ObjectToDatabaseAdapter<IdentidadeAtividade>
    {
        public AtividadeSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Column names must match those used by ToDbParameters below. The extra version column
            // is only read here, which gives the snapshot the version used for optimistic locking.
            return new AtividadeSnapshot(
                new IdentidadeAtividade(reader.GetInt32("idactivity")),
                new IdentidadeTipoAtividade(reader.GetInt32("idactivitytype")),
                new NomeEntidade(reader.GetNotNullString("name")),
                new IdentidadeAplicativo(reader.GetInt32("idapp")),
                reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeAtividade value)
        {
            // A key-only parameter list, for statements that address one row by its identity.
            yield return new DbParameterDefinition("idactivity", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Atividade value)
        {
            yield return new DbParameterDefinition("idactivity", value.Identidade.Valor);
            yield return new DbParameterDefinition("idactivitytype", value.TipoAtividade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            yield return new DbParameterDefinition("idapp", value.Aplicativo.Valor);
        }

        /// <summary>
        /// Casting to Atividade selects the entity overload, so a snapshot yields no version
        /// parameter. Without the cast, the call would resolve to this overload again and recurse
        /// forever.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(AtividadeSnapshot value)
            => ToDbParameters((Atividade)value);
    }
}
