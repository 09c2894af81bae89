/*
 * Models a vehicle that refers to its company, fleet and optional work front by identity. It adds
 * seven optional settings typed with the Mathematics dimension types, so each value carries its
 * unit: Horsepower for power, Metre for width, Second for the four timing values, and
 * KilometrePerHour for the stop speed. All twelve values are set once by the constructor and only
 * read afterwards. The read repository restores vehicles and checks identities and names, and the
 * write repository issues identities and adds, saves or removes vehicles.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Power;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoVeiculo
{
    /// <summary>A vehicle of a company and a fleet, with its optional work front, measures and telemetry and stop settings.</summary>
    public class Veiculo
    {
        /// <summary>
        /// Assigns all twelve values as given. Each of the seven measure and timing values is
        /// nullable, so any one can be absent without the others.
        /// </summary>
        public Veiculo(IdentidadeVeiculo identidade, NomeEntidade nome, IdentidadeEmpresa empresa, IdentidadeFrota frota, IdentidadeFrenteTrabalho frenteTrabalho,
            Horsepower? potencia, Metre? largura, Second? intervaloEnvioTelemetria, Second? intervaloRegistroTelemetria, Second? tempoEntrarParada, Second? tempoSairParada,
            KilometrePerHour? velocidadeMinimaParaEntrarParada)
        {
            Identidade = identidade;
            Nome = nome;
            Empresa = empresa;
            Frota = frota;
            FrenteTrabalho = frenteTrabalho;
            Potencia = potencia;
            Largura = largura;
            IntervaloEnvioTelemetria = intervaloEnvioTelemetria;
            IntervaloRegistroTelemetria = intervaloRegistroTelemetria;
            TempoEntrarParada = tempoEntrarParada;
            TempoSairParada = tempoSairParada;
            VelocidadeMinimaParaEntrarParada = velocidadeMinimaParaEntrarParada;
        }

        public IdentidadeVeiculo Identidade { get; }

        public NomeEntidade Nome { get; }

        public IdentidadeEmpresa Empresa { get; }

        /// <summary>
        /// The fleet is held by identity; the fleet's optional checklist is reached through Frota.
        /// </summary>
        public IdentidadeFrota Frota { get; }

        /// <summary>Null when the vehicle has no work front.</summary>
        public IdentidadeFrenteTrabalho FrenteTrabalho { get; }

        /// <summary>
        /// The type fixes the unit as horsepower.
        /// </summary>
        public Horsepower? Potencia { get; }

        /// <summary>
        /// The type fixes the unit as metres.
        /// </summary>
        public Metre? Largura { get; }

        /// <summary>
        /// The interval between telemetry sends, in seconds; nullable.
        /// </summary>
        public Second? IntervaloEnvioTelemetria { get; }

        /// <summary>
        /// The interval between telemetry recordings, in seconds; kept apart from the sending
        /// interval.
        /// </summary>
        public Second? IntervaloRegistroTelemetria { get; }

        /// <summary>
        /// The time to enter a stop, in seconds.
        /// </summary>
        public Second? TempoEntrarParada { get; }

        /// <summary>
        /// The time to leave a stop, in seconds.
        /// </summary>
        public Second? TempoSairParada { get; }

        /// <summary>
        /// The minimum speed for entering a stop, in kilometres per hour.
        /// </summary>
        public KilometrePerHour? VelocidadeMinimaParaEntrarParada { get; }
    }

    public interface RepositorioLeituraVeiculo
    {
        Task<Veiculo> Restaurar(IdentidadeVeiculo identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeVeiculo identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioVeiculo
    {
        Task<IdentidadeVeiculo> CriarNovaIdentidade(CancellationToken cancellationToken = default);

        Task Adicionar(Veiculo veiculo, WorkContext context = null);

        Task Salvar(Veiculo veiculo, WorkContext context = null);

        Task Remover(Veiculo veiculo, WorkContext context = null);
    }
}
