// Stand-in for the maker's framework: written from its callers in src/, not the original.
// Hands on to Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace Solribex.Infrastructure.DependencyInversion
{
    /// <summary>A set of registrations a host composes into one service provider.</summary>
    public abstract class ContainerBuilder
    {
        public abstract void Register(IServiceCollection services);

        public static IServiceProvider BuildServiceProvider(params ContainerBuilder[] builders)
        {
            var services = new ServiceCollection();
            foreach (var builder in builders) { builder.Register(services); }
            return services.BuildServiceProvider();
        }
    }

    public sealed class ContainerRegistration
    {
        public ContainerRegistration(Type serviceType, Action<IServiceCollection> apply)
        {
            ServiceType = serviceType;
            Apply = apply;
        }

        public Type ServiceType { get; }

        public Action<IServiceCollection> Apply { get; }
    }

    public class ImmutableContainerBuilder : ContainerBuilder
    {
        private readonly IEnumerable<ContainerRegistration> registrations;
        private readonly IEnumerable<ContainerBuilder> builders;
        private readonly bool ignoreDuplicates;

        public ImmutableContainerBuilder(IEnumerable<ContainerRegistration> registrations, bool ignoreDuplicates = false)
        {
            this.registrations = registrations;
            this.ignoreDuplicates = ignoreDuplicates;
        }

        public ImmutableContainerBuilder(IEnumerable<ContainerBuilder> builders) => this.builders = builders;

        public override void Register(IServiceCollection services)
        {
            foreach (var builder in builders ?? Enumerable.Empty<ContainerBuilder>()) { builder.Register(services); }
            foreach (var registration in registrations ?? Enumerable.Empty<ContainerRegistration>())
            {
                if (services.Any(d => d.ServiceType == registration.ServiceType))
                {
                    if (ignoreDuplicates) { continue; }
                    throw new InvalidOperationException($"{registration.ServiceType} is registered twice.");
                }
                registration.Apply(services);
            }
        }

        /// <summary>Registers T as one singleton, resolved under T and under every interface it implements.</summary>
        protected static ContainerRegistration CreateSingleton<T>() where T : class =>
            new ContainerRegistration(typeof(T), services =>
            {
                services.AddSingleton<T>();
                foreach (var contract in typeof(T).GetInterfaces())
                {
                    services.AddSingleton(contract, provider => provider.GetRequiredService<T>());
                }
            });

        /// <summary>As <see cref="CreateSingleton{T}()"/>, built by the given factory; a null factory lets the container build it.</summary>
        protected static ContainerRegistration CreateSingleton<T>(Func<IServiceProvider, T> factory) where T : class =>
            factory == null ? CreateSingleton<T>() : new ContainerRegistration(typeof(T), services =>
            {
                services.AddSingleton(factory);
                foreach (var contract in typeof(T).GetInterfaces())
                {
                    services.AddSingleton(contract, provider => provider.GetRequiredService<T>());
                }
            });
    }
}
