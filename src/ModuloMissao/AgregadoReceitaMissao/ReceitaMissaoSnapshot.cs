/*
 * Extends the mission recipe aggregate with the entity version read from storage, so a loaded
 * recipe carries the version that optimistic locking needs.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.AgregadoReceitaMissao
{
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoReceitaMissao;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
    using Solribex.Domain.Infrastructure.Database;
    using Solribex.Domain.Model;

    internal sealed class ReceitaMissaoSnapshot : ReceitaMissao, OptimisticallyLocked
    {
        public ReceitaMissaoSnapshot (
            IdentidadeReceitaMissao identidade,
            NumeroControladorConfiguracao? numeroControlador,
            Dosagem? dosagem,
            QuantidadeProduto? totalProduto,
            EntityVersion version) : base (
                identidade,
                numeroControlador,
                dosagem,
                totalProduto)
        {
            // The four domain values go unchanged to the base constructor; only the version is
            // kept in this class.
            Version = version;
        }

        /// <summary>
        /// Read-only and set once in the constructor, so it always reflects the version as loaded.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
