/*
 * Maps between service order rows and objects: one method turns a data reader row into a snapshot
 * that carries its entity version, and overloads turn an identity, an order or a snapshot into
 * named parameter lists. The parameter names match the column names read back, which keeps writes
 * and reads aligned. Writes never include the version, and a snapshot is written through the plain
 * order overload.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoOrdemServico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoOrdemServico
{
    internal sealed class OrdemServicoDatabaseAdapter :
        DatabaseAdapter<OrdemServicoSnapshot>,
        DatabaseToObjectAdapter<OrdemServicoSnapshot>,
        ObjectToDatabaseAdapter<OrdemServicoSnapshot>,
        ObjectToDatabaseAdapter<OrdemServico>, 
        ObjectToDatabaseAdapter<IdentidadeOrdemServico>
    {
        public OrdemServicoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Read with the nullable getter, unlike the name column, because the short name is
            // optional.
            string shortName = reader.GetString("shortname");

            return new OrdemServicoSnapshot(
                identidade: new IdentidadeOrdemServico(reader.GetInt32("idorderservice")),
                identidadeMicroPlanejamento: new IdentidadeMicroPlanejamento(reader.GetInt32("idmicroplanning")),
                nome: new NomeEntidade(reader.GetNotNullString("name")),
                nomeCurto: shortName is not null ? new NomeCurtoEntidade(shortName) : null,
                dataCriacao: new DataCriacaoOrdemServico(reader.GetDateTimeFromUnixTime("datecreate")),
                version: reader.GetEntityVersion("version"));
        }

        /// <summary>
        /// Emits only the key column, for operations that locate a row by identity alone.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeOrdemServico value)
        {
            yield return new DbParameterDefinition("idorderservice", value.Valor);
        }

        /// <summary>
        /// Names here must match the columns read in FromDataReader; the version column is not
        /// emitted.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(OrdemServico value)
        {
            yield return new DbParameterDefinition("idmicroplanning", value.MicroPlanejamento.Valor);
            yield return new DbParameterDefinition("idorderservice", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            // A missing short name becomes a null parameter value, which the reader turns back
            // into null.
            yield return new DbParameterDefinition("shortname", value.NomeCurto?.Valor);
            yield return new DbParameterDefinition("datecreate", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.DataCriacao.Data));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(OrdemServicoSnapshot value)
            => ToDbParameters((OrdemServico)value);
    }
}
