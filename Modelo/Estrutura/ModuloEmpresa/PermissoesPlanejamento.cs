namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa
{
    /// <summary>Whether a work front may plan.</summary>
    public enum PermissaoPlanejamento
    {
        SemPermissao,
        Permitido,
    }

    /// <summary>Whether a work front may see the planning.</summary>
    public enum PermissaoVisualizacaoPlanejamento
    {
        SemPermissao,
        Permitido,
    }
}
