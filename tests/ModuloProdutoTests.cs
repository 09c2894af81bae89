/*
 * Runs each product-module repository against a fresh SQLite database from TestDatabase and drives
 * it through the shared CicloDeVida check. Each test then compares the restored aggregate field by
 * field. The first four tests also add a second entity with another name, so NomeExiste can be
 * checked both for a stored row and for the removed one. The Receita tests also cover replacing a
 * recipe's item set and the errors from saving or removing a recipe that was never added. Item and
 * Ordenados build and sort recipe items for those comparisons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoReceita;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoCategoriaProduto;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoReceita;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoTipoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Dominio.Modelo;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloProdutoTests
    {
        [Fact]
        public async Task CategoriaProduto()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioCategoriaProduto>();
            var leitura = database.Get<RepositorioLeituraCategoriaProduto>();
            // The repository is split into a write side and a read side; the record bundles their
            // method groups so CicloDeVida can call add, restore, save, remove and exists in its
            // fixed order.
            var repositorio = new Repositorio<CategoriaProduto, IdentidadeCategoriaProduto>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            var categoria = new CategoriaProduto(identidade, new NomeEntidade("Defensivos"));
            // Added outside the lifecycle and never removed, so after CicloDeVida this name still
            // exists while the lifecycle entity's name does not.
            await escrita.Adicionar(new CategoriaProduto(await escrita.CriarNovaIdentidade(), new NomeEntidade("Fertilizantes")));

            // CicloDeVida returns the first snapshot restored after adding, not the one read after
            // saving, so these asserts show that adding and restoring keep the compared fields.
            var restaurada = await repositorio.CicloDeVida(categoria, identidade);

            Assert.Equal(identidade, restaurada.Identidade);
            Assert.Equal(categoria.Nome, restaurada.Nome);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Fertilizantes")));
            Assert.False(await leitura.NomeExiste(categoria.Nome));
        }

        [Fact]
        public async Task TipoProduto()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioTipoProduto>();
            var leitura = database.Get<RepositorioLeituraTipoProduto>();
            var repositorio = new Repositorio<TipoProduto, IdentidadeTipoProduto>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // Category id 4 is only a value here; no category row is created for it, yet the test
            // expects add and restore to carry it unchanged.
            var tipo = new TipoProduto(identidade, new IdentidadeCategoriaProduto(4), new NomeEntidade("Herbicida"));
            await escrita.Adicionar(new TipoProduto(await escrita.CriarNovaIdentidade(), new IdentidadeCategoriaProduto(4), new NomeEntidade("Fungicida")));

            var restaurado = await repositorio.CicloDeVida(tipo, identidade);

            Assert.Equal(identidade, restaurado.Identidade);
            Assert.Equal(tipo.CategoriaProduto, restaurado.CategoriaProduto);
            Assert.Equal(tipo.Nome, restaurado.Nome);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Fungicida")));
            Assert.False(await leitura.NomeExiste(tipo.Nome));
        }

        [Fact]
        public async Task Produto()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioProduto>();
            var leitura = database.Get<RepositorioLeituraProduto>();
            var repositorio = new Repositorio<Produto, IdentidadeProduto>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // As with the category above, type id 7 has no stored row; the unit "L" and the second
            // product's "kg" must both come back as given.
            var produto = new Produto(identidade, new IdentidadeTipoProduto(7), new NomeEntidade("Glifosato"), new UnidadeProduto("L"));
            await escrita.Adicionar(new Produto(await escrita.CriarNovaIdentidade(), new IdentidadeTipoProduto(7), new NomeEntidade("Ureia"), new UnidadeProduto("kg")));

            var restaurado = await repositorio.CicloDeVida(produto, identidade);

            Assert.Equal(identidade, restaurado.Identidade);
            Assert.Equal(produto.TipoProduto, restaurado.TipoProduto);
            Assert.Equal(produto.Nome, restaurado.Nome);
            Assert.Equal(produto.Unidade, restaurado.Unidade);
            Assert.True(await leitura.NomeExiste(new NomeEntidade("Ureia")));
            Assert.False(await leitura.NomeExiste(produto.Nome));
        }

        [Fact]
        public async Task Receita()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioReceita>();
            var leitura = database.Get<RepositorioLeituraReceita>();
            var repositorio = new Repositorio<Receita, IdentidadeReceita>(escrita.Adicionar, leitura.Restaurar, escrita.Salvar, escrita.Remover, leitura.Existe);
            var identidade = await escrita.CriarNovaIdentidade();
            // Three items with distinct product ids 1, 2 and 3; the fractional 20.5 checks that a
            // non-integer percentage comes back unchanged.
            var receita = new Receita(identidade, new NomeEntidade("Calda"), new[] { Item(1, 10f), Item(2, 20.5f), Item(3, 30f) });

            var restaurada = await repositorio.CicloDeVida(receita, identidade);

            Assert.Equal(receita.Nome, restaurada.Nome);
            // Both sides are sorted by product id, since the restored items need not come back in
            // the order they were given.
            Assert.Equal(Ordenados(receita.Items), Ordenados(restaurada.Items));
            // Reads the item rows directly by the raw identity value: after CicloDeVida removed
            // the recipe, none of its items may remain.
            Assert.Empty(await database.Get<DatabaseRepositorioItemReceita>().Restaurar(identidade.Valor));

            // The same object, with the same identity, is added again after removal, and the test
            // expects this to succeed.
            await escrita.Adicionar(receita);
            var alterada = await leitura.Restaurar(identidade);
            // Against the stored set {1:10, 2:20.5, 3:30}, product 1 is unchanged, product 2
            // changes to 40, product 3 is dropped and product 4 is new, so one save must reflect a
            // kept, a changed, a dropped and a new item at once.
            var novos = new[] { Item(1, 10f), Item(2, 40f), Item(4, 5f) };
            alterada.AlterarItems(novos);
            await escrita.Salvar(alterada);
            Assert.Equal(Ordenados(novos), Ordenados((await leitura.Restaurar(identidade)).Items));
            Assert.True(await leitura.NomeExiste(receita.Nome));
            Assert.False(await leitura.NomeExiste(new NomeEntidade("Outra")));
        }

        [Fact]
        public async Task ReceitaNuncaAdicionadaNaoPodeSerSalvaNemRemovida()
        {
            using var database = await TestDatabase.Create();
            var escrita = database.Get<RepositorioReceita>();
            // Built with a fresh identity but never passed to Adicionar.
            var receita = new Receita(await escrita.CriarNovaIdentidade(), new NomeEntidade("Nova"), new[] { Item(1, 50f) });

            // Saving or removing an entity that was never added fails with
            // InvalidOperationException and these exact messages, not with the
            // DBConcurrencyException that CicloDeVida expects for a stale snapshot.
            Assert.Equal(Strings.SalvarEntidadeNaoAdicionada, (await Assert.ThrowsAsync<InvalidOperationException>(() => escrita.Salvar(receita))).Message);
            Assert.Equal(Strings.RemoverEntidadeNaoAdicionada, (await Assert.ThrowsAsync<InvalidOperationException>(() => escrita.Remover(receita))).Message);
        }

        private static ItemReceita Item(int produto, float concentracao) => new ItemReceita(new IdentidadeProduto(produto), new Porcentagem(concentracao));

        /// <summary>
        /// Sorting by product id gives both sides of a comparison the same order; the items are
        /// then compared with their own equality.
        /// </summary>
        private static IEnumerable<ItemReceita> Ordenados(IEnumerable<ItemReceita> itens) => itens.OrderBy(item => item.Produto.Valor).ToArray();
    }
}
