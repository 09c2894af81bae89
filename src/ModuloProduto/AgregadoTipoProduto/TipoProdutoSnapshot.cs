/*
 * Extends the product-type domain object with the entity version read from the database, so the
 * type can be handled as OptimisticallyLocked; the version is fixed at construction and exposed
 * read-only.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoTipoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoTipoProduto
{
    internal sealed class TipoProdutoSnapshot : TipoProduto, OptimisticallyLocked
    {
        public TipoProdutoSnapshot(IdentidadeTipoProduto identidade,
                                   IdentidadeCategoriaProduto identidadeCategoriaProduto, NomeEntidade nome,
                                   EntityVersion version)
            : base(identidade, identidadeCategoriaProduto, nome)
        {
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
