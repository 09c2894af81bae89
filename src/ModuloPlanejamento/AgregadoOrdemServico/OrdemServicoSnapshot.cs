/*
 * Pairs a service order with the entity version read from the database, so the repository base can
 * treat it as OptimisticallyLocked. The adapter builds it while reading rows; it adds no behaviour
 * beyond holding the version next to the inherited order fields.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoOrdemServico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoOrdemServico
{
    internal sealed class OrdemServicoSnapshot : OrdemServico, OptimisticallyLocked
    {
        public OrdemServicoSnapshot(
            IdentidadeOrdemServico identidade,
            IdentidadeMicroPlanejamento identidadeMicroPlanejamento,
            NomeEntidade nome,
            NomeCurtoEntidade? nomeCurto,
            DataCriacaoOrdemServico dataCriacao,
            EntityVersion version)
            : base(identidade, identidadeMicroPlanejamento, nome, nomeCurto, dataCriacao)
        {
            // Set once here and exposed read-only, so a snapshot keeps the version it was loaded
            // with.
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
