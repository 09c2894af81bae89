/*
 * Adds the EntityVersion read from the row to a product, so a loaded Produto also satisfies
 * OptimisticallyLocked. The other four values go to the Produto base constructor.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoProduto
{
    using Estrutura.Modelo.ModuloProduto;
    using Modelo.ModuloProduto.AgregadoProduto;
    using global::Solribex.Domain.Infrastructure.Database;
    using global::Solribex.Domain.Model;
    using Solribex.Dominio.Modelo;

    internal sealed class ProdutoSnapshot
        : Produto,
          OptimisticallyLocked
    {
        public ProdutoSnapshot(IdentidadeProduto identidade, IdentidadeTipoProduto identidadeTipoProduto, NomeEntidade nome, UnidadeProduto unidade, EntityVersion version) :
            base(identidade, identidadeTipoProduto, nome, unidade)
            => Version = version;

        /// <summary>
        /// Assigned once by the constructor and read-only afterward.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
