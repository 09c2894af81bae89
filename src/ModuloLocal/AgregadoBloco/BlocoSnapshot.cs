/*
 * Extends a block with the EntityVersion read from its row, so a loaded block can act as
 * OptimisticallyLocked. The version is set once in the constructor and exposed read-only through
 * Version.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoBloco;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Area;


namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoBloco;



internal sealed class BlocoSnapshot : Bloco, OptimisticallyLocked
{
	public BlocoSnapshot(
		IdentidadeBloco identidade,
		IdentidadeFazenda identidadeFazenda,
		NomeEntidade nome,
		Hectare? area,
		Geometria? contorno,
		EntityVersion version)
		: base(
			identidade,
			identidadeFazenda,
			nome,
			area,
			contorno
			)
	{
		Version = version;
	}

	public EntityVersion Version { get; }
}
