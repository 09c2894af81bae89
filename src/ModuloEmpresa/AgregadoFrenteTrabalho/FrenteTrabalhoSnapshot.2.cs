using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoFrenteTrabalho;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoFrenteTrabalho
{
    /// <summary>
    /// Snapshot of a work front as loaded from the database, carrying the row version so a later
    /// update can detect that another writer changed the row since it was read.
    /// </summary>
    internal sealed class FrenteTrabalhoSnapshot : FrenteTrabalho, OptimisticallyLocked
    {
        public FrenteTrabalhoSnapshot(IdentidadeFrenteTrabalho identidade, NomeEntidade nome, PermissaoPlanejamento permissaoPlanejamento, PermissaoVisualizacaoPlanejamento permissaoVisualizacaoPlanejamento, EntityVersion version) : base(identidade, nome, permissaoPlanejamento, permissaoVisualizacaoPlanejamento) => Version = version;

        /// <summary>
        /// Version read with the row; it stays fixed for the life of this snapshot.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
