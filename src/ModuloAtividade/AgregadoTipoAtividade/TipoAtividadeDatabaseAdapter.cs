/*
 * Converts between database rows and TipoAtividade objects. The idactivitytype, name and version
 * columns become a TipoAtividadeSnapshot. An identity yields only idactivitytype, while an entity
 * or a snapshot yields idactivitytype and name.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using System.Collections.Generic;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoAtividade {
    internal sealed class TipoAtividadeDatabaseAdapter
        : DatabaseAdapter<TipoAtividadeSnapshot>
        , DatabaseToObjectAdapter<TipoAtividadeSnapshot>
        , ObjectToDatabaseAdapter<TipoAtividadeSnapshot>
        , ObjectToDatabaseAdapter<TipoAtividade>
        , ObjectToDatabaseAdapter<IdentidadeTipoAtividade> {
        public TipoAtividadeSnapshot FromDataReader(MappedDbDataReader reader) {
            var identidade = new IdentidadeTipoAtividade(reader.GetInt32("idactivitytype"));
            var nome = new NomeEntidade(reader.GetNotNullString("name"));
            var version = reader.GetEntityVersion("version");

            return new TipoAtividadeSnapshot(identidade, nome, version);
        }

        /// <summary>
        /// Only the key column is emitted; for example, an identity with Valor 5 gives
        /// idactivitytype = 5.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTipoAtividade value) {
            yield return new DbParameterDefinition("idactivitytype", value.Valor);
        }

        /// <summary>
        /// After the key, the entity adds name, taken from Nome.Valor.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoAtividade value) {
            yield return new DbParameterDefinition("idactivitytype", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
        }
        /// <summary>
        /// Casting to TipoAtividade reuses the entity mapping, so the version is not among the
        /// parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoAtividadeSnapshot value)
            => ToDbParameters((TipoAtividade)value);
    }
}
