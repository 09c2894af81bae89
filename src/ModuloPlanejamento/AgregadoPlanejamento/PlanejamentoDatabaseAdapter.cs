/*
 * Maps between planning rows and objects in the same way as the service order adapter, with only
 * the identity and the name. Reading builds a snapshot holding the row's version; writing turns an
 * identity, a planning or a snapshot into named parameters whose names match the columns read.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoPlanejamento
{
    internal sealed class PlanejamentoDatabaseAdapter :
        DatabaseAdapter<PlanejamentoSnapshot>,
        DatabaseToObjectAdapter<PlanejamentoSnapshot>,
        ObjectToDatabaseAdapter<PlanejamentoSnapshot>,
        ObjectToDatabaseAdapter<Planejamento>,
        ObjectToDatabaseAdapter<IdentidadePlanejamento>
    {
        /// <summary>
        /// The name must not be null, and the version column is read into the snapshot so it can
        /// later be written back under optimistic locking.
        /// </summary>
        public PlanejamentoSnapshot FromDataReader(MappedDbDataReader reader) =>
            new PlanejamentoSnapshot(
                identidade: new IdentidadePlanejamento(reader.GetInt32("idplanning")),
                nome: new NomeEntidade(reader.GetNotNullString("name")),
                version: reader.GetEntityVersion("version"));

        /// <summary>
        /// Emits only the key column, for lookups or deletes by identity.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadePlanejamento value)
        {
            yield return new DbParameterDefinition("idplanning", value.Valor);
        }

        /// <summary>
        /// Version is not among these parameters; the names must match those read in
        /// FromDataReader.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Planejamento value)
        {
            yield return new DbParameterDefinition("idplanning", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(PlanejamentoSnapshot value)
            => ToDbParameters((Planejamento)value);
    }
}
