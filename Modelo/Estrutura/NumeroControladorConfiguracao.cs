namespace Solribex.Capacidade.Dominio.Estrutura.Modelo
{
    /// <summary>The number of a controller in an operation set-up.</summary>
    public sealed record NumeroControladorConfiguracao(short Valor);
}
