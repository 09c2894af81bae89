/*
 * Converts mission rows to and from domain objects. FromDataReader rebuilds a MissaoSnapshot,
 * including its entity version, from one reader row. The ToDbParameters overloads flatten a
 * mission into named parameters: first the three key columns taken from the identity, then the
 * data columns. The snapshot overload reuses the Missao one.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.AgregadoMissao
{
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
    using Campo.Modelo.ModuloMissao.AgregadoMissao;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
    using Solribex.Dominio.Modelo;
    using Solribex;
    using Solribex.Infrastructure.Database.DataMapping;
    using Solribex.Domain.Infrastructure.Database;

    internal sealed class MissaoDatabaseAdapter :
        DatabaseAdapter<MissaoSnapshot>,
        ObjectToDatabaseAdapter<MissaoSnapshot>,
        ObjectToDatabaseAdapter<Missao>,
        ObjectToDatabaseAdapter<IdentidadeMissao>
    {
        public MissaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            string name = reader.GetString("name");
            // The identity nests three integers: order of service and operation form the
            // operational contract, which is then combined with the field. A null name column
            // becomes a null NomeEntidade rather than a wrapped null.
            return new MissaoSnapshot(new IdentidadeMissao(new IdentidadeContratoOperacional(new IdentidadeOrdemServico(reader.GetInt32("idorderservice")), new IdentidadeOperacao(reader.GetInt32("idoperation"))), new IdentidadeTalhao(reader.GetInt32("idfield"))),
                                    name != null ? new NomeEntidade(name) : null,
                                    reader.GetDateTimeFromNullableUnixTime("startdate"),
                                    reader.GetDateTimeFromNullableUnixTime("enddate"),
                                    reader.GetBoolean("isopen"),
                                    reader.GetValue("applicationmap", typeof(object)),
                                    reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeMissao value)
        {
            yield return new DbParameterDefinition("idorderservice", value.ContratoOperacional.OrdemServico.Valor);
            yield return new DbParameterDefinition("idoperation", value.ContratoOperacional.Operacao.Valor);
            yield return new DbParameterDefinition("idfield", value.Talhao.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Missao value)
        {
            // Key parameters come first, so the full list also contains everything the identity
            // overload produces.
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new DbParameterDefinition("name", value.Nome?.Valor);
            // Null dates stay null; other dates are written as Unix time in milliseconds, UTC.
            yield return new DbParameterDefinition("startdate", value.DataInicio?.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("enddate", value.DataFim?.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("isopen", value.EstaAberta);
            yield return new DbParameterDefinition("applicationmap", value.MapaAplicacao);
        }

        /// <summary>
        /// The cast is needed because MissaoSnapshot is itself a Missao; without it this overload
        /// would pick itself and recurse forever. The snapshot's version is not emitted as a
        /// parameter here.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(MissaoSnapshot value) => ToDbParameters((Missao)value);
    }
}
