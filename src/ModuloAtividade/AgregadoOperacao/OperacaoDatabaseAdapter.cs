/*
 * Translates between Operacao objects and database columns. A row becomes an OperacaoSnapshot
 * carrying its version, and an identity, aggregate or snapshot becomes named parameters. The risk
 * recommendation is split across the risk and prevention columns, and on read it is rebuilt from
 * both of them through Construir.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Validation;
using static Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoOperacao.PrevencaoDeRisco;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoOperacao
{
    internal sealed class OperacaoDatabaseAdapter :
        DatabaseAdapter<OperacaoSnapshot>,
        ObjectToDatabaseAdapter<Operacao>,
        ObjectToDatabaseAdapter<IdentidadeOperacao>
    {
        public OperacaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The name is read as a nullable string and checked with Verify.Operation, which
            // reports a null name against the Operacao type, before it is passed to NomeEntidade.
            var nome = reader.GetString("name");
            Verify.Operation(nome is not null, Strings.DatabaseAdapterNomeEntidadeNulo, nameof(Operacao));

            return new OperacaoSnapshot(
                new IdentidadeOperacao(reader.GetInt32("idoperation")),
                new IdentidadeAtividade(reader.GetInt32("idactivity")),
                new NomeEntidade(nome),
                Construir(reader.GetString("risk"), reader.GetString("prevention")),
                reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeOperacao value)
        {
            yield return new("idoperation", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Operacao value)
        {
            yield return new("idoperation", value.Identidade.Valor);
            yield return new("idactivity", value.Atividade.Valor);
            yield return new("name", value.Nome.Valor);
            // With no Recomendacao, both risk and prevention are written as null. Otherwise they
            // hold its risk description and its prevention instructions.
            yield return new("risk", value.Recomendacao?.DescricaoRisco);
            yield return new("prevention", value.Recomendacao?.InstrucoesPrevencao);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(OperacaoSnapshot value) => ToDbParameters((Operacao)value);
    }
}
