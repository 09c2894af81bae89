/*
 * Maps product types between database rows and domain objects. It reads one row into a snapshot
 * and turns a type, its snapshot or its bare identity into named parameters. Reading and writing
 * use the same column names, so a rename has to be made in both directions.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoTipoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoTipoProduto
{
    internal sealed class TipoProdutoDatabaseAdapter
        : DatabaseAdapter<TipoProdutoSnapshot>, ObjectToDatabaseAdapter<TipoProdutoSnapshot>,
          ObjectToDatabaseAdapter<TipoProduto>, ObjectToDatabaseAdapter<IdentidadeTipoProduto>
    {
        public TipoProdutoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            var identidade = new IdentidadeTipoProduto(reader.GetInt32("idproducttype"));
            var identidadeCategoriaProduto =
                new IdentidadeCategoriaProduto(reader.GetInt32("idproductcategory"));
            var nome = new NomeEntidade(reader.GetNotNullString("name"));
            // Only the read side handles the version; none of the ToDbParameters overloads yields
            // it.
            var version = reader.GetEntityVersion("version");

            return new TipoProdutoSnapshot(identidade, identidadeCategoriaProduto, nome, version);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTipoProduto value)
        {
            // Yields just the key column, for commands that address a row by identity alone.
            yield return new DbParameterDefinition("idproducttype", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoProduto value)
        {
            yield return new DbParameterDefinition("idproducttype", value.Identidade.Valor);
            yield return new DbParameterDefinition("idproductcategory", value.CategoriaProduto.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoProdutoSnapshot value)
        {
            // The cast selects the TipoProduto overload with its three columns; without it the
            // call resolves to this same overload and recurses without end.
            return ToDbParameters((TipoProduto)value);
        }
    }
}
