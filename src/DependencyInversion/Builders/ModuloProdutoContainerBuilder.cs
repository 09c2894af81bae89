/*
 * Builds the fixed registration list for the Produto module's four aggregates (CategoriaProduto,
 * Produto, Receita and TipoProduto) and hands it to the ImmutableContainerBuilder base through the
 * constructor. For each aggregate, the list registers a mapping provider for the model and another
 * for its snapshot, both over the same table mapping, then the aggregate's database adapter and
 * repository. The list comes from an iterator, so no registration is created until the base class
 * enumerates the sequence.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoCategoriaProduto;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoReceita;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoTipoProduto;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoCategoriaProduto;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoReceita;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoTipoProduto;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    internal sealed class ModuloProdutoContainerBuilder : ImmutableContainerBuilder
    {
        /// <summary>
        /// GetRegistrations runs once for each constructed builder. The base class receives the
        /// unenumerated sequence together with ignoreDuplicates set to true.
        /// </summary>
        public ModuloProdutoContainerBuilder()
            : base(GetRegistrations(), ignoreDuplicates: true)
        {
        }

        /// <summary>
        /// This is an iterator method, so its body runs only while the sequence is enumerated. Each
        /// enumeration produces the same twenty registrations again, in the order listed.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            // The model and its snapshot both map through CategoriaProdutoTableMapping. The
            // Produto and TipoProduto groups below follow the same pattern.
            yield return CreateSingleton<ModelTableMappingProvider<CategoriaProduto, CategoriaProdutoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<CategoriaProdutoSnapshot, CategoriaProdutoTableMapping>>();
            yield return CreateSingleton<CategoriaProdutoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioCategoriaProduto>();
            yield return CreateSingleton<ModelTableMappingProvider<Produto, ProdutoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ProdutoSnapshot, ProdutoTableMapping>>();
            yield return CreateSingleton<ProdutoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioProduto>();
            yield return CreateSingleton<ModelTableMappingProvider<Receita, ReceitaTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ReceitaSnapshot, ReceitaTableMapping>>();
            // Receita is the only aggregate in this list with a second mapped type. ItemReceita
            // and AssociacaoItemReceita share ItemReceitaTableMapping, and that type has its own
            // adapter and repository next to the Receita ones.
            yield return CreateSingleton<ModelTableMappingProvider<ItemReceita, ItemReceitaTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<AssociacaoItemReceita, ItemReceitaTableMapping>>();
            yield return CreateSingleton<ReceitaDatabaseAdapter>();
            yield return CreateSingleton<ItemReceitaDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioReceita>();
            yield return CreateSingleton<DatabaseRepositorioItemReceita>();
            yield return CreateSingleton<ModelTableMappingProvider<TipoProduto, TipoProdutoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<TipoProdutoSnapshot, TipoProdutoTableMapping>>();
            yield return CreateSingleton<TipoProdutoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioTipoProduto>();
        }
    }
}
