/*
 * Database repository for implement checklist items, built the same way as the vehicle checklist
 * repository but over ItemChecklistImplemento. The base repository receives every factory except
 * the name-exists one and covers table creation, existence checks, insert, find, update and
 * delete. Inserts take the plain entity, while find, update and delete work on
 * ItemChecklistImplementoSnapshot, which carries the row version. This class adds identity
 * creation and a name check, and it implements both the write and read repository interfaces.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloChecklist.AgregadoItemChecklistImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloChecklist.AgregadoItemChecklistImplemento;

sealed class DatabaseRepositorioItemChecklistImplemento : BancoDadosRepositorioVersionadoComIdentidade<ItemChecklistImplemento, ItemChecklistImplementoSnapshot, IdentidadeItemChecklistImplemento>, RepositorioItemChecklistImplemento, RepositorioLeituraItemChecklistImplemento
{
	/// <summary>
	/// Created once from its factory and reused for every NomeExiste call; the input is the name as
	/// a string and the result is whether it already exists.
	/// </summary>
	private readonly RepositoryQuery<string, bool> nameExistsQuery;

	public DatabaseRepositorioItemChecklistImplemento(Int32IdentityGenerator<Domain.Infrastructure.IdentityGeneration.ByTypeIdentityScope<ItemChecklistImplemento>> identityGenerator,
                    CreateTableFactory<ItemChecklistImplemento> createTableFactory,
                    ExistsFactory<ItemChecklistImplemento, IdentidadeItemChecklistImplemento> existsFactory,
					NameExistsFactory<ItemChecklistImplemento> nameExistsFactory,
					InsertOneEntityFactory<ItemChecklistImplemento> insertOneFactory,
					FindOneEntityFactory<ItemChecklistImplementoSnapshot, IdentidadeItemChecklistImplemento> findOneFactory,
					UpdateOneEntityFactory<ItemChecklistImplementoSnapshot> updateOneFactory,
					DeleteOneEntityFactory<ItemChecklistImplementoSnapshot, IdentidadeItemChecklistImplemento> deleteOneFactory,
					ConnectionManager connectionManager)
		: base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager)
	{
		// The query is built here instead of in the base, because the base constructor takes no
		// name-exists factory.
		this.nameExistsQuery = nameExistsFactory.Create();
	}

    public async Task<IdentidadeItemChecklistImplemento> CriarNovaIdentidade(CancellationToken cancellationToken = default)
	{
		// The generator is scoped by type to ItemChecklistImplemento, so these numbers come from a
		// sequence apart from the vehicle checklist one; the raw Int32 is wrapped before
		// returning.
		var novoIdentity = await IdentityGenerator.NextId(cancellationToken).NoSync();
		return new IdentidadeItemChecklistImplemento(novoIdentity);
	}

	public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
	{
		// Only nome.Valor reaches the query; the task is handed back directly for the caller to
		// await.
		return nameExistsQuery.Execute(nome.Valor, cancellationToken);
	}
	
}
