/*
 * Carries a ProdutoAplicacao together with the EntityVersion read from its row, which is what lets
 * it implement OptimisticallyLocked. The adapter creates it in FromDataReader and writes it back
 * as a plain ProdutoAplicacao.
 */
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao
{
    internal sealed class ProdutoAplicacaoSnapshot : Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao, OptimisticallyLocked
    {
        public ProdutoAplicacaoSnapshot(IdentidadeProdutoAplicacao identidade,
                                        IdentidadeConfiguracaoOperacao identidadeConfiguracaoOperacao,
                                        NomeEntidade nome,
                                        EntityVersion version)
        : base(identidade, identidadeConfiguracaoOperacao, nome)
        {
            Version = version;
        }

        /// <summary>
        /// Fixed at construction; no member changes it.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
