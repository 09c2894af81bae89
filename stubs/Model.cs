// Stand-in for the maker's framework: written from its callers in src/, not the original.
using System;

namespace Solribex.Dominio.Modelo
{
    public sealed record NomeEntidade
    {
        public NomeEntidade(string valor) => Valor = valor;

        public string Valor { get; }
    }

    public sealed record NomeCurtoEntidade
    {
        public NomeCurtoEntidade(string valor) => Valor = valor;

        public string Valor { get; }
    }

    /// <summary>A boundary, as the bytes of its shape.</summary>
    public sealed class Geometria
    {
        public Geometria(byte[] valor) => Valor = valor;

        public byte[] Valor { get; }
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Time
{
    public sealed record Millisecond(double Value);

    public readonly record struct Second(double Value);
}

namespace Solribex.Mathematics.Model.Dimensions.Length
{
    public readonly record struct Metre(double Value);
}

namespace Solribex.Mathematics.Model.Dimensions.Speed
{
    public readonly record struct KilometrePerHour(double Value);
}

namespace Solribex.Mathematics.Model.Dimensions.Power
{
    public readonly record struct Horsepower(double Value);
}

namespace Solribex.Mathematics.Model.Dimensions.Area
{
    public readonly record struct Hectare(double Value);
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
