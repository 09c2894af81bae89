/*
 * Database repository for blocks, built on a versioned base class that receives the identity
 * generator, the table, exists, insert, find, update and delete factories, and the connection
 * manager. On top of that it adds identity creation from the generator, a lookup by name, and an
 * existence check for the read interface that reuses the base one.
 */
using System.Threading;
using System.Threading.Tasks;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoBloco;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;


namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoBloco;



internal sealed class DatabaseRepositorioBloco :
	BancoDadosRepositorioVersionadoComIdentidade<Bloco, BlocoSnapshot, IdentidadeBloco>,
	RepositorioBloco,
	RepositorioLeituraBloco
{
	private readonly RepositoryQuery<string, bool> nameExistsQuery;

	public DatabaseRepositorioBloco(
		Int32IdentityGenerator<ByTypeIdentityScope<Bloco>> identityGenerator,
		CreateTableFactory<Bloco> createTableFactory,
		ExistsFactory<Bloco, IdentidadeBloco> existsFactory,
		NameExistsFactory<Bloco> nameExistsFactory,
		InsertOneEntityFactory<Bloco> insertOneFactory,
		FindOneEntityFactory<BlocoSnapshot, IdentidadeBloco> findOneFactory,
		UpdateOneEntityFactory<BlocoSnapshot> updateOneFactory,
		DeleteOneEntityFactory<BlocoSnapshot, IdentidadeBloco> deleteOneFactory,
		ConnectionManager connectionManager) :
		base(
			identityGenerator,
			createTableFactory,
			existsFactory,
			insertOneFactory,
			findOneFactory,
			updateOneFactory,
			deleteOneFactory,
			connectionManager)
	{
		// The name query is built once here and reused by every NomeExiste call.
		nameExistsQuery = nameExistsFactory.Create();
	}

	public async Task<IdentidadeBloco> CriarNovaIdentidade(CancellationToken cancellationToken = default)
	{
		// Each call draws the next integer from the generator scoped by the Bloco type and wraps
		// it as an IdentidadeBloco.
		int value = await IdentityGenerator.NextId(cancellationToken).NoSync();
		return new IdentidadeBloco(value);
	}

	public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
	{
		// Only the name's string value is passed to the query, which answers true or false for
		// that text.
		return nameExistsQuery.Execute(nome.Valor, cancellationToken);
	}

	Task<bool> RepositorioLeituraBloco.Existe(IdentidadeBloco identidade, CancellationToken cancellationToken)
		=> base.Existe(identidade, cancellationToken);
}
