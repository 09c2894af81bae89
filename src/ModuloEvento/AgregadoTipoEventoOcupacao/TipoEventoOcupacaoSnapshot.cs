/*
 * Pairs a TipoEventoOcupacao with the EntityVersion it was read with, which lets it be
 * OptimisticallyLocked. The repository types its find, update and delete operations on this class,
 * and the version is fixed once constructed.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoOcupacao;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoOcupacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

internal sealed class TipoEventoOcupacaoSnapshot : TipoEventoOcupacao, OptimisticallyLocked
{
    public TipoEventoOcupacaoSnapshot(IdentidadeTipoEventoOcupacao identidade, NomeEntidade nome, ClassificacaoTipoEventoOcupacao classificacao, EntityVersion version)
        : base(identidade, nome, classificacao)
    {
        Version = version;
    }

    public EntityVersion Version { get; }
}
