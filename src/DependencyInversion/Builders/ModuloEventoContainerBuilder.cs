/*
 * Builds the event module's dependency container by handing a fixed sequence of registrations to
 * the ImmutableContainerBuilder base. GetRegistrations covers ten aggregates: five TipoEvento
 * aggregates followed by their five Evento counterparts. Each aggregate gets the same four
 * CreateSingleton entries in the same order: a ModelTableMappingProvider for the domain model, one
 * for its snapshot, the database adapter and the repository. The constructor passes that sequence
 * to the base along with a literal true, so this class contributes only the content and order of
 * the list.
 */
using System.Collections.Generic;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoAlarme;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoAlarme;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoGasto;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoManutencao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoOcupacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoSensor;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoAlarme;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoGasto;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoManutencao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoOcupacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoEventoSensor;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoGasto;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoManutencao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoOcupacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoSensor;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoAlarme;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoGasto;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoManutencao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoOcupacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoSensor;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.DependencyInversion.Builders
{
    /// <summary>
    /// Sealed and internal, with no fields or members beyond the constructor and the registration
    /// list, so the class adds nothing to the base but the sequence it supplies.
    /// </summary>
    internal sealed class ModuloEventoContainerBuilder: ImmutableContainerBuilder
    {
        /// <summary>
        /// GetRegistrations has to be static because it is called in the base-constructor
        /// initializer, before the instance exists. The true flag is forwarded to the base
        /// unchanged.
        /// </summary>
        public ModuloEventoContainerBuilder():
        base(GetRegistrations(), true) { }

        /// <summary>
        /// An iterator, so the yield returns run lazily: no CreateSingleton call happens until the
        /// base enumerates the result, and each enumeration runs the calls again. The sequence
        /// currently yields 40 entries. To add an aggregate, append a block with the same four
        /// entries.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {

            //AgregadoTipoEventoAlarme
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoAlarme, TipoEventoAlarmeTableMapping>>(null);

            // The snapshot gets its own provider but is paired with the same
            // TipoEventoAlarmeTableMapping as the model, so both types map through one mapping
            // class. Every CreateSingleton call in this list receives null.
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoAlarmeSnapshot, TipoEventoAlarmeTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<TipoEventoAlarmeDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioTipoEventoAlarme>(null);

            //AgregadoTipoEventoGasto
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoGasto, TipoEventoGastoTableMapping>>(null);

            // Same pairing for Gasto: TipoEventoGastoSnapshot shares TipoEventoGastoTableMapping
            // with TipoEventoGasto.
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoGastoSnapshot, TipoEventoGastoTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<TipoEventoGastoDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioTipoEventoGasto>(null);

            //AgregadoTipoEventoManutencao
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoManutencao, TipoEventoManutencaoTableMapping>>(null);

            // TipoEventoManutencaoSnapshot reuses the model's TipoEventoManutencaoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoManutencaoSnapshot, TipoEventoManutencaoTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<TipoEventoManutencaoDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioTipoEventoManutencao>(null);

            //AgregadoTipoEventoOcupacao
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoOcupacao, TipoEventoOcupacaoTableMapping>>(null);

            // TipoEventoOcupacaoSnapshot and TipoEventoOcupacao share
            // TipoEventoOcupacaoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoOcupacaoSnapshot, TipoEventoOcupacaoTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<TipoEventoOcupacaoDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioTipoEventoOcupacao>(null);

            //AgregadoTipoEventoSensor
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoSensor, TipoEventoSensorTableMapping>>(null);

            // This is the last TipoEvento block; its snapshot is paired with
            // TipoEventoSensorTableMapping like the model.
            yield return CreateSingleton<ModelTableMappingProvider<TipoEventoSensorSnapshot, TipoEventoSensorTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<TipoEventoSensorDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioTipoEventoSensor>(null);

            //AgregadoEventoAlarme
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<EventoAlarme, EventoAlarmeTableMapping>>(null);

            // The Evento aggregates start here with the same four-entry order;
            // EventoAlarmeSnapshot shares EventoAlarmeTableMapping with EventoAlarme.
            yield return CreateSingleton<ModelTableMappingProvider<EventoAlarmeSnapshot, EventoAlarmeTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<EventoAlarmeDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioEventoAlarme>(null);

            //AgregadoEventoGasto
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<EventoGasto, EventoGastoTableMapping>>(null);

            // EventoGastoSnapshot reuses EventoGastoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<EventoGastoSnapshot, EventoGastoTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<EventoGastoDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioEventoGasto>(null);

            //AgregadoEventoManutencao
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<EventoManutencao, EventoManutencaoTableMapping>>(null);

            // EventoManutencaoSnapshot is paired with the model's EventoManutencaoTableMapping.
            yield return CreateSingleton<ModelTableMappingProvider<EventoManutencaoSnapshot, EventoManutencaoTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<EventoManutencaoDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioEventoManutencao>(null);

            //AgregadoEventoOcupacao
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<EventoOcupacao, EventoOcupacaoTableMapping>>(null);

            // EventoOcupacaoSnapshot shares EventoOcupacaoTableMapping with EventoOcupacao.
            yield return CreateSingleton<ModelTableMappingProvider<EventoOcupacaoSnapshot, EventoOcupacaoTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<EventoOcupacaoDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioEventoOcupacao>(null);

            //AgregadoEventoSensor
            // buscar informações do mapeamento
            yield return CreateSingleton<ModelTableMappingProvider<EventoSensor, EventoSensorTableMapping>>(null);

            // This is the final aggregate; after its snapshot provider come the adapter and the
            // repository, which end the sequence.
            yield return CreateSingleton<ModelTableMappingProvider<EventoSensorSnapshot, EventoSensorTableMapping>>(null);

            // serialização do snapshot
            yield return CreateSingleton<EventoSensorDatabaseAdapter>(null);

            // persistência/recuperação
            yield return CreateSingleton<DatabaseRepositorioEventoSensor>(null);
        }
    }
}
