/*
 * Converts TipoImplementoAtividade between database rows and lists of named parameters.
 * FromDataReader reads one row into a TipoImplementoAtividadeSnapshot, including its version. The
 * ToDbParameters overloads emit either the two-column composite key (for the identity) or every
 * domain column (for the entity or snapshot). Speeds are stored as nullable floats and wrapped in
 * KilometrePerHour on the way in, then unwrapped on the way out; rpm values stay plain floats in
 * both directions. Reading and writing use the same column-name strings, so renaming a column on
 * one side needs the same change on the other.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoImplementoAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Mathematics.Model.Dimensions.Speed;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoImplementoAtividade
{
    internal sealed class TipoImplementoAtividadeDatabaseAdapter : DatabaseAdapter<TipoImplementoAtividadeSnapshot>,
                                                                   ObjectToDatabaseAdapter<IdentidadeTipoImplementoAtividade>,
                                                                   ObjectToDatabaseAdapter<TipoImplementoAtividade>
    {
        public TipoImplementoAtividadeSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The four speed columns are read into locals first because each must be checked with
            // HasValue before it is wrapped; a NULL column stays null rather than becoming a zero
            // speed.
            var minimumSpeedTransfer = reader.GetNullableFloat("minimumspeedtransfer");
            var maximumSpeedTransfer = reader.GetNullableFloat("maximumspeedtransfer");
            var minimumSpeedWork = reader.GetNullableFloat("minimumspeedwork");
            var maximumSpeedWork = reader.GetNullableFloat("maximumspeedwork");
            // The identity is a composite of two int columns, implement type and activity; neither
            // one alone identifies the row.
            var tipoImplementoAtividade = new IdentidadeTipoImplementoAtividade(new IdentidadeTipoImplemento(reader.GetInt32("idimplementtype")),
                                                                                new IdentidadeAtividade(reader.GetInt32("idactivity")));
            // Arguments must follow the snapshot constructor's order: transfer rpm, transfer
            // speed, work rpm, work speed, the string column, then version. For example,
            // minimumspeedtransfer = 12.5 becomes new KilometrePerHour(12.5), and a NULL becomes
            // null.
            return new TipoImplementoAtividadeSnapshot(tipoImplementoAtividade,
                                                           reader.GetNullableFloat("minimumrpmtransfer"),
                                                           reader.GetNullableFloat("maximumrpmtransfer"),
                                                           minimumSpeedTransfer.HasValue ? (KilometrePerHour?) new KilometrePerHour(minimumSpeedTransfer.Value) : null,
                                                           maximumSpeedTransfer.HasValue ? (KilometrePerHour?) new KilometrePerHour(maximumSpeedTransfer.Value) : null,
                                                           reader.GetNullableFloat("minimumrpmwork"),
                                                           reader.GetNullableFloat("maximumrpmwork"),
                                                           minimumSpeedWork.HasValue ? (KilometrePerHour?) new KilometrePerHour(minimumSpeedWork.Value) : null,
                                                           maximumSpeedWork.HasValue ? (KilometrePerHour?) new KilometrePerHour(maximumSpeedWork.Value) : null,
                                                           reader.GetString("implementtype_recommencation"),
                                                           reader.GetEntityVersion("version"));
        }

        /// <summary>
        /// Emits only the key columns, named exactly as in the full list below, so key-based
        /// queries match rows written by the entity overload.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTipoImplementoAtividade value)
        {
            yield return new DbParameterDefinition("idimplementtype", value.TipoImplemento.Valor);
            yield return new DbParameterDefinition("idactivity", value.Atividade.Valor);
        }

        /// <summary>
        /// Emits eleven parameters: the two key columns, four rpm values, four speeds and the
        /// string column; the version is not among them.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoImplementoAtividade value)
        {
            yield return new DbParameterDefinition("idimplementtype", value.Identidade.TipoImplemento.Valor);
            yield return new DbParameterDefinition("idactivity", value.Identidade.Atividade.Valor);
            yield return new DbParameterDefinition("minimumrpmtransfer", value.RpmMinimoTranslado);
            yield return new DbParameterDefinition("maximumrpmtransfer", value.RpmMaximoTranslado);
            // The first .Value unwraps the nullable and the second reads the float inside
            // KilometrePerHour. For example, 30 km/h is written as 30f, and a missing speed is
            // written as a null parameter.
            yield return new DbParameterDefinition("minimumspeedtransfer", value.VelocidadeMinimaTranslado.HasValue
                                                                               ? (float?) value.VelocidadeMinimaTranslado.Value.Value
                                                                               : null);
            yield return new DbParameterDefinition("maximumspeedtransfer", value.VelocidadeMaximaTranslado.HasValue
                                                                               ? (float?) value.VelocidadeMaximaTranslado.Value.Value
                                                                               : null);
            yield return new DbParameterDefinition("minimumrpmwork", value.RpmMinimoTrabalho);
            yield return new DbParameterDefinition("maximumrpmwork", value.RpmMaximoTrabalho);
            yield return new DbParameterDefinition("minimumspeedwork", value.VelocidadeMinimaTrabalho.HasValue
                                                                            ? (float?) value.VelocidadeMinimaTrabalho.Value.Value
                                                                            : null);
            yield return new DbParameterDefinition("maximumspeedwork", value.VelocidadeMaximaTrabalho.HasValue
                                                                            ? (float?) value.VelocidadeMaximaTrabalho.Value.Value
                                                                            : null);
            yield return new DbParameterDefinition("implementtype_recommencation", value.RecomencaoTipoImplemento);
        }

        /// <summary>
        /// The cast is an upcast that makes overload resolution pick the TipoImplementoAtividade
        /// overload. Without it, the call would bind back to this method and recurse without end.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(TipoImplementoAtividadeSnapshot value)
        {
            return ToDbParameters((TipoImplementoAtividade) value);
        }
    }
}
