/*
 * Builds the field model's dependency container by handing a fixed sequence of sub-builders to the
 * ImmutableContainerBuilder base constructor: first the table mappings, then one builder per
 * module. Nothing is registered in this class itself.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders;
using Solribex.Infrastructure.DependencyInversion;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion
{
    public sealed class GicModeloCampoContainerBuilder
        : ImmutableContainerBuilder
    {
        public GicModeloCampoContainerBuilder()
            : base( GetBuilders() )
        {
        }

        /// <summary>
        /// This is an iterator method. Each builder is created only when the base enumerates the
        /// sequence, in the yield order below, and every new enumeration creates a new set of
        /// instances.
        /// </summary>
        private static IEnumerable<ContainerBuilder> GetBuilders()
        {
            // Table mappings come ahead of every module builder in the sequence.
            yield return new TableMappingsContainerBuilder();
            yield return new ModuloAtividadeContainerBuilder();
            
            yield return new ModuloChecklistContainerBuilder();
            
            yield return new ModuloContratoContainerBuilder();
            
            yield return new ModuloEmpresaContainerBuilder();
            
            yield return new ModuloEventoContainerBuilder();
            
            yield return new ModuloLocalContainerBuilder();
            
            yield return new ModuloMissaoContainerBuilder();
            
            yield return new ModuloPessoaContainerBuilder();
            
            yield return new ModuloPlanejamentoContainerBuilder();
            
            yield return new ModuloProdutoContainerBuilder();
            
            yield return new ModuloVeiculoContainerBuilder();
            
            yield return new ModuloConfiguracaoOperacaoContainerBuilder();
            
            yield return new ModuloVersionamentoContainerBuilder();
        }
    }
}
