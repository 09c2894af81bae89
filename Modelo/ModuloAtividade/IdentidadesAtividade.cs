using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

// The identities of the Atividade links, each made of the pair of identities that keys its row.
namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade
{
    public sealed record IdentidadeImplementoOperacao(IdentidadeImplemento Implemento, IdentidadeOperacao Operacao);

    public sealed record IdentidadeTipoImplementoAtividade(IdentidadeTipoImplemento TipoImplemento, IdentidadeAtividade Atividade);

    public sealed record IdentidadeFrotaAtividade(IdentidadeFrota Frota, IdentidadeAtividade Atividade);

    public sealed record IdentidadeReceitaOperacao(IdentidadeReceita Receita, IdentidadeOperacao Operacao);
}
