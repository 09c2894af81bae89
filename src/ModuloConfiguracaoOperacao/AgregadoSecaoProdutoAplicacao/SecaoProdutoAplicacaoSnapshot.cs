/*
 * Extends a product-application section with the database version it was loaded at, marking it as
 * optimistically locked so the version can be checked when the row is written back. The
 * constructor passes identity, parent, name, offsets and width unchanged to the base section and
 * keeps only the version itself. The database adapter creates these objects when it reads a row.
 */
using NomeEntidade=Solribex.Dominio.Modelo.NomeEntidade;
using SecaoProdutoAplicacao=Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao.SecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Metre=Solribex.Mathematics.Model.Dimensions.Length.Metre;
using EntityVersion=Solribex.Domain.Model.EntityVersion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao
{
    internal sealed class SecaoProdutoAplicacaoSnapshot : SecaoProdutoAplicacao, OptimisticallyLocked
    {
        public SecaoProdutoAplicacaoSnapshot
        (
            IdentidadeSecaoProdutoAplicacao identidade,
            IdentidadeProdutoAplicacao identidadeProdutoAplicacao,
            NomeEntidade nome,
            float deslocamentoX,
            float deslocamentoY,
            Metre largura,
            EntityVersion version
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
            // Version is assigned only in this constructor; the getter-only property keeps it
            // fixed, so it always reflects the row as it was read.
            Version = version;
        }

        public EntityVersion Version
        {
            get;
        }
    }
}
