using System.Globalization;

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo
{
    /// <summary>A language, by its culture name (for example "pt-BR").</summary>
    public sealed record Idioma
    {
        public Idioma(string cultura) => Cultura = CultureInfo.GetCultureInfo(cultura);

        public CultureInfo Cultura { get; }
    }
}
