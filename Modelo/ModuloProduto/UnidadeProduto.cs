namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto
{
    /// <summary>The unit a product is measured in, as its text (such as "L" or "kg").</summary>
    public sealed record UnidadeProduto(string Valor);
}
