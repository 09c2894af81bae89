using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato
{
    /// <summary>A strategic contract: the activity type of a plan.</summary>
    public sealed record IdentidadeContratoEstrategico(IdentidadePlanejamento Planejamento, IdentidadeTipoAtividade TipoAtividade);

    /// <summary>A tactical contract: the activity of a micro-plan.</summary>
    public sealed record IdentidadeContratoTatico(IdentidadeMicroPlanejamento MicroPlanejamento, IdentidadeAtividade Atividade);

    /// <summary>An operational contract: the operation of a service order.</summary>
    public sealed record IdentidadeContratoOperacional(IdentidadeOrdemServico OrdemServico, IdentidadeOperacao Operacao);

    /// <summary>A recipe applied under an operational contract.</summary>
    public sealed record IdentidadeReceitaContratoOperacional(IdentidadeReceita Receita, IdentidadeContratoOperacional ContratoOperacional);
}
