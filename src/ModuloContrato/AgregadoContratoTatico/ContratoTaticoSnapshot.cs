/*
 * Pairs a tactical contract's domain state with the EntityVersion read from its row, so a loaded
 * contract can take part in optimistic locking; the constructor hands every domain field to the
 * base unchanged.
 */
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using System;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoTatico
{
	internal sealed class ContratoTaticoSnapshot : Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoTatico.ContratoTatico, OptimisticallyLocked
	{
		public ContratoTaticoSnapshot
		(
			IdentidadeContratoTatico identidade,
			NomeEntidade nome,
			DateTime? dataInicio,
			DateTime? dataFim,
			bool estaAberta,
			EntityVersion version
		) : base(identidade, nome, dataInicio, dataFim, estaAberta)
		{
			Version = version;
		}

		/// <summary>
		/// Set once in the constructor and never changed here.
		/// </summary>
		public EntityVersion Version { get; }
	}
}
