/*
 * Maps operational-contract recipe rows to and from the database. FromDataReader builds a
 * three-part key (recipe, order service, operation) and turns each nullable numeric column into
 * either a value object or null. It then returns a snapshot that carries the row version. The
 * ToDbParameters overloads do the reverse, and the full-entity and snapshot overloads reuse the
 * identity overload so the three key parameters are yielded first.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoReceitaContratoOperacional;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoReceitaContratoOperacional
{
	internal sealed class ReceitaContratoOperacionalDatabaseAdapter : DatabaseAdapter<ReceitaContratoOperacionalSnapshot>, ObjectToDatabaseAdapter<ReceitaContratoOperacional>, ObjectToDatabaseAdapter<IdentidadeReceitaContratoOperacional>
	{
		public ReceitaContratoOperacionalSnapshot FromDataReader(MappedDbDataReader reader)
		{
			// The operational contract is itself a composite of order-service and operation ids
			// nested inside the recipe key; ToDbParameters unwraps it through ContratoOperacional
			// in the same order.
			var identidade = new IdentidadeReceitaContratoOperacional(
				new IdentidadeReceita(reader.GetInt32("idrecipe")),
				new IdentidadeContratoOperacional(
					new IdentidadeOrdemServico(reader.GetInt32("idorderservice")),
					new IdentidadeOperacao(reader.GetInt32("idoperation"))
				)
			);

			// Nullable reads: a null dosage column leaves dosagem without a value, so no Dosagem
			// is built, and ToDbParameters later writes a null "dosage" parameter.
			var numeroControlador = reader.GetNullableInt16("controlling_number");
			var dosagem = reader.GetNullableFloat("dosage");
			var totalProduto = reader.GetNullableFloat("total_product");

			var version = reader.GetEntityVersion();

			return new ReceitaContratoOperacionalSnapshot
			(
				identidade,
				numeroControlador.HasValue ? new NumeroControladorConfiguracao(numeroControlador.Value) : null,
				dosagem.HasValue ? new Dosagem(dosagem.Value) : null,
				totalProduto.HasValue ? new QuantidadeProduto(totalProduto.Value) : null,
				version
			);
		}

		public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeReceitaContratoOperacional value)
		{
			yield return new DbParameterDefinition("idrecipe", value.Receita.Valor);
			yield return new DbParameterDefinition("idorderservice", value.ContratoOperacional.OrdemServico.Valor);
			yield return new DbParameterDefinition("idoperation", value.ContratoOperacional.Operacao.Valor);
		}

		public IEnumerable<DbParameterDefinition> ToDbParameters(ReceitaContratoOperacional value)
		{
			foreach (var item in ToDbParameters(value.Identidade))
				yield return item;

			yield return new DbParameterDefinition("controlling_number", value.NumeroControlador?.Valor);
			yield return new DbParameterDefinition("dosage", value.Dosagem?.Valor);
			yield return new DbParameterDefinition("total_product", value.TotalProduto?.Valor);
		}

		/// <summary>
		/// The cast routes to the ReceitaContratoOperacional overload; without it the call would
		/// bind to itself and recurse.
		/// </summary>
		public IEnumerable<DbParameterDefinition> ToDbParameters(ReceitaContratoOperacionalSnapshot value) => ToDbParameters((ReceitaContratoOperacional)value);
	}
}
