/*
 * Stores and reads ReceitaMissao aggregates through a generic versioned repository base that knows
 * entities by identity, closed over the aggregate, its snapshot type and its identity type. The
 * class adds no storage logic of its own. Its constructor hands each factory, the identity
 * generator and the connection manager to that base. Its read-side existence check forwards to the
 * inherited one.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoReceitaMissao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.AgregadoReceitaMissao
{
	internal sealed class DatabaseRepositorioReceitaMissao
		:
		BancoDadosRepositorioVersionadoComIdentidade
		<
			ReceitaMissao,
			ReceitaMissaoSnapshot,
			IdentidadeReceitaMissao
		>,
		RepositorioReceitaMissao,
		RepositorioLeituraReceitaMissao
	{
		/// <summary>
		/// Arguments go to the base in the order it takes them. The identity generator is
		/// Int32-based, and its scope type is parameterised by ReceitaMissao.
		/// </summary>
		public DatabaseRepositorioReceitaMissao
		(
			Int32IdentityGenerator<ByTypeIdentityScope<ReceitaMissao>> identityGenerator,

			CreateTableFactory<ReceitaMissao> createTableFactory,
			ExistsFactory<ReceitaMissao, IdentidadeReceitaMissao> existsFactory,

			InsertOneEntityFactory<ReceitaMissao> insertOneFactory,

			FindOneEntityFactory<ReceitaMissaoSnapshot, IdentidadeReceitaMissao> findOneFactory,
			UpdateOneEntityFactory<ReceitaMissaoSnapshot> updateOneFactory,
			DeleteOneEntityFactory<ReceitaMissaoSnapshot, IdentidadeReceitaMissao> deleteOneFactory,

			ConnectionManager connectionManager
		)
			:
			base
			(
				identityGenerator,

				createTableFactory,
				existsFactory,

				insertOneFactory,

				findOneFactory,
				updateOneFactory,
				deleteOneFactory,

				connectionManager
			)
		{
		}

		/// <summary>
		/// Explicit implementation, so callers that hold only the read interface reach the same
		/// inherited Existe call as everyone else.
		/// </summary>
		Task<bool> RepositorioLeituraReceitaMissao.Existe(IdentidadeReceitaMissao identidade, CancellationToken cancellationToken) =>
			Existe(identidade, cancellationToken);
	}
}
