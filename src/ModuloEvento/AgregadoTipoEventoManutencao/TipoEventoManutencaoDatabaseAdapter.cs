/*
 * Converts maintenance event types between database rows and domain objects. A read row becomes a
 * TipoEventoManutencaoSnapshot, which keeps the row version next to the entity for optimistic
 * locking. Identities, entities and snapshots are turned into named parameters whose column names
 * match those the reader uses.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoManutencao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoManutencao
{
    /// <summary>
    /// The entity together with the version it was loaded with. The find, update and delete
    /// factories are typed on this class.
    /// </summary>
    internal sealed class TipoEventoManutencaoSnapshot : TipoEventoManutencao, OptimisticallyLocked
    {
        public TipoEventoManutencaoSnapshot(
            IdentidadeTipoEventoManutencao identidade,
            NomeEntidade nome,
            Domain.Model.EntityVersion version
        ) : base(identidade, nome) { Version = version; }

        public Domain.Model.EntityVersion Version { get; }
    }

    internal sealed class TipoEventoManutencaoDatabaseAdapter
        : DatabaseAdapter<TipoEventoManutencaoSnapshot>,
            DatabaseToObjectAdapter<TipoEventoManutencaoSnapshot>,
            ObjectToDatabaseAdapter<TipoEventoManutencaoSnapshot>,
            ObjectToDatabaseAdapter<TipoEventoManutencao>,
            ObjectToDatabaseAdapter<IdentidadeTipoEventoManutencao>
    {
        /// <summary>
        /// The column names must agree with those emitted by the ToDbParameters methods below. The
        /// name column is read as a non-null string.
        /// </summary>
        public TipoEventoManutencaoSnapshot FromDataReader(MappedDbDataReader reader) => new(
            new(reader.GetInt32("idmaintenanceeventtype")),
            new(reader.GetNotNullString("name")),
            reader.GetEntityVersion("version")
        );

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTipoEventoManutencao value)
        {
            // Produces just the key column, for calls that identify a row by its identity.
            yield return new("idmaintenanceeventtype", value.Valor);
        }


        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoEventoManutencao value)
        {
            yield return new("idmaintenanceeventtype", value.Identidade.Valor);
            yield return new("name", value.Nome.Valor);
        }

        /// <summary>
        /// Casting to TipoEventoManutencao picks the entity overload; without the cast, overload
        /// resolution would choose this method again and recurse endlessly. As a result, the
        /// version is not included in these parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoEventoManutencaoSnapshot value) => ToDbParameters((TipoEventoManutencao)value);
    }
}
