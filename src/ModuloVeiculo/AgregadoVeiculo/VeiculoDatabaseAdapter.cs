/*
 * Converts between vehicle rows and vehicle objects. FromDataReader reads one row into a
 * VeiculoSnapshot, turning nullable numeric columns into nullable unit values such as Horsepower,
 * Metre, Second and KilometrePerHour. It also carries the row's version. The ToDbParameters
 * overloads go the other way: one yields only the key column, and another yields all twelve data
 * columns under the same names that FromDataReader reads. The snapshot overload reuses the Veiculo
 * mapping, so the version column is read but never emitted as a parameter.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Power;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.AgregadoVeiculo
{
    internal sealed class VeiculoDatabaseAdapter :
        DatabaseAdapter<VeiculoSnapshot>,
        DatabaseToObjectAdapter<VeiculoSnapshot>,
        ObjectToDatabaseAdapter<VeiculoSnapshot>,
        ObjectToDatabaseAdapter<Veiculo>,
        ObjectToDatabaseAdapter<IdentidadeVeiculo>
    {
        #region DatabaseToObjectAdapter

        /// <summary>
        /// Nullable columns are read first as raw float or int values and wrapped afterwards.
        /// Required columns go straight through non-null getters into their identity or name types.
        /// </summary>
        public VeiculoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Each of these seven float columns may be null. A null value stays null, and a
            // present value is wrapped in its unit type. For example, width 2.5 becomes a Metre of
            // 2.5, while a null width gives a null Metre?.
            var potencia = reader.GetNullableFloat("horsepower");
            var largura = reader.GetNullableFloat("width");
            var intervaloEnvioTelemetria = reader.GetNullableFloat("send_telemetry_interval");
            var intervaloRegistroTelemetria = reader.GetNullableFloat("register_telemetry_interval");
            var tempoParaEntrarParada = reader.GetNullableFloat("time_to_enter_stop");
            var tempoParaSairParada = reader.GetNullableFloat("time_to_exit_stop");
            var velMinParaEntrarParada = reader.GetNullableFloat("minimum_speed_to_enter_stop");
            var idFrenteTrabalho = reader.GetNullableInt32("idworkfront");

            // idvehicle, name, idcompany and idfleet are read with non-nullable getters, so the
            // mapping expects these columns to hold values.
            var identidade = new IdentidadeVeiculo(reader.GetInt32("idvehicle"));
            var nome = new NomeEntidade(reader.GetNotNullString("name"));
            var empresa = new IdentidadeEmpresa(reader.GetInt32("idcompany"));
            var frota = new IdentidadeFrota(reader.GetInt32("idfleet"));
            var frenteTrabalho = idFrenteTrabalho != null ? new IdentidadeFrenteTrabalho(idFrenteTrabalho.Value) : default;
            // The explicit default(Horsepower?) makes the null branch produce a null nullable
            // value. The next six lines follow the same pattern for their own unit types.
            var potenciaObjeto = potencia == null ? default(Horsepower?) : new Horsepower(potencia.Value);
            var larguraObjeto = largura == null ? default(Metre?) : new Metre(largura.Value);
            var intervaloEnvioTelemetriaObjeto = intervaloEnvioTelemetria == null ? default(Second?) : new Second(intervaloEnvioTelemetria.Value);
            var intervaloRegistroTelemetriaObjeto = intervaloRegistroTelemetria == null ? default(Second?) : new Second(intervaloRegistroTelemetria.Value);
            var tempoParaEntrarParadaObjeto = tempoParaEntrarParada == null ? default(Second?) : new Second(tempoParaEntrarParada.Value);
            var tempoParaSairParadaObjeto = tempoParaSairParada == null ? default(Second?) : new Second(tempoParaSairParada.Value);
            var velMinParaEntrarParadaObjeto = velMinParaEntrarParada == null ? default(KilometrePerHour?) : new KilometrePerHour(velMinParaEntrarParada.Value);

            // The row's version is read separately from the domain fields and handed to the
            // snapshot as its last constructor argument.
            var version = reader.GetEntityVersion("version");

            return new VeiculoSnapshot(identidade,
                                                 nome,
                                                 empresa,
                                                 frota,
                                                 frenteTrabalho,
                                                 potenciaObjeto,
                                                 larguraObjeto,
                                                 intervaloEnvioTelemetriaObjeto,
                                                 intervaloRegistroTelemetriaObjeto,
                                                 tempoParaEntrarParadaObjeto,
                                                 tempoParaSairParadaObjeto,
                                                 velMinParaEntrarParadaObjeto,
                                                 version);
        }

        #endregion


        #region ObjectToDatabaseAdapter

        /// <summary>
        /// Yields a single idvehicle parameter taken from the identity's integer value.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeVeiculo value)
        {
            yield return new DbParameterDefinition("idvehicle", value.Valor);
        }

        /// <summary>
        /// Yields the columns in the same names FromDataReader reads. Each optional property uses
        /// ?.Value, so an absent value becomes a parameter whose value is null. No version
        /// parameter is produced.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Veiculo value)
        {
            yield return new DbParameterDefinition("idvehicle", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            yield return new DbParameterDefinition("idcompany", value.Empresa.Valor);
            yield return new DbParameterDefinition("idfleet", value.Frota.Valor);
            yield return new DbParameterDefinition("idworkfront", value.FrenteTrabalho?.Valor);
            yield return new DbParameterDefinition("horsepower", value.Potencia?.Value);
            yield return new DbParameterDefinition("width", value.Largura?.Value);
            yield return new DbParameterDefinition("send_telemetry_interval", value.IntervaloEnvioTelemetria?.Value);
            yield return new DbParameterDefinition("register_telemetry_interval", value.IntervaloRegistroTelemetria?.Value);
            yield return new DbParameterDefinition("time_to_enter_stop", value.TempoEntrarParada?.Value);
            yield return new DbParameterDefinition("time_to_exit_stop", value.TempoSairParada?.Value);
            yield return new DbParameterDefinition("minimum_speed_to_enter_stop", value.VelocidadeMinimaParaEntrarParada?.Value);
        }

        /// <summary>
        /// The cast makes overload resolution pick the Veiculo version at compile time, so a
        /// snapshot emits the same twelve columns and no version. Without the cast, the call would
        /// bind to this same overload and recurse without end.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(VeiculoSnapshot value) => ToDbParameters((Veiculo)value);

        #endregion
    }
}
