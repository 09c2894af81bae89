/*
 * Pairs a farm with the EntityVersion its row was read with, letting it act as
 * OptimisticallyLocked. The constructor hands the farm fields to Fazenda and keeps the version as
 * a read-only Version.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoFazenda;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Area;


namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoFazenda;



internal sealed class FazendaSnapshot : Fazenda, OptimisticallyLocked
{
	public FazendaSnapshot(
		IdentidadeFazenda identidade,
		NomeEntidade nome,
		IdentidadeEmpresa empresa,
		Hectare? area,
		Geometria? contorno,
		EntityVersion version)
		: base(
			identidade,
			nome,
			empresa,
			area,
			contorno
			)
	{
		Version = version;
	}

	public EntityVersion Version { get; }
}
