// The identities that a repository draws from its per-type generator; composite identities stand beside their module.

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade
{
    /// <summary>
    /// Wraps an application id in its own type, so it can't be passed where another kind of
    /// identity is wanted. As a record it compares by Valor, so two instances built from 7 are
    /// equal and hash alike. Repositories and dictionaries can therefore match a restored entity to
    /// one already held.
    /// </summary>
    public sealed record IdentidadeAplicativo
    {
        /// <summary>
        /// No range check, so zero and negative values are accepted as given.
        /// </summary>
        public IdentidadeAplicativo(int valor) => Valor = valor;

        /// <summary>
        /// Get-only, so a with expression can't change it; a different identity needs a new
        /// instance.
        /// </summary>
        public int Valor { get; }
    }

    /// <summary>
    /// Atividade and Operacao refer to activities by this value. It is also half of the key in
    /// IdentidadeTipoImplementoAtividade and IdentidadeFrotaAtividade, whose record equality
    /// compares it together with the other half.
    /// </summary>
    public sealed record IdentidadeAtividade
    {
        public IdentidadeAtividade(int valor) => Valor = valor;

        public int Valor { get; }
    }

    /// <summary>
    /// Implemento is keyed by it, and it pairs with IdentidadeOperacao in
    /// IdentidadeImplementoOperacao.
    /// </summary>
    public sealed record IdentidadeImplemento
    {
        public IdentidadeImplemento(int valor) => Valor = valor;

        public int Valor { get; }
    }

    /// <summary>
    /// Pairs with implements and with recipes in two link keys, so one operation value can appear
    /// in many link rows.
    /// </summary>
    public sealed record IdentidadeOperacao
    {
        public IdentidadeOperacao(int valor) => Valor = valor;

        public int Valor { get; }
    }

    /// <summary>
    /// Atividade holds this to name its kind.
    /// </summary>
    public sealed record IdentidadeTipoAtividade
    {
        public IdentidadeTipoAtividade(int valor) => Valor = valor;

        public int Valor { get; }
    }

    /// <summary>
    /// Keys TipoImplemento, and with an activity keys IdentidadeTipoImplementoAtividade.
    /// </summary>
    public sealed record IdentidadeTipoImplemento
    {
        public IdentidadeTipoImplemento(int valor) => Valor = valor;

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal
{
    /// <summary>
    /// Record equality also checks the runtime type, so IdentidadeBloco(3) and IdentidadeFazenda(3)
    /// are not equal even when compared as object.
    /// </summary>
    public sealed record IdentidadeBloco
    {
        public IdentidadeBloco(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeFazenda
    {
        public IdentidadeFazenda(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeTalhao
    {
        public IdentidadeTalhao(int valor) => Valor = valor;

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto
{
    public sealed record IdentidadeCategoriaProduto
    {
        public IdentidadeCategoriaProduto(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeProduto
    {
        public IdentidadeProduto(int valor) => Valor = valor;

        public int Valor { get; }
    }

    /// <summary>
    /// Pairs with IdentidadeOperacao in IdentidadeReceitaOperacao.
    /// </summary>
    public sealed record IdentidadeReceita
    {
        public IdentidadeReceita(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeTipoProduto
    {
        public IdentidadeTipoProduto(int valor) => Valor = valor;

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist
{
    /// <summary>
    /// TipoImplemento holds one of these as the checklist for its kind, and may hold null.
    /// </summary>
    public sealed record IdentidadeChecklistImplemento
    {
        public IdentidadeChecklistImplemento(int valor) => Valor = valor;

        public int Valor { get; }
    }

    /// <summary>
    /// Keys ChecklistVeiculo and its repository methods.
    /// </summary>
    public sealed record IdentidadeChecklistVeiculo
    {
        public IdentidadeChecklistVeiculo(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeItemChecklistImplemento
    {
        public IdentidadeItemChecklistImplemento(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeItemChecklistVeiculo
    {
        public IdentidadeItemChecklistVeiculo(int valor) => Valor = valor;

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao
{
    public sealed record IdentidadeConfiguracaoOperacao
    {
        public IdentidadeConfiguracaoOperacao(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeControlador
    {
        public IdentidadeControlador(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeProdutoAplicacao
    {
        public IdentidadeProdutoAplicacao(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeSecaoProdutoAplicacao
    {
        public IdentidadeSecaoProdutoAplicacao(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeSecaoControlador
    {
        public IdentidadeSecaoControlador(int valor) => Valor = valor;

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo
{
    public sealed record IdentidadeDispositivo
    {
        public IdentidadeDispositivo(int valor) => Valor = valor;

        public int Valor { get; }
    }

    /// <summary>
    /// Half of the key of IdentidadeFrotaAtividade, with the activity as the other half.
    /// </summary>
    public sealed record IdentidadeFrota
    {
        public IdentidadeFrota(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeVeiculo
    {
        public IdentidadeVeiculo(int valor) => Valor = valor;

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa
{
    /// <summary>
    /// Implemento records its company by this value, not by an object.
    /// </summary>
    public sealed record IdentidadeEmpresa
    {
        public IdentidadeEmpresa(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeFrenteTrabalho
    {
        public IdentidadeFrenteTrabalho(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeTurno
    {
        public IdentidadeTurno(int valor) => Valor = valor;

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento
{
    /// <summary>
    /// ToString gives the type and value, for example IdentidadeEventoAlarme { Valor = 12 }, so ids
    /// of different event kinds print apart.
    /// </summary>
    public sealed record IdentidadeEventoAlarme
    {
        public IdentidadeEventoAlarme(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeEventoGasto
    {
        public IdentidadeEventoGasto(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeEventoManutencao
    {
        public IdentidadeEventoManutencao(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeEventoOcupacao
    {
        public IdentidadeEventoOcupacao(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeEventoSensor
    {
        public IdentidadeEventoSensor(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeTipoEventoAlarme
    {
        public IdentidadeTipoEventoAlarme(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeTipoEventoGasto
    {
        public IdentidadeTipoEventoGasto(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeTipoEventoManutencao
    {
        public IdentidadeTipoEventoManutencao(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeTipoEventoOcupacao
    {
        public IdentidadeTipoEventoOcupacao(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeTipoEventoSensor
    {
        public IdentidadeTipoEventoSensor(int valor) => Valor = valor;

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento
{
    public sealed record IdentidadeMicroPlanejamento
    {
        public IdentidadeMicroPlanejamento(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadeOrdemServico
    {
        public IdentidadeOrdemServico(int valor) => Valor = valor;

        public int Valor { get; }
    }

    public sealed record IdentidadePlanejamento
    {
        public IdentidadePlanejamento(int valor) => Valor = valor;

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa
{
    /// <summary>
    /// Like the others, it is a single int with value equality and no validation.
    /// </summary>
    public sealed record IdentidadePessoa
    {
        public IdentidadePessoa(int valor) => Valor = valor;

        public int Valor { get; }
    }
}
