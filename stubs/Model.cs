// Stand-in for the maker's framework: written from its callers in src/, not the original.
using System;

namespace Solribex.Dominio.Modelo
{
    public sealed record NomeEntidade(string Valor);

    public sealed record NomeCurtoEntidade(string Valor);
}

namespace Solribex.Mathematics.Model.Dimensions.Time
{
    public sealed record Millisecond(double Value);
}

namespace Solribex.Mathematics.Model.TimeDate
{
    using Solribex.Mathematics.Model.Dimensions.Time;

    /// <summary>A time of day, as the time elapsed since midnight.</summary>
    public sealed record TimeOfDay(Millisecond TotalMilliseconds)
    {
        public static TimeOfDay FromTimeElapsedFromMidnight(Millisecond elapsed) => new TimeOfDay(elapsed);
    }
}
