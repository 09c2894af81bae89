/*
 * Pairs an Implemento with the EntityVersion read from its row, so the loaded object exposes that
 * version through OptimisticallyLocked for later optimistic-locking checks.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Time;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoImplemento
{
    internal sealed class ImplementoSnapshot :
        Implemento,
        OptimisticallyLocked
    {
        public ImplementoSnapshot(
            IdentidadeImplemento identidade,
            IdentidadeTipoImplemento identidadeTipoImplemento,
            NomeEntidade nome,
            IdentidadeEmpresa empresa,
            Metre? largura,
            Second? tempoManobra,
            EntityVersion version)
            : base(identidade, identidadeTipoImplemento, nome, empresa, largura, tempoManobra)
        {
            Version = version;
        }

        /// <summary>
        /// Set only in the constructor and never changed afterwards, so it always reflects the row
        /// as it was read.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
