using System;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento
{
    /// <summary>A work front's link to a plan, keyed by the pair.</summary>
    public sealed record IdentidadeFrenteTrabalhoPlanejamento(IdentidadeFrenteTrabalho FrenteTrabalho, IdentidadePlanejamento Planejamento);

    /// <summary>A work front's link to a micro-plan, keyed by the pair.</summary>
    public sealed record IdentidadeFrenteTrabalhoMicroPlanejamento(IdentidadeFrenteTrabalho FrenteTrabalho, IdentidadeMicroPlanejamento MicroPlanejamento);

    /// <summary>A work front's link to a service order, keyed by the pair.</summary>
    public sealed record IdentidadeFrenteTrabalhoOrdemServico(IdentidadeFrenteTrabalho FrenteTrabalho, IdentidadeOrdemServico OrdemServico);

    /// <summary>A driver: a person on a vehicle, keyed by the pair.</summary>
    public sealed record IdentidadeMotorista(IdentidadePessoa Pessoa, IdentidadeVeiculo Veiculo);

    /// <summary>When a service order was created.</summary>
    public sealed record DataCriacaoOrdemServico(DateTime Data);
}
