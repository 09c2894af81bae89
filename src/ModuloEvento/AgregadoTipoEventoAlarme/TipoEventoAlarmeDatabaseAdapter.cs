/*
 * Converts alarm event type rows to snapshots and alarm event types or their identities to named
 * parameters. Three columns are read, and the id and name are written back.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoAlarme;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using MappedDbDataReaderExtensions = Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoAlarme
{
    internal sealed class TipoEventoAlarmeDatabaseAdapter : 
        DatabaseAdapter<TipoEventoAlarmeSnapshot>,
        ObjectToDatabaseAdapter<TipoEventoAlarme>,
        ObjectToDatabaseAdapter<IdentidadeTipoEventoAlarme>
    {
        /// <summary>
        /// The id and name are read by the same column names the parameter overloads write. The
        /// version is added only on read.
        /// </summary>
        public TipoEventoAlarmeSnapshot FromDataReader(MappedDbDataReader reader) =>
            new TipoEventoAlarmeSnapshot(
                new IdentidadeTipoEventoAlarme(reader.GetInt32("idalarmeventtype")),
                new NomeEntidade(reader.GetNotNullString("name")),
                MappedDbDataReaderExtensions.GetEntityVersion(reader, "version"));
        
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTipoEventoAlarme value)
        {
            // Only the id parameter is produced, for operations that address a single row by
            // identity.
            yield return new DbParameterDefinition("idalarmeventtype", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoEventoAlarme value)
        {
            yield return new DbParameterDefinition("idalarmeventtype", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
        }

        /// <summary>
        /// Snapshots are written as plain entities, so their version is not among the parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(
            TipoEventoAlarmeSnapshot value) =>
                ToDbParameters((TipoEventoAlarme)value);
    }
}
