/*
 * Represents a vehicle as loaded from the database. It is a Veiculo that also carries the
 * EntityVersion read from the row and implements OptimisticallyLocked.
 * VeiculoDatabaseAdapter.FromDataReader builds it, passing every domain value unchanged to the
 * Veiculo base constructor and keeping the version in a get-only property. When written back, the
 * adapter maps it as a plain Veiculo, so the version travels with the object but is not among the
 * emitted column parameters.
 */
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Power;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.AgregadoVeiculo
{
    /// <summary>
    /// Objeto resultante do mapeamento de registros de veículos.
    /// </summary>
    internal sealed class VeiculoSnapshot : Veiculo, OptimisticallyLocked
    {
        #region construtores

        /// <summary>
        /// Parameters follow the same order as the base constructor, with the version appended
        /// last. The nullable ones receive null when the matching column was null.
        /// </summary>
        public VeiculoSnapshot(IdentidadeVeiculo identidade,
                               NomeEntidade nome,
                               IdentidadeEmpresa empresa,
                               IdentidadeFrota frota,
                               IdentidadeFrenteTrabalho? frenteTrabalho,
                               Horsepower? potencia,
                               Metre? largura,
                               Second? intervaloEnvioTelemetria,
                               Second? intervaloRegistroTelemetria,
                               Second? tempoEntrarParada,
                               Second? tempoSairParada,
                               KilometrePerHour? velocidadeMinimaParaEntrarParada,
                               EntityVersion version) : base(identidade,
                                                             nome,
                                                             empresa,
                                                             frota,
                                                             frenteTrabalho,
                                                             potencia,
                                                             largura,
                                                             intervaloEnvioTelemetria,
                                                             intervaloRegistroTelemetria,
                                                             tempoEntrarParada,
                                                             tempoSairParada,
                                                             velocidadeMinimaParaEntrarParada)
        {
            // Set once here and never changed, so a snapshot always reports the version it was
            // loaded with.
            Version = version;
        }

        #endregion
        #region propriedades

        /// <summary>
        /// The version read from the row's version column. Veiculo has no such member, so it exists
        /// only on loaded snapshots.
        /// </summary>
        public EntityVersion Version { get; }

        #endregion
    }
}
