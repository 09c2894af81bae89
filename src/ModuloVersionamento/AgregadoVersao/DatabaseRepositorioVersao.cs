/*
 * Stores and reads the version in the database. Reads go to RestaurarVersaoQuery, while writes go
 * to an insert command and table setup goes to a create-table command; the constructor builds both
 * commands once from injected factories. Adicionar and Salvar both insert, so every save appends a
 * row, and Restaurar later picks the row with the latest last update. CriarEstrutura is an
 * explicit interface member, callable only through RepositorioInicializavel.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVersionamento.AgregadoVersao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Aplicacao.Versionamento;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVersionamento.AgregadoVersao
{
	internal sealed class DatabaseRepositorioVersao
		: RepositorioVersao, RepositorioLeituraVersao, RepositorioInicializavel
	{
		private readonly RestaurarVersaoQuery restaurarVersaoQuery;
		private readonly RepositoryCommand<Void> createTableCommand;
		private readonly RepositoryCommand<Versao> insertCommand;

        public DatabaseRepositorioVersao(
			CreateTableFactory<Versao> createTableFactory, 
			RestaurarVersaoQuery restaurarVersaoQuery,
			InsertOneFactory<Versao> insertOneFactory)
		{
			this.restaurarVersaoQuery = restaurarVersaoQuery;
			this.createTableCommand = createTableFactory.Create();
			this.insertCommand = insertOneFactory.Create();
		}

		public Task<Versao> Restaurar(CancellationToken cancellationToken = default)
		{
			// Yields null when the version table does not exist yet or holds no value.
			return restaurarVersaoQuery.Execute(cancellationToken);
		}

		public Task Adicionar(Versao versao, WorkContext context = null)
		{
			return insertCommand.Execute(versao, context);
		}

		/// <summary>
		/// Also an insert, not an update, so each save leaves the previous rows in place.
		/// </summary>
		public Task Salvar(Versao versao, WorkContext context = null)
		{
			return insertCommand.Execute(versao, context);
		}

		Task RepositorioInicializavel.CriarEstrutura(CancellationToken cancellationToken)
		{
			return createTableCommand.Execute(cancellationToken);
		}
	}
}
