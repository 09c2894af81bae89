/*
 * Persists ReceitaContratoOperacional aggregates by handing every operation to the versioned,
 * identity-aware base repository. The constructor only forwards the identity generator, the
 * create-table, exists, insert, find, update and delete factories, and the connection manager to
 * that base. The class keeps no state of its own. Insert and table creation are typed on the
 * entity itself, while find, update and delete work on ReceitaContratoOperacionalSnapshot.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoReceitaContratoOperacional;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using System.Threading.Tasks;
using System.Threading;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato;
using Solribex.Domain.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoReceitaContratoOperacional
{
	/// <summary>
	/// One instance serves both the write contract RepositorioReceitaContratoOperacional and the
	/// read-only contract RepositorioLeituraReceitaContratoOperacional.
	/// </summary>
	internal sealed class DatabaseRepositorioReceitaContratoOperacional : BancoDadosRepositorioVersionadoComIdentidade<ReceitaContratoOperacional, ReceitaContratoOperacionalSnapshot, IdentidadeReceitaContratoOperacional>, RepositorioReceitaContratoOperacional, RepositorioLeituraReceitaContratoOperacional
	{
		/// <summary>
		/// The identity generator produces Int32 values, and its scope is keyed on the
		/// ReceitaContratoOperacional type.
		/// </summary>
		public DatabaseRepositorioReceitaContratoOperacional(
				Int32IdentityGenerator<ByTypeIdentityScope<ReceitaContratoOperacional>> identityGenerator,
				CreateTableFactory<ReceitaContratoOperacional> createTableFactory,
				ExistsFactory<ReceitaContratoOperacional, IdentidadeReceitaContratoOperacional> existsFactory,
				InsertOneEntityFactory<ReceitaContratoOperacional> insertOneFactory,
				FindOneEntityFactory<ReceitaContratoOperacionalSnapshot, IdentidadeReceitaContratoOperacional> findOneFactory,
				UpdateOneEntityFactory<ReceitaContratoOperacionalSnapshot> updateOneFactory,
				DeleteOneEntityFactory<ReceitaContratoOperacionalSnapshot, IdentidadeReceitaContratoOperacional> deleteOneFactory,
				ConnectionManager connectionManager) :
			base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager) {}


		/// <summary>
		/// This is an explicit implementation, so it is reachable only through the read interface.
		/// It forwards to the inherited Existe, so read-only callers get the same existence check
		/// as the repository.
		/// </summary>
		Task<bool> RepositorioLeituraReceitaContratoOperacional.Existe(IdentidadeReceitaContratoOperacional identidade, CancellationToken cancellationToken)
			=> base.Existe(identidade, cancellationToken);
	}
}
