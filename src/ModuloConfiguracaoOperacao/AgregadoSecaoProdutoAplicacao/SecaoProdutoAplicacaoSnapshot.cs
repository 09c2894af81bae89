using NomeEntidade=Solribex.Dominio.Modelo.NomeEntidade;
using SecaoProdutoAplicacao=Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao.SecaoProdutoAplicacao;
using ProdutoAplicacaoIdentidade=Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao.IdentidadeProdutoAplicacao;
using SecaoProdutoAplicacaoIdentidade=Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao.IdentidadeSecaoProdutoAplicacao;
using Solribex.Domain.Infrastructure.Database;
using MetroValor=Solribex.Mathematics.Model.Dimensions.Length.Metre;
using MetroVersion=Solribex.Domain.Model.EntityVersion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao
{
    /// <summary>
    /// A section as read from storage, carrying the version it had when read. Implementing
    /// OptimisticallyLocked lets persistence code compare that version when writing.
    /// </summary>
    internal sealed class SecaoProdutoAplicacaoSnapshot : SecaoProdutoAplicacao, OptimisticallyLocked
    {
        public SecaoProdutoAplicacaoSnapshot
        (
            SecaoProdutoAplicacaoIdentidade identidade,
            ProdutoAplicacaoIdentidade identidadeProdutoAplicacao,
            NomeEntidade nome,
            float deslocamentoX,
            float deslocamentoY,
            MetroValor largura,
            MetroVersion version
        ) : base
        (
            identidade,
            identidadeProdutoAplicacao,
            nome,
            deslocamentoX,
            deslocamentoY,
            largura
        )
        {
            Version = version;
        }

        /// <summary>
        /// This is read-only and set once in the constructor, so a snapshot always keeps the
        /// version from its original read.
        /// </summary>
        public MetroVersion Version
        {
            get;
        }
    }
}
