namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto
{
    /// <summary>The dosage of a recipe's product.</summary>
    public sealed record Dosagem(float Valor);

    /// <summary>An amount of product.</summary>
    public sealed record QuantidadeProduto(float Valor);
}
