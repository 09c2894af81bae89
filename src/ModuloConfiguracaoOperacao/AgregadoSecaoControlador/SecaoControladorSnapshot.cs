/*
 * Pairs a controller section with the database version it was read at, so the repository can check
 * that version when it writes the section back. Every domain field goes unchanged to the base
 * section constructor.
 */
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using NomeEntidade=Solribex.Dominio.Modelo.NomeEntidade;
using EntityVersion = Solribex.Domain.Model.EntityVersion;
using Metre=Solribex.Mathematics.Model.Dimensions.Length.Metre;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSecaoControlador
{
    internal sealed class SecaoControladorSnapshot : Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoControlador.SecaoControlador, OptimisticallyLocked
    {
        public SecaoControladorSnapshot
        (
            IdentidadeSecaoControlador identidade,
            IdentidadeControlador identidadeControlador,
            NomeEntidade nome,
            float deslocamentoX,
            float deslocamentoY,
            Metre largura,
            EntityVersion version
        ) : base
        (
            identidade, 
            identidadeControlador,
            nome,
            deslocamentoX, 
            deslocamentoY,
            largura
        )
        {
            // This is the only place Version is assigned; with a getter-only property the version
            // stays fixed for the snapshot's lifetime.
            Version = version;
        }

        public EntityVersion Version
        {
            get;
        }
    }
}
