/*
 * Extends a driver with the EntityVersion it had when it was loaded, as OptimisticallyLocked
 * requires. The identity and creation date are passed unchanged to the Motorista constructor.
 */
using System;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMotorista;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoMotorista;

internal sealed class MotoristaSnapshot: Motorista, OptimisticallyLocked
{
    public MotoristaSnapshot(IdentidadeMotorista identidade, DateTime dataCriacao, EntityVersion version)
        :base(identidade, dataCriacao)
    {
        Version = version;
    }

    /// <summary>
    /// Set only in the constructor, so the version stays as it was when loaded.
    /// </summary>
    public EntityVersion Version { get; }
}
