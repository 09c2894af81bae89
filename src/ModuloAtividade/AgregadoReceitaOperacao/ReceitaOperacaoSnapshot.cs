/*
 * Pairs a ReceitaOperacao with the EntityVersion read from its row, so that the repository can
 * treat it as optimistically locked.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoReceitaOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Model;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoReceitaOperacao {
    internal sealed class ReceitaOperacaoSnapshot : ReceitaOperacao, OptimisticallyLocked {
        public ReceitaOperacaoSnapshot(
            IdentidadeReceitaOperacao identidade,
            EntityVersion version
        ) : base(identidade) {
            Version = version;
        }

        /// <summary>
        /// Set once in the constructor and read-only afterwards.
        /// </summary>
        public EntityVersion Version {
            get;
        }
    }
}
