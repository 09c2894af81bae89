/*
 * Registers the persistence services of the local module's three aggregates, Bloco, Fazenda and
 * Talhao, with the ImmutableContainerBuilder base. It follows the same per-aggregate order as the
 * event module builder: model mapping provider, snapshot mapping provider, database adapter, then
 * repository. That gives twelve CreateSingleton entries, each given null.
 */
using System.Collections.Generic;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoBloco;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoBloco;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoFazenda;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoTalhao;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoFazenda;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoTalhao;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    /// <summary>
    /// Sealed and internal, with no state; it only supplies the registration sequence to its base.
    /// </summary>
    internal sealed class ModuloLocalContainerBuilder: ImmutableContainerBuilder
    {
        /// <summary>
        /// Calling the static GetRegistrations is allowed here because no instance exists yet; true
        /// reaches the base unchanged.
        /// </summary>
        public ModuloLocalContainerBuilder():
        base(GetRegistrations(), true) { }

        /// <summary>
        /// A lazy iterator that produces its entries in declaration order only when the base
        /// enumerates the result.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {

            //AgregadoBloco
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<Bloco, BlocoTableMapping>>(null);

            // BlocoSnapshot is paired with the same BlocoTableMapping as Bloco.
            yield return CreateSingleton<ModelTableMappingProvider<BlocoSnapshot, BlocoTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<BlocoDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioBloco>(null);

            //AgregadoFazenda
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<Fazenda, FazendaTableMapping>>(null);

            // As with Bloco, FazendaSnapshot shares FazendaTableMapping with Fazenda.
            yield return CreateSingleton<ModelTableMappingProvider<FazendaSnapshot, FazendaTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<FazendaDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioFazenda>(null);

            //AgregadoTalhao
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<Talhao, TalhaoTableMapping>>(null);

            // TalhaoSnapshot reuses TalhaoTableMapping; the adapter and repository after it close
            // the list.
            yield return CreateSingleton<ModelTableMappingProvider<TalhaoSnapshot, TalhaoTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<TalhaoDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioTalhao>(null);
        }
    }
}
