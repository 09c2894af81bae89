/*
 * Extends a shift entity with the EntityVersion read from its row, which lets the repository treat
 * it as optimistically locked. Version is set only in the constructor and is never written out by
 * the adapter's parameters.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoTurno;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.TimeDate;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoTurno
{
    internal sealed class TurnoSnapshot
        : Turno, OptimisticallyLocked
    {
        public TurnoSnapshot(
            IdentidadeTurno identidade,
            NomeEntidade nome,
            IdentidadeEmpresa empresa,
            TimeOfDay inicio, TimeOfDay fim,
            EntityVersion version)
            : base(
                identidade, nome, empresa,
                inicio, fim)
        {
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
