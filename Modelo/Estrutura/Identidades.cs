// The identities that a repository draws from its per-type generator; composite identities stand beside their module.

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade
{
    public sealed record IdentidadeAplicativo(int Valor);

    public sealed record IdentidadeAtividade(int Valor);

    public sealed record IdentidadeImplemento(int Valor);

    public sealed record IdentidadeOperacao(int Valor);

    public sealed record IdentidadeTipoAtividade(int Valor);

    public sealed record IdentidadeTipoImplemento(int Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal
{
    public sealed record IdentidadeBloco(int Valor);

    public sealed record IdentidadeFazenda(int Valor);

    public sealed record IdentidadeTalhao(int Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto
{
    public sealed record IdentidadeCategoriaProduto(int Valor);

    public sealed record IdentidadeProduto(int Valor);

    public sealed record IdentidadeReceita(int Valor);

    public sealed record IdentidadeTipoProduto(int Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist
{
    public sealed record IdentidadeChecklistImplemento(int Valor);

    public sealed record IdentidadeChecklistVeiculo(int Valor);

    public sealed record IdentidadeItemChecklistImplemento(int Valor);

    public sealed record IdentidadeItemChecklistVeiculo(int Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao
{
    public sealed record IdentidadeConfiguracaoOperacao(int Valor);

    public sealed record IdentidadeControlador(int Valor);

    public sealed record IdentidadeProdutoAplicacao(int Valor);

    public sealed record IdentidadeSecaoProdutoAplicacao(int Valor);

    public sealed record IdentidadeSecaoControlador(int Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo
{
    public sealed record IdentidadeDispositivo(int Valor);

    public sealed record IdentidadeFrota(int Valor);

    public sealed record IdentidadeVeiculo(int Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa
{
    public sealed record IdentidadeEmpresa(int Valor);

    public sealed record IdentidadeFrenteTrabalho(int Valor);

    public sealed record IdentidadeTurno(int Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento
{
    public sealed record IdentidadeEventoAlarme(int Valor);

    public sealed record IdentidadeEventoGasto(int Valor);

    public sealed record IdentidadeEventoManutencao(int Valor);

    public sealed record IdentidadeEventoOcupacao(int Valor);

    public sealed record IdentidadeEventoSensor(int Valor);

    public sealed record IdentidadeTipoEventoAlarme(int Valor);

    public sealed record IdentidadeTipoEventoGasto(int Valor);

    public sealed record IdentidadeTipoEventoManutencao(int Valor);

    public sealed record IdentidadeTipoEventoOcupacao(int Valor);

    public sealed record IdentidadeTipoEventoSensor(int Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento
{
    public sealed record IdentidadeMicroPlanejamento(int Valor);

    public sealed record IdentidadeOrdemServico(int Valor);

    public sealed record IdentidadePlanejamento(int Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa
{
    public sealed record IdentidadePessoa(int Valor);
}
