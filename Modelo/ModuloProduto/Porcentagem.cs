namespace Solribex.Capacidade.Dominio.Estrutura.Modelo
{
    /// <summary>A percentage, from 0 to 100; compared by value.</summary>
    public sealed record Porcentagem
    {
        public static readonly Porcentagem Cem = new Porcentagem(100f);

        public Porcentagem(float valor) => Valor = valor;

        public float Valor { get; }
    }
}
