// Stand-in for the maker's framework: written from its callers in src/, not the original.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Solribex
{
    /// <summary>The "no value" type of requests and commands that take nothing.</summary>
    public struct Void { }

    public static class _ThreadingExtensions
    {
        /// <summary>Awaits without coming back to the caller's synchronization context.</summary>
        public static ConfiguredTaskAwaitable NoSync(this Task task) => task.ConfigureAwait(false);

        public static ConfiguredTaskAwaitable<T> NoSync<T>(this Task<T> task) => task.ConfigureAwait(false);
    }

    public static class EnumerableExtensions
    {
        public static IEnumerable<T> OrEmptyIfNull<T>(this IEnumerable<T> source) => source ?? Enumerable.Empty<T>();

        /// <summary>Compares a source sequence with another by equality.</summary>
        public static Difference<T> Difference<T>(this IEnumerable<T> source, IEnumerable<T> other)
        {
            var sourceList = source.OrEmptyIfNull().ToList();
            var otherList = other.OrEmptyIfNull().ToList();
            return new Difference<T>(otherList.Where(e => !sourceList.Contains(e)).ToArray(), sourceList.Where(e => !otherList.Contains(e)).ToArray());
        }
    }

    public sealed class Difference<T>
    {
        public Difference(IReadOnlyList<T> elementsNotInSource, IReadOnlyList<T> elementsOnlyInSource)
        {
            ElementsNotInSource = elementsNotInSource;
            ElementsOnlyInSource = elementsOnlyInSource;
        }

        public IReadOnlyList<T> ElementsNotInSource { get; }

        public IReadOnlyList<T> ElementsOnlyInSource { get; }
    }
}

namespace Solribex.Validation
{
    public static class Requires
    {
        public static T NotNull<T>(T value, string parameterName) where T : class =>
            value ?? throw new ArgumentNullException(parameterName);
    }

    public static class Verify
    {
        /// <summary>Throws when the condition fails; the arguments name what failed, after the message.</summary>
        public static void Operation(bool condition, string message, params object[] args)
        {
            if (!condition) { throw new InvalidOperationException(args.Length == 0 ? message : $"{message} ({string.Join(", ", args)})"); }
        }
    }

    public static class Assumes
    {
        public static void NotNull<T>(T value)
        {
            if (value == null) { throw new InvalidOperationException("An assumed value is null."); }
        }
    }

    public static class Report
    {
        public static void If(bool condition)
        {
            if (condition) { throw new InvalidOperationException("A reported condition holds."); }
        }
    }
}
