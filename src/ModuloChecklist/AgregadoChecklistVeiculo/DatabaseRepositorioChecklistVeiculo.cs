/*
 * Database repository for vehicle checklists. Table creation, existence checks, insert, find,
 * update and delete come from the versioned base repository through the factories handed to it,
 * while this class adds new identity generation and a lookup by name. Entities are inserted as
 * ChecklistVeiculo but found, updated and deleted as ChecklistVeiculoSnapshot, matching the
 * adapter that reads the version column. One instance serves both the write and the read
 * repository interfaces.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoChecklistVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoChecklistVeiculo;

sealed class DatabaseRepositorioChecklistVeiculo : BancoDadosRepositorioVersionadoComIdentidade<ChecklistVeiculo, ChecklistVeiculoSnapshot, IdentidadeChecklistVeiculo>, RepositorioChecklistVeiculo, RepositorioLeituraChecklistVeiculo
{
	/// <summary>
	/// Built once in the constructor; it takes the raw name string and returns whether a row with
	/// that name exists.
	/// </summary>
	private readonly RepositoryQuery<string, bool> nameExistsQuery;

	public DatabaseRepositorioChecklistVeiculo(Int32IdentityGenerator<Domain.Infrastructure.IdentityGeneration.ByTypeIdentityScope<ChecklistVeiculo>> identityGenerator,
                    CreateTableFactory<ChecklistVeiculo> createTableFactory,
                    ExistsFactory<ChecklistVeiculo, IdentidadeChecklistVeiculo> existsFactory,
					NameExistsFactory<ChecklistVeiculo> nameExistsFactory,
					InsertOneEntityFactory<ChecklistVeiculo> insertOneFactory,
					FindOneEntityFactory<ChecklistVeiculoSnapshot, IdentidadeChecklistVeiculo> findOneFactory,
					UpdateOneEntityFactory<ChecklistVeiculoSnapshot> updateOneFactory,
					DeleteOneEntityFactory<ChecklistVeiculoSnapshot, IdentidadeChecklistVeiculo> deleteOneFactory,
					ConnectionManager connectionManager)
		: base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
	{
		this.nameExistsQuery = nameExistsFactory.Create();
	}

    public async Task<IdentidadeChecklistVeiculo> CriarNovaIdentidade(CancellationToken cancellationToken = default)
	{
		// Draws the next Int32 from the generator scoped to the ChecklistVeiculo type and wraps it
		// in the checklist identity type.
		var novoIdentity = await IdentityGenerator.NextId(cancellationToken).NoSync();
		return new IdentidadeChecklistVeiculo(novoIdentity);
	}

	public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
	{
		// Passes the unwrapped name string, so the query sees plain text; the task is returned as
		// is, without an await in this method.
		return nameExistsQuery.Execute(nome.Valor, cancellationToken);
	}

}
