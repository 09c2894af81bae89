/*
 * Converts between product rows and domain objects. FromDataReader reads idproduct, idproducttype,
 * name, unit and version into a ProdutoSnapshot. The ToDbParameters overloads write an identity as
 * the single key parameter, or a product or snapshot as four parameters, leaving the version out.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoProduto
{
    internal sealed class ProdutoDatabaseAdapter
        : DatabaseAdapter<ProdutoSnapshot>,
          DatabaseToObjectAdapter<ProdutoSnapshot>,
          ObjectToDatabaseAdapter<ProdutoSnapshot>,
          ObjectToDatabaseAdapter<Produto>,
          ObjectToDatabaseAdapter<IdentidadeProduto>
    {
        public ProdutoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Each column is wrapped in its value type. Name and unit are read through
            // GetNotNullString, while both ids are read as 32-bit integers.
            return new ProdutoSnapshot
                           (
                               identidade: new IdentidadeProduto(reader.GetInt32("idproduct")),
                               identidadeTipoProduto: new IdentidadeTipoProduto(reader.GetInt32("idproducttype")),
                               nome: new NomeEntidade(reader.GetNotNullString("name")),
                               unidade: new UnidadeProduto(reader.GetNotNullString("unit")),
                               version: reader.GetEntityVersion("version")
                           );
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeProduto value)
        {
            yield return new DbParameterDefinition("idproduct", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Produto value)
        {
            // The parameter names match the column names read in FromDataReader, so every written
            // value except the version has a matching column on the way back.
            yield return new DbParameterDefinition("idproduct", value.Identidade.Valor);
            yield return new DbParameterDefinition("idproducttype", value.TipoProduto.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            yield return new DbParameterDefinition("unit", value.Unidade.Valor);
        }

        /// <summary>
        /// The cast selects the Produto overload; without it the call would resolve to this method
        /// and recurse endlessly.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ProdutoSnapshot value) => ToDbParameters((Produto) value);
    }
}
