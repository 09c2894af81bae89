/*
 * Stores the items of a recipe as rows keyed by the recipe identity, through commands and a query
 * built once from injected factories. Callers create the table first, then add, remove or read
 * back items for a given recipe. Salvar compares an original item set with a current one and turns
 * the differences into deletes followed by inserts. Write operations take an optional WorkContext
 * and hand it unchanged to the commands.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Solribex;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoReceita;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.Sql;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoReceita
{
    internal sealed class DatabaseRepositorioItemReceita
    {
        private readonly RepositoryCommand<Void> createTableCommand;

        private readonly RepositoryCommand<AssociacaoItemReceita> insertCommand;

        private readonly RepositoryQuery<NonPagedFindAllWithCriteriaRequest, ItemReceita[]> findQuery;

        /// <summary>
        /// Deletes are keyed by IdentidadeItemReceita, which is built from the recipe identity and
        /// the item's product value rather than from the whole item.
        /// </summary>
        private readonly RepositoryCommand<IdentidadeItemReceita> deleteCommand;

        public DatabaseRepositorioItemReceita(
            CreateTableFactory<AssociacaoItemReceita> createTableFactory,
            InsertOneFactory<AssociacaoItemReceita> insertItemReceitaFactory,
            NonPagedFindAllWithDynamicCriteriaFactory<ItemReceita> findItemReceitaFactory,
            DeleteOneFactory<ItemReceita, IdentidadeItemReceita> deleteItemReceitaFactory)
        {
            // Each factory is called once here, and the commands and query it returns are reused
            // by every call on this repository instance.
            createTableCommand = createTableFactory.Create();
            insertCommand = insertItemReceitaFactory.Create();
            findQuery = findItemReceitaFactory.Create();
            deleteCommand = deleteItemReceitaFactory.Create();
        }

        public Task Adicionar(int identidadeReceita, IEnumerable<ItemReceita> itemsReceita, WorkContext context = null)
        {
            return insertCommand.ExecuteAll(ConstruirAssociacoes(identidadeReceita, itemsReceita), context);
        }

        public Task Inicializar(CancellationToken cancellationToken = default)
        {
            return createTableCommand.Execute(cancellationToken);
        }

        public Task Remover(int identidadeReceita, IEnumerable<ItemReceita> itemsReceita, WorkContext context = null)
        {
            return deleteCommand.ExecuteAll(ConstruirIdentidades(identidadeReceita, itemsReceita), context);
        }

        public async Task<ItemReceita[]> Restaurar(int identidadeReceita,
        CancellationToken cancellationToken = default)
        {
            // Matches on the idrecipe column alone, so every item stored under the recipe comes
            // back, in whatever order the query yields.
            var expression = MatchCriteriaFactory.ColumnEqualsTo("idrecipe", identidadeReceita);

            return await findQuery
                .Execute(new NonPagedFindAllWithCriteriaRequest(expression), cancellationToken)
                .NoSync();
        }

        public async Task Salvar(int identidadeReceita, IEnumerable<ItemReceita> itemsReceitaOriginais,
                                 IEnumerable<ItemReceita> itemsReceitaAtuais, WorkContext context = null)
        {
            // The originals act as the source, so items found only in the originals become
            // deletions and items found only in the current set become insertions.
            var difference = itemsReceitaOriginais.Difference(itemsReceitaAtuais);
            var itemsReceitaAdicionados = difference.ElementsNotInSource;
            var itemsReceitaRemovidos = difference.ElementsOnlyInSource;

            // Deletes are awaited before inserts start, so a row removed for a given recipe and
            // product is gone before any row for that pair is written.
            await deleteCommand.ExecuteAll(ConstruirIdentidades(identidadeReceita, itemsReceitaRemovidos), context)
                               .NoSync();

            await insertCommand.ExecuteAll(ConstruirAssociacoes(identidadeReceita, itemsReceitaAdicionados), context)
                               .NoSync();
        }

        private IEnumerable<IdentidadeItemReceita> ConstruirIdentidades(int identidadeReceita,
        IEnumerable<ItemReceita> itemsReceita)
        {
            // Only item.Produto.Valor joins the recipe identity in the key, so two items with the
            // same product in one recipe give the same identity.
            return itemsReceita.Select(item => new IdentidadeItemReceita(identidadeReceita, item.Produto.Valor));
        }

        private IEnumerable<AssociacaoItemReceita> ConstruirAssociacoes(int identidadeReceita,
        IEnumerable<ItemReceita> itemsReceita)
        {
            return itemsReceita.Select(item => new AssociacaoItemReceita(identidadeReceita, item));
        }
    }
}
