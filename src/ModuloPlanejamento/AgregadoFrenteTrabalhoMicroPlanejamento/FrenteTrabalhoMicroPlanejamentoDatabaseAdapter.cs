/*
 * Converts between database rows and work-front-to-micro-planning links. A row's two integer ids
 * and its version become a snapshot. An identity, an entity or a snapshot becomes the same pair of
 * named parameters. The parameter names match the column names read back, and the version is not
 * written out as a parameter.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoMicroPlanejamento
{
    internal sealed class FrenteTrabalhoMicroPlanejamentoDatabaseAdapter :
        DatabaseAdapter<FrenteTrabalhoMicroPlanejamentoSnapshot>,
        DatabaseToObjectAdapter<FrenteTrabalhoMicroPlanejamentoSnapshot>,
        ObjectToDatabaseAdapter<FrenteTrabalhoMicroPlanejamentoSnapshot>,
        ObjectToDatabaseAdapter<FrenteTrabalhoMicroPlanejamento>,
        ObjectToDatabaseAdapter<IdentidadeFrenteTrabalhoMicroPlanejamento>
    {
        public FrenteTrabalhoMicroPlanejamentoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Target-typed new builds the identity from two typed ids, work front first and micro
            // planning second. For example, idworkfront 7 and idmicroplanning 3 give identity (7,
            // 3) carrying the version from the row.
            return new FrenteTrabalhoMicroPlanejamentoSnapshot
            (
                new
                (
                    new(reader.GetInt32("idworkfront")),
                    new(reader.GetInt32("idmicroplanning"))
                ),
                reader.GetEntityVersion("version")
            );
        }
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeFrenteTrabalhoMicroPlanejamento value)
        {
            yield return new("idworkfront", value.FrenteTrabalho.Valor);
            yield return new("idmicroplanning", value.MicroPlanejamento.Valor);
        }

        /// <summary>
        /// Reads both ids through the entity's Identidade, so its output matches the identity
        /// overload for the same key.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(FrenteTrabalhoMicroPlanejamento value)
        {
            yield return new("idworkfront", value.Identidade.FrenteTrabalho.Valor);
            yield return new("idmicroplanning", value.Identidade.MicroPlanejamento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(FrenteTrabalhoMicroPlanejamentoSnapshot value)
        {
            // The cast makes overload resolution pick the entity overload. Without it, the call
            // would bind to this method again and recurse without end.
            return ToDbParameters((FrenteTrabalhoMicroPlanejamento)value);
        }
    }
}
