/*
 * Maps mission recipes between database rows and domain objects. FromDataReader rebuilds a
 * snapshot from a row: it nests four integer key columns into the composite identity (recipe, plus
 * a mission made of service order, operation and field) and turns nullable columns into null
 * optional values. The ToDbParameters overloads go the other way. The identity overload emits the
 * four key parameters. The aggregate overload emits those keys and then the three optional values.
 * The snapshot overload reuses the aggregate overload.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.AgregadoReceitaMissao
{
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoReceitaMissao;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
    using Solribex.Infrastructure.Database.DataTransfer;
    using Solribex.Domain.Infrastructure.Database;
    using System.Collections.Generic;

    internal sealed class ReceitaMissaoDatabaseAdapter :
        DatabaseAdapter<ReceitaMissaoSnapshot>,
        ObjectToDatabaseAdapter<ReceitaMissao>,
        ObjectToDatabaseAdapter<IdentidadeReceitaMissao>
    {
        /// <summary>
        /// Reads the same column names that ToDbParameters writes, plus "version".
        /// </summary>
        public ReceitaMissaoSnapshot FromDataReader (MappedDbDataReader reader) => new (
            new IdentidadeReceitaMissao(
                new IdentidadeReceita(
                    reader.GetInt32("idrecipe")),
                new IdentidadeMissao(
                    new IdentidadeContratoOperacional(
                        new IdentidadeOrdemServico(
                            reader.GetInt32("idorderservice")),
                        new IdentidadeOperacao(
                            reader.GetInt32("idoperation"))),
                    new IdentidadeTalhao(
                        reader.GetInt32("idfield")))),
            reader.GetNullableInt16("controlling_number") is short numeroControlador
                ? new NumeroControladorConfiguracao(numeroControlador)
                : null,
            reader.GetNullableFloat("dosage") is float dosagem
                ? new Dosagem(dosagem)
                : null,
            reader.GetNullableFloat("total_product") is float totalProduto
                ? new QuantidadeProduto(totalProduto)
                : null,
            reader.GetEntityVersion("version"));

        public IEnumerable<DbParameterDefinition> ToDbParameters (IdentidadeReceitaMissao value)
        {
            // Flattens the nested identity into four parameters in this order: recipe, service
            // order, operation, field.
            yield return new ("idrecipe", value.Receita.Valor);
            yield return new ("idorderservice", value.Missao.ContratoOperacional.OrdemServico.Valor);
            yield return new ("idoperation", value.Missao.ContratoOperacional.Operacao.Valor);
            yield return new ("idfield", value.Missao.Talhao.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters (ReceitaMissao value)
        {
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;
            // The null-conditional operator means an absent optional value is sent as a null
            // parameter value.
            yield return new ("controlling_number", value.NumeroControlador?.Valor);
            yield return new ("dosage", value.Dosagem?.Valor);
            yield return new ("total_product", value.TotalProduto?.Valor);
        }

        /// <summary>
        /// The cast makes overload resolution pick the ReceitaMissao overload. Without it, this
        /// call would select this same overload and recurse forever. As a result, no version
        /// parameter is produced.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters (ReceitaMissaoSnapshot value) =>
            ToDbParameters((ReceitaMissao)value);
    }
}
