/*
 * Wraps a TipoEventoSensor together with the EntityVersion it was loaded with, making it
 * OptimisticallyLocked. The repository's find, update and delete operations are typed on this
 * class, and the version cannot change after construction.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoSensor;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoSensor;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

internal sealed class TipoEventoSensorSnapshot : TipoEventoSensor, OptimisticallyLocked
{
    public TipoEventoSensorSnapshot(IdentidadeTipoEventoSensor identidade, NomeEntidade nome, EntityVersion version)
        : base(identidade, nome)
    {
        Version = version;
    }

    public EntityVersion Version { get; }
}
