/*
 * Converts between database rows and ReceitaOperacao objects. A row's idrecipe, idoperation and
 * version columns become a ReceitaOperacaoSnapshot. An identity, an entity or a snapshot becomes
 * the idrecipe and idoperation parameters.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoReceitaOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using System.Collections.Generic;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoReceitaOperacao {
    internal sealed class ReceitaOperacaoDatabaseAdapter
        : DatabaseAdapter<ReceitaOperacaoSnapshot>
        , DatabaseToObjectAdapter<ReceitaOperacaoSnapshot>
        , ObjectToDatabaseAdapter<ReceitaOperacaoSnapshot>
        , ObjectToDatabaseAdapter<ReceitaOperacao>
        , ObjectToDatabaseAdapter<IdentidadeReceitaOperacao> {
        public ReceitaOperacaoSnapshot FromDataReader(MappedDbDataReader reader) {
            var idReceita = new IdentidadeReceita(reader.GetInt32("idrecipe"));
            var idOperacao = new IdentidadeOperacao(reader.GetInt32("idoperation"));
            var identidade = new IdentidadeReceitaOperacao(idReceita, idOperacao);
            // The version read here is kept on the snapshot, so that later writes can check it for
            // the optimistic lock.
            var version = reader.GetEntityVersion("version");

            return new ReceitaOperacaoSnapshot(identidade, version);
        }

        /// <summary>
        /// For example, an identity of Receita 3 and Operacao 7 yields idrecipe = 3 and then
        /// idoperation = 7, in that order.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeReceitaOperacao value) {
            yield return new DbParameterDefinition("idrecipe", value.Receita.Valor);
            yield return new DbParameterDefinition("idoperation", value.Operacao.Valor);
        }

        /// <summary>
        /// An entity emits the same two key parameters as its identity, because only the identity
        /// of a ReceitaOperacao is mapped.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ReceitaOperacao value) {
            yield return new DbParameterDefinition("idrecipe", value.Identidade.Receita.Valor);
            yield return new DbParameterDefinition("idoperation", value.Identidade.Operacao.Valor);
        }
        public IEnumerable<DbParameterDefinition> ToDbParameters(ReceitaOperacaoSnapshot value)
            => ToDbParameters((ReceitaOperacao)value);
    }
}
