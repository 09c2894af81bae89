/*
 * Pairs a product category with the EntityVersion it was read with, so the object satisfies
 * OptimisticallyLocked while keeping every CategoriaProduto member.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoCategoriaProduto
{
    using Estrutura.Modelo.ModuloProduto;
    using Modelo.ModuloProduto.AgregadoCategoriaProduto;
    using Solribex.Dominio.Modelo;
    using Solribex.Domain.Infrastructure.Database;
    using Solribex.Domain.Model;

    internal sealed class CategoriaProdutoSnapshot
        : CategoriaProduto,
          OptimisticallyLocked
    {
        public CategoriaProdutoSnapshot(IdentidadeCategoriaProduto identidade, NomeEntidade nome, EntityVersion version) :
            base(identidade, nome)
            => Version = version;

        /// <summary>
        /// Set only by the constructor and never changed afterward.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
