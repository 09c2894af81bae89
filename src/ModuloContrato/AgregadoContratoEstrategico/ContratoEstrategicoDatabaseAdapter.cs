/*
 * Converts strategic contracts between database rows and domain objects. Rows are read into
 * versioned snapshots, and contracts, their identities and snapshots are turned into named command
 * parameters. The identity is a composite of a planning id and an activity type id, so both the
 * reader and the parameter writer handle those two columns together. The entity writer emits the
 * identity parameters first, then the remaining columns.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoEstrategico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoEstrategico
{
    internal sealed class ContratoEstrategicoDatabaseAdapter :
        DatabaseAdapter<ContratoEstrategicoSnapshot>,
        ObjectToDatabaseAdapter<ContratoEstrategico>,
        ObjectToDatabaseAdapter<IdentidadeContratoEstrategico>
    {
        public ContratoEstrategicoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // A null name column yields a null name rather than a NomeEntidade wrapping null.
            var nome = reader.GetString("name");
            var identidade = new IdentidadeContratoEstrategico(
                    new IdentidadePlanejamento(reader.GetInt32("idplanning")),
                    new IdentidadeTipoAtividade(reader.GetInt32("idactivitytype")));
            return new ContratoEstrategicoSnapshot(
                identidade,
                nome == null ? null : new NomeEntidade(nome),
                reader.GetDateTimeFromNullableUnixTime("startdate"),
                reader.GetDateTimeFromNullableUnixTime("enddate"),
                reader.GetBoolean("isopen"),
                reader.GetEntityVersion("version")
            );
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeContratoEstrategico value)
        {
            yield return new DbParameterDefinition("idplanning", value.Planejamento.Valor);
            yield return new DbParameterDefinition("idactivitytype", value.TipoAtividade.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ContratoEstrategico value)
        {
            foreach (var parameter in ToDbParameters(value.Identidade))
            {
                yield return parameter;
            }
            yield return new DbParameterDefinition("name", value.Nome?.Valor);
            // Dates are stored as nullable Unix milliseconds in UTC. A missing date passes null,
            // which matches the nullable read in FromDataReader.
            yield return new DbParameterDefinition("startdate", value.DataInicio?.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("enddate", value.DataFim?.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("isopen", value.EstaAberto);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ContratoEstrategicoSnapshot value)
        {
            // A snapshot is written through the entity overload, so the version column is not
            // among its parameters; the version stays only on the snapshot object.
            return ToDbParameters((ContratoEstrategico)value);
        }
    }
}
