/*
 * Maps expense event types between database rows and domain objects. Reading a row yields a
 * TipoEventoGastoSnapshot, which carries the row's version alongside the entity for optimistic
 * locking. Writing turns an identity, an entity or a snapshot into named parameters that use the
 * same column names the reader expects.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoGasto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoGasto
{
    /// <summary>
    /// The domain entity plus the version it was read with. This is the type that the find, update
    /// and delete factories are parameterised on.
    /// </summary>
    internal sealed class TipoEventoGastoSnapshot : TipoEventoGasto, OptimisticallyLocked
    {
        public TipoEventoGastoSnapshot(
            IdentidadeTipoEventoGasto identidade,
            NomeEntidade nome,
            Domain.Model.EntityVersion version
        ) : base(identidade, nome) { Version = version; }

        public Domain.Model.EntityVersion Version { get; }
    }

    internal sealed class TipoEventoGastoDatabaseAdapter
        : DatabaseAdapter<TipoEventoGastoSnapshot>,
            DatabaseToObjectAdapter<TipoEventoGastoSnapshot>,
            ObjectToDatabaseAdapter<TipoEventoGastoSnapshot>,
            ObjectToDatabaseAdapter<TipoEventoGasto>,
            ObjectToDatabaseAdapter<IdentidadeTipoEventoGasto>
    {
        /// <summary>
        /// The column names here must stay in step with those written by ToDbParameters. The name
        /// column is read as a non-null string.
        /// </summary>
        public TipoEventoGastoSnapshot FromDataReader(MappedDbDataReader reader) => new(
            new(reader.GetInt32("idexpenseeventtype")),
            new(reader.GetNotNullString("name")),
            reader.GetEntityVersion("version")
        );

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTipoEventoGasto value)
        {
            // Emits the key column by itself, for operations that are addressed by identity alone.
            yield return new("idexpenseeventtype", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoEventoGasto value)
        {
            yield return new("idexpenseeventtype", value.Identidade.Valor);
            yield return new("name", value.Nome.Valor);
        }

        /// <summary>
        /// The cast selects the TipoEventoGasto overload; without it the call would bind to this
        /// same method and recurse forever. As a result, no version parameter is produced here.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoEventoGastoSnapshot value) => ToDbParameters((TipoEventoGasto)value);
    }
}
