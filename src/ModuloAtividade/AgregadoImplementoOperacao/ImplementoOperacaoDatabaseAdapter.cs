/*
 * Converts ImplementoOperacao data between database rows and parameter lists. FromDataReader
 * builds a versioned snapshot from a row by name. The ToDbParameters overloads turn an identity
 * into its two key columns, or an aggregate or snapshot into all eleven data columns. Column names
 * must match across reading and writing, so renaming one side alone breaks the round trip.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplementoOperacao;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoImplementoOperacao
{
    /// <summary>
    /// Implements one reader contract and three writer contracts, with one ToDbParameters overload
    /// for each written type.
    /// </summary>
    internal sealed class ImplementoOperacaoDatabaseAdapter : DatabaseAdapter<ImplementoOperacaoSnapshot>,
        DatabaseToObjectAdapter<ImplementoOperacaoSnapshot>,
        ObjectToDatabaseAdapter<ImplementoOperacaoSnapshot>,
        ObjectToDatabaseAdapter<ImplementoOperacao>,
        ObjectToDatabaseAdapter<IdentidadeImplementoOperacao>
    {
        /// <summary>
        /// Reads every column by name, so the order of the reads does not matter. Each nullable
        /// column stays null rather than defaulting to zero.
        /// </summary>
        public ImplementoOperacaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Speeds are read as raw nullable floats first and wrapped in KilometrePerHour further
            // down.
            var minimoTransladoNull = reader.GetNullableFloat("minimumspeedtransfer");
            var maximoTransladoNull = reader.GetNullableFloat("maximumspeedtransfer");
            var minimaTrabalhoNull = reader.GetNullableFloat("minimumspeedwork");
            var maximaTrabalhoNull = reader.GetNullableFloat("maximumspeedwork");
            // The composite key is rebuilt from the two integer columns, with the implement first
            // and the operation second.
            var identidade = new IdentidadeImplementoOperacao(
                new IdentidadeImplemento(reader.GetInt32("idimplement")),
                new IdentidadeOperacao(reader.GetInt32("idoperation"))
            );

            // RPM limits have no unit type, so they go into the snapshot as plain nullable floats.
            var rpmMinimoTranslado = reader.GetNullableFloat("minimumrpmtransfer");
            var rpmMaximoTranslado = reader.GetNullableFloat("maximumrpmtransfer");
            // Wraps only a present value. A stored 12.5 becomes KilometrePerHour(12.5), while NULL
            // stays null instead of becoming a zero speed.
            var velocidadeMinimoTranslado = minimoTransladoNull is null ? null as Mathematics.Model.Dimensions.Speed.KilometrePerHour?
            : new Mathematics.Model.Dimensions.Speed.KilometrePerHour(minimoTransladoNull.Value);
            var velocidadeMaximoTranslado = maximoTransladoNull is null ? null as Mathematics.Model.Dimensions.Speed.KilometrePerHour?
            : new Mathematics.Model.Dimensions.Speed.KilometrePerHour(maximoTransladoNull.Value);
            var rpmMinimoTrabalho = reader.GetNullableFloat("minimumrpmwork");
            var rpmMaximoTrabalho = reader.GetNullableFloat("maximumrpmwork");
            var velocidadeMinimaTrabalho = minimaTrabalhoNull is null ? null as Mathematics.Model.Dimensions.Speed.KilometrePerHour?
            : new Mathematics.Model.Dimensions.Speed.KilometrePerHour(minimaTrabalhoNull.Value);
            var velocidadeMaximaTrabalho = maximaTrabalhoNull is null ? null as Mathematics.Model.Dimensions.Speed.KilometrePerHour?
            : new Mathematics.Model.Dimensions.Speed.KilometrePerHour(maximaTrabalhoNull.Value);

            // The version comes from the "version" column, which lets later updates be checked
            // against the row as it was loaded.
            return new ImplementoOperacaoSnapshot(
                    identidade,
                    rpmMinimoTranslado,
                    rpmMaximoTranslado,
                    velocidadeMinimoTranslado,
                    velocidadeMaximoTranslado,
                    rpmMinimoTrabalho,
                    rpmMaximoTrabalho,
                    velocidadeMinimaTrabalho,
                    velocidadeMaximaTrabalho,
                    reader.GetString("implement_recommencation"),
                    version: reader.GetEntityVersion("version"));
        }
        /// <summary>
        /// Yields only the two key columns. Because this is an iterator, the values are read when
        /// the sequence is enumerated, not when the method is called.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(
                  IdentidadeImplementoOperacao value)
        {
            yield return new DbParameterDefinition("idoperation", value.Operacao.Valor);
            yield return new DbParameterDefinition("idimplement", value.Implemento.Valor);
        }

        /// <summary>
        /// Emits all eleven data columns and no version. Speeds are unwrapped with ?.Value, so a
        /// missing speed is passed as a null value.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(
           ImplementoOperacao value)
        {
            yield return new DbParameterDefinition("idoperation", value.Identidade.Operacao.Valor);
            yield return new DbParameterDefinition("idimplement", value.Identidade.Implemento.Valor);
            yield return new DbParameterDefinition("minimumrpmtransfer", value.RpmMinimoTranslado);
            yield return new DbParameterDefinition("maximumrpmtransfer", value.RpmMaximoTranslado);
            yield return new DbParameterDefinition("minimumspeedtransfer", value.VelocidadeMinimaTranslado?.Value);
            yield return new DbParameterDefinition("maximumspeedtransfer", value.VelocidadeMaximaTranslado?.Value);
            yield return new DbParameterDefinition("minimumrpmwork", value.RpmMinimoTrabalho);
            yield return new DbParameterDefinition("maximumrpmwork", value.RpmMaximoTrabalho);
            yield return new DbParameterDefinition("minimumspeedwork", value.VelocidadeMinimaTrabalho?.Value);
            yield return new DbParameterDefinition("maximumspeedwork", value.VelocidadeMaximaTrabalho?.Value);
            yield return new DbParameterDefinition("implement_recommencation", value.RecomendacaoImplemento);
        }
        /// <summary>
        /// The cast is needed because, without it, overload resolution would pick this snapshot
        /// overload again and recurse forever. The snapshot's version is therefore not among the
        /// parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(
           ImplementoOperacaoSnapshot value) => ToDbParameters((ImplementoOperacao)value);
    }
}
