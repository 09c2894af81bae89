/*
 * Translates between talhao table rows and domain objects, using the column names from
 * TalhaoTableMapping. FromDataReader rebuilds a TalhaoSnapshot that carries the row's version. The
 * ToDbParameters overloads turn either an identity alone or a whole Talhao into named parameters.
 * A snapshot is written by casting it to Talhao, so the version never appears among the parameters
 * produced here. Area and boundary may be null in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloLocal.AgregadoTalhao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database;
using Solribex.Mathematics.Model.Dimensions.Area;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloLocal.AgregadoTalhao {

    internal sealed class TalhaoDatabaseAdapter : DatabaseAdapter<TalhaoSnapshot>, DatabaseToObjectAdapter<TalhaoSnapshot>, ObjectToDatabaseAdapter<TalhaoSnapshot>, ObjectToDatabaseAdapter<Talhao>,
        ObjectToDatabaseAdapter<IdentidadeTalhao> {

        /// <summary>
        /// Each column is read by its mapped name, so the order of the reads below does not matter.
        /// </summary>
        public TalhaoSnapshot FromDataReader(MappedDbDataReader reader) {
            var area = reader.GetNullableDouble(TalhaoTableMapping.Area);
            var contornoByteArray = reader.GetBytes(TalhaoTableMapping.Contorno);
            var identidade = new IdentidadeTalhao(reader.GetInt32(TalhaoTableMapping.Identidade));
            var identidadeBloco = new IdentidadeBloco(reader.GetInt32(TalhaoTableMapping.Bloco));
            var nome = new NomeEntidade(reader.GetNotNullString(TalhaoTableMapping.Nome));
            // A stored 12.5 becomes Hectare(12.5), while a NULL area becomes a null Hectare?
            // rather than zero.
            Hectare? areaHectare = area.HasValue ? new Hectare(area.Value) : default(Hectare?);
            // The boundary bytes are wrapped as-is; if GetBytes returns null, the snapshot has no
            // contorno.
            var contorno = contornoByteArray != null ? new Geometria(contornoByteArray) : null;
            var version = reader.GetEntityVersion(TalhaoTableMapping.Version);
            return new TalhaoSnapshot(identidade, identidadeBloco, nome, areaHectare, contorno, version);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTalhao value) {
            // Yields only the key column, for operations that select a row by identity alone.
            yield return new DbParameterDefinition(TalhaoTableMapping.Identidade, value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Talhao value) {
            yield return new DbParameterDefinition(TalhaoTableMapping.Identidade, value.Identidade.Valor);
            yield return new DbParameterDefinition(TalhaoTableMapping.Bloco, value.Bloco.Valor);
            yield return new DbParameterDefinition(TalhaoTableMapping.Nome, value.Nome.Valor);
            // A missing area is passed as a null parameter value instead of being omitted.
            yield return new DbParameterDefinition(TalhaoTableMapping.Area, value.Area?.Value);
            // The geometry's bytes are copied into an array for the binary column; with no
            // contorno, null is written.
            yield return new DbParameterDefinition(TalhaoTableMapping.Contorno, value.Contorno == null? null : value.Contorno.Valor.ToArray());
        }

        /// <summary>
        /// The cast drops the snapshot's Version, so this yields exactly the five Talhao columns
        /// and nothing more.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(TalhaoSnapshot value) => ToDbParameters((Talhao)value);

    }

    /// <summary>
    /// A Talhao that also carries the EntityVersion read from its row, exposed through
    /// OptimisticallyLocked.
    /// </summary>
    internal sealed class TalhaoSnapshot : Talhao, OptimisticallyLocked {

        public TalhaoSnapshot(IdentidadeTalhao identidade, IdentidadeBloco identidadeBloco, NomeEntidade nome,
            Hectare? area, Geometria contorno, Domain.Model.EntityVersion version) :
            base(identidade, identidadeBloco, nome, area, contorno) {
            Version = version;
        }

        public Domain.Model.EntityVersion Version { get; }

    }

}
