/*
 * Converts between product-category database rows and domain objects. FromDataReader builds a
 * CategoriaProdutoSnapshot from the idproductcategory, name and version columns. The
 * ToDbParameters overloads turn an identity, a category or a snapshot into named parameters.
 */
using System.Collections.Generic;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoCategoriaProduto
{
    using Estrutura.Modelo.ModuloProduto;
    using Modelo.ModuloProduto.AgregadoCategoriaProduto;
    using Solribex.Domain.Infrastructure.Database;

    internal sealed class CategoriaProdutoDatabaseAdapter
        : DatabaseAdapter<CategoriaProdutoSnapshot>,
          DatabaseToObjectAdapter<CategoriaProdutoSnapshot>,
          ObjectToDatabaseAdapter<CategoriaProdutoSnapshot>,
          ObjectToDatabaseAdapter<CategoriaProduto>,
          ObjectToDatabaseAdapter<IdentidadeCategoriaProduto>
    {
        public CategoriaProdutoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The version column goes only into the snapshot, and none of the ToDbParameters
            // overloads emits it.
            return new CategoriaProdutoSnapshot
                           (
                               identidade: new IdentidadeCategoriaProduto(reader.GetInt32("idproductcategory")),
                               nome: new NomeEntidade(reader.GetNotNullString("name")),
                               version: reader.GetEntityVersion("version")
                           );
        }

        /// <summary>
        /// An identity alone yields just the key parameter, named like the key column read in
        /// FromDataReader.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeCategoriaProduto value)
        {
            yield return new DbParameterDefinition("idproductcategory", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(CategoriaProduto value)
        {
            yield return new DbParameterDefinition("idproductcategory", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
        }

        /// <summary>
        /// The cast makes overload resolution pick the CategoriaProduto method, so a snapshot
        /// yields the same two parameters as its base category. Without the cast this call would
        /// bind to itself and recurse without end.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(CategoriaProdutoSnapshot value)
            => ToDbParameters((CategoriaProduto) value);
    }
}
