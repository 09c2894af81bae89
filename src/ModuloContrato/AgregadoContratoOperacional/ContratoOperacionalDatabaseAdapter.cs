/*
 * Maps operational contract rows to and from database values. FromDataReader builds a
 * ContratoOperacionalSnapshot from one row: the composite key of order service and operation ids,
 * the fields, and the row version. The ToDbParameters overloads turn an identity, an entity or a
 * snapshot into named parameters. The entity overload reuses the identity one, so the key columns
 * always come first. Dates are stored as nullable Unix-time values, and the application map passes
 * through as an untyped object.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoOperacional;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Dominio.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoOperacional
{
    internal sealed class ContratoOperacionalDatabaseAdapter : DatabaseAdapter<ContratoOperacionalSnapshot>, DatabaseToObjectAdapter<ContratoOperacionalSnapshot>, ObjectToDatabaseAdapter<ContratoOperacionalSnapshot>, ObjectToDatabaseAdapter<ContratoOperacional>, ObjectToDatabaseAdapter<IdentidadeContratoOperacional>
    {
        public ContratoOperacionalSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // A null name column gives the default NomeEntidade instead of wrapping null.
            var nome = reader.GetString("name");
            return new ContratoOperacionalSnapshot(new IdentidadeContratoOperacional(new IdentidadeOrdemServico(reader.GetInt32("idorderservice")), new IdentidadeOperacao(reader.GetInt32("idoperation"))), nome == null ? default : new NomeEntidade(nome), reader.GetDateTimeFromNullableUnixTime("startdate"), reader.GetDateTimeFromNullableUnixTime("enddate"), reader.GetBoolean("isopen"), reader.GetValue("applicationmap", typeof(object)), reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeContratoOperacional value)
        {
            // Emits only the two key columns, order service id then operation id, so the entity
            // overload below can start its list with them.
            yield return new DbParameterDefinition("idorderservice", value.OrdemServico.Valor);
            yield return new DbParameterDefinition("idoperation", value.Operacao.Valor);
        }
        public IEnumerable<DbParameterDefinition> ToDbParameters(ContratoOperacional value)
        {
            foreach (var item in ToDbParameters(value.Identidade))
            {
                yield return item;
            }

            yield return new DbParameterDefinition("name", value.Nome == null ? default : value.Nome.Valor);
            // A missing date is written as a null long. Otherwise it is converted with
            // ToUnixTimeMillisecondsUtc, and FromDataReader reads it back through
            // GetDateTimeFromNullableUnixTime.
            yield return new DbParameterDefinition("startdate", value.DataInicio == null ? default(long? ) : (value.DataInicio.Value).ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("enddate", value.DataFim == null ? default(long? ) : (value.DataFim.Value).ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("isopen", value.EstaAberto);
            yield return new DbParameterDefinition("applicationmap", value.MapaAplicacao);
        }
        /// <summary>
        /// The cast is required. Without it, overload resolution picks this snapshot overload again
        /// and the call recurses without end.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ContratoOperacionalSnapshot value) => ToDbParameters((ContratoOperacional)value);
    }
}
