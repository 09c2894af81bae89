/*
 * Stores recipe aggregates in a database: the recipe row goes through the commands and queries of
 * the versioned identity base class, and its items go through DatabaseRepositorioItemReceita.
 * Adicionar, Salvar and Remover each open a ScopedUnitOfWork over the caller's WorkContext, begin
 * it, run the recipe command and then the item call on the same scope context, and commit only
 * after both finish. Restaurar reads the recipe first and loads its items only when the recipe
 * exists. Initialize runs the base initialization before the item repository's.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoReceita
{
    using System.Threading;
    using System.Threading.Tasks;
    using Solribex;
    using Solribex.Capacidade.Dominio.Campo.Modelo;
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoReceita;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
    using Solribex.Domain.Infrastructure.Database;
    using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
    using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Domain.Infrastructure.IdentityGeneration;
    using Solribex.Domain.Model;
    using Solribex.Dominio.Infraestrutura.BancoDados;
    using Solribex.Dominio.Modelo;
    using Solribex.Infrastructure.Database.DataAccess;
    using Solribex.Infrastructure.Database.RepositoryServicing;
    using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Infrastructure.IdentityGeneration;
    using Solribex.Validation;

    /// <summary>
    /// Serves both the writable and the read-only recipe interfaces, so one instance answers
    /// queries and also performs writes.
    /// </summary>
    internal sealed class DatabaseRepositorioReceita : BancoDadosRepositorioVersionadoComIdentidade<Receita, ReceitaSnapshot, IdentidadeReceita>, RepositorioReceita, RepositorioLeituraReceita
    {
        private readonly DatabaseRepositorioItemReceita repositorioItemReceita;
        /// <summary>
        /// Built once in the constructor and reused by every NomeExiste call; it takes the raw
        /// string name and yields whether a stored recipe already has it.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioReceita
        (
            Int32IdentityGenerator<ByTypeIdentityScope<Receita>> identityGenerator,
            CreateTableFactory<Receita> createTableFactory,
            ExistsFactory<Receita, IdentidadeReceita> existsFactory,
            NameExistsFactory<Receita> nameExistsFactory,
            InsertOneEntityFactory<Receita> insertOneFactory,
            FindOneEntityFactory<ReceitaSnapshot, IdentidadeReceita> findOneFactory,
            UpdateOneEntityFactory<ReceitaSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ReceitaSnapshot, IdentidadeReceita> deleteOneFactory,
            DatabaseRepositorioItemReceita repositorioItemReceita,
            ConnectionManager connectionManager
        )
            : base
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
            this.repositorioItemReceita = repositorioItemReceita;
            this.nameExistsQuery = nameExistsFactory.Create();
        }

        public override async Task Adicionar(Receita receita, WorkContext context = null)
        {
            Requires.NotNull(receita, nameof(receita));
            // Commit is reached only after both the recipe insert and the item insert return; an
            // exception from either skips it, and the using block then disposes the scope.
            using (var scope = new ScopedUnitOfWork(context, this.ConnectionManager))
            {
                await scope
                    .Begin()
                    .NoSync();

                await this
                    .InsertCommand
                    .Execute(receita, scope.Context)
                    .NoSync();

                // Item rows are keyed by the recipe identity's Valor, so the recipe must already
                // carry its identity, for example one obtained from CriarNovaIdentidade.
                await this
                    .repositorioItemReceita
                    .Adicionar(receita.Identidade.Valor, receita.Items, scope.Context)
                    .NoSync();

                scope.Commit();
            }
        }

        /// <summary>
        /// Awaits the next Int32 from a generator scoped to the Receita type and wraps it in
        /// IdentidadeReceita. If the generator returns 7, the result is IdentidadeReceita(7).
        /// </summary>
        public async Task<IdentidadeReceita> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            var valor = await this
                .IdentityGenerator
                .NextId(cancellationToken)
                .NoSync();

            return new IdentidadeReceita(valor);
        }

        public override async Task Initialize(CancellationToken cancellationToken = default)
        {
            await base
                .Initialize(cancellationToken)
                .NoSync();

            await this
                .repositorioItemReceita
                .Inicializar(cancellationToken)
                .NoSync();
        }

        /// <summary>
        /// Compares only the text in nome.Valor; no identity is involved, so this check cannot
        /// exclude a recipe from matching its own name.
        /// </summary>
        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            return this
                .nameExistsQuery
                .Execute(nome.Valor, cancellationToken);
        }

        public override async Task Remover(Receita receita, WorkContext context = null)
        {
            Requires.NotNull(receita, nameof(receita));
            // Only a ReceitaSnapshot, which FindOneQuery produces, carries ItensOriginais. Any
            // other Receita fails Verify.Operation before a scope is opened, so nothing is
            // written.
            var receitaSnapshot = receita as ReceitaSnapshot;
            Verify.Operation(receitaSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, this.ConnectionManager))
            {
                await scope
                    .Begin()
                    .NoSync();

                // The recipe row is deleted before its item rows, and both deletes run in the same
                // scope, so both take effect together at Commit.
                await this
                    .DeleteCommand
                    .Execute(receitaSnapshot, scope.Context)
                    .NoSync();

                // Passes the items as last loaded so each stored item row is removed along with
                // the recipe row, even when the current items were changed since.
                await this
                    .repositorioItemReceita
                    .Remover(receitaSnapshot.Identidade.Valor, receitaSnapshot.ItensOriginais, scope.Context)
                    .NoSync();

                scope.Commit();
            }
        }

        public override async Task<Receita> Restaurar(IdentidadeReceita identidadeReceita, CancellationToken cancellationToken = default)
        {
            var receita = await this
                .FindOneQuery
                .Execute(identidadeReceita, cancellationToken)
                .NoSync();

            // When no recipe is found, the item repository is not queried and the caller receives
            // null.
            if (receita == null)
            {
                return null;
            }

            var itens = await this
                .repositorioItemReceita
                .Restaurar(identidadeReceita.Valor, cancellationToken)
                .NoSync();

            // Attaches the items loaded for this identity to the snapshot, so later Salvar and
            // Remover calls have the loaded item set to compare against.
            receita.RestaurarItems(itens);

            return receita;
        }

        public override async Task Salvar(Receita receita, WorkContext context = null)
        {
            Requires.NotNull(receita, nameof(receita));
            var receitaSnapshot = receita as ReceitaSnapshot;
            // This uses the same snapshot rule as Remover, with the SalvarEntidadeNaoAdicionada
            // message.
            Verify.Operation(receitaSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, this.ConnectionManager))
            {
                await scope
                    .Begin()
                    .NoSync();

                await this
                    .UpdateCommand
                    .Execute(receitaSnapshot, scope.Context)
                    .NoSync();

                // Passes both the item set as loaded and the current item set. The item repository
                // can then work out which item rows to change, not only the current ones.
                await this
                    .repositorioItemReceita
                    .Salvar(receitaSnapshot.Identidade.Valor, receitaSnapshot.ItensOriginais, receitaSnapshot.Items, scope.Context)
                    .NoSync();

                scope.Commit();
            }
        }

        /// <summary>
        /// Explicit implementation of the read interface's Existe. It forwards to the inherited
        /// existence check, so callers holding only the read interface can reach it.
        /// </summary>
        Task<bool> RepositorioLeituraReceita.Existe(IdentidadeReceita identidade, CancellationToken cancellationToken)
        {
            return base
                .Existe(identidade, cancellationToken);
        }
    }
}
