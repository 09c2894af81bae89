/*
 * Holds an activity as loaded from the database together with the version read from its row, so
 * the loaded activity can take part in optimistic locking when written back.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoAtividade
{
    internal sealed class AtividadeSnapshot : Atividade, OptimisticallyLocked
    {
        public AtividadeSnapshot(
            IdentidadeAtividade identidade,
            IdentidadeTipoAtividade identidadeTipoAtividade,
            NomeEntidade nome,
            IdentidadeAplicativo aplicativo,
            EntityVersion version) : base(identidade, identidadeTipoAtividade, nome, aplicativo)
        {
            // The version is fixed at load time and never changes on this instance.
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
