/*
 * Adds to the vehicle checklist entity the EntityVersion read with its row, exposed read-only
 * through Version and set once in the constructor; identity and name pass to the base constructor
 * unchanged.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Model;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoChecklistVeiculo;

sealed class ChecklistVeiculoSnapshot : ChecklistVeiculo, OptimisticallyLocked
{
	public ChecklistVeiculoSnapshot(IdentidadeChecklistVeiculo identidade,
									NomeEntidade nome,
									EntityVersion version)
		: base(identidade, nome)
	{
		Version = version;
	}

	public EntityVersion Version { get; }
}
