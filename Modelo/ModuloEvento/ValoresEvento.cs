namespace Solribex.Capacidade.Dominio.Estrutura.Modelo
{
    /// <summary>The unit in which an event's value is measured.</summary>
    public enum UnidadeMedida
    {
        Unidade,
        Hora,
        Litro,
        Quilometro,
    }

    /// <summary>The value an event takes when none is given.</summary>
    public sealed record ValorPadrao(float Valor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento
{
    /// <summary>How an occupation event type counts the time it takes.</summary>
    public enum ClassificacaoTipoEventoOcupacao
    {
        Produtiva,
        Improdutiva,
        Parada,
    }
}
