/*
 * Converts MicroPlanejamento records between database rows and domain objects. FromDataReader
 * builds a versioned snapshot from the idmicroplanning, idplanning, name, shortname and version
 * columns. The ToDbParameters overloads write either the identity alone or the full entity as
 * named parameters, and the snapshot overload reuses the entity one, so both emit the same four
 * fields.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoMicroPlanejamento
{
    using System.Collections.Generic;
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMicroPlanejamento;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
    using Solribex.Dominio.Modelo;
    using Solribex.Domain.Infrastructure.Database;
    using Solribex.Infrastructure.Database.DataTransfer;

    internal sealed class MicroPlanejamentoDatabaseAdapter
        : DatabaseAdapter<MicroPlanejamentoSnapshot>,
            DatabaseToObjectAdapter<MicroPlanejamentoSnapshot>,
            ObjectToDatabaseAdapter<MicroPlanejamentoSnapshot>,
            ObjectToDatabaseAdapter<MicroPlanejamento>,
            ObjectToDatabaseAdapter<IdentidadeMicroPlanejamento>
    {
        public MicroPlanejamentoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // shortname is read with GetString and tested for null, whereas name uses
            // GetNotNullString; a null short name stays null instead of being wrapped in
            // NomeCurtoEntidade.
            var shortName = reader.GetString("shortname");

            return new MicroPlanejamentoSnapshot(
                identidade: new IdentidadeMicroPlanejamento(reader.GetInt32("idmicroplanning")),
                identidadePlanejamento: new IdentidadePlanejamento(reader.GetInt32("idplanning")),
                nome: new NomeEntidade(reader.GetNotNullString("name")),
                nomeCurto: shortName != null ? new NomeCurtoEntidade(shortName) : null,
                version: reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeMicroPlanejamento value)
        {
            yield return new DbParameterDefinition("idmicroplanning", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(MicroPlanejamento value)
        {
            yield return new DbParameterDefinition("idmicroplanning", value.Identidade.Valor);
            yield return new DbParameterDefinition("idplanning", value.Planejamento.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            // The null-conditional mirrors the read side: a missing NomeCurto writes a null
            // parameter, and FromDataReader turns a null shortname back into a null NomeCurto.
            yield return new DbParameterDefinition("shortname", value.NomeCurto?.Valor);
        }

        /// <summary>
        /// The cast selects the entity overload; without it the call would bind to this overload
        /// and recurse.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(MicroPlanejamentoSnapshot value)
            => ToDbParameters((MicroPlanejamento)value);
    }
}
