/*
 * Pairs an Operacao with the EntityVersion read from its row, giving the loaded aggregate the
 * version that OptimisticallyLocked exposes.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoOperacao
{
    internal sealed class OperacaoSnapshot :
        Operacao,
        OptimisticallyLocked
    {
        public OperacaoSnapshot(IdentidadeOperacao identidade, IdentidadeAtividade identidadeAtividade, NomeEntidade nome, PrevencaoDeRisco recomendacao, EntityVersion version)
            : base(identidade, identidadeAtividade, nome, recomendacao)
        {
            Version = version;
        }

        /// <summary>
        /// Set only in the constructor, so it keeps the value read with the row for the object's
        /// lifetime.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
