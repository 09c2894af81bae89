// Stand-in for the maker's framework: the builder a host composes beside the field model's builders.
using Microsoft.Extensions.DependencyInjection;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.Sql;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Infrastructure
{
    /// <summary>Registers the database (an SQLite connection string such as "Data Source=file.db"), the identity generators and the factories.</summary>
    public sealed class DatabaseContainerBuilder : ContainerBuilder
    {
        private readonly string connectionString;

        public DatabaseContainerBuilder(string connectionString) => this.connectionString = connectionString;

        public override void Register(IServiceCollection services)
        {
            services.AddSingleton(new ConnectionManager(connectionString));
            services.AddSingleton<BuilderTemplate>();
            foreach (var open in new[]
            {
                typeof(Int32IdentityGenerator<>), typeof(CreateTableFactory<>), typeof(ExistsFactory<,>), typeof(NameExistsFactory<>),
                typeof(ShortNameExistsFactory<>), typeof(InsertOneFactory<>), typeof(DeleteOneFactory<,>), typeof(NonPagedFindAllWithDynamicCriteriaFactory<>),
                typeof(CountAllByDynamicCriteriaFactory<>), typeof(InsertOneEntityFactory<>), typeof(FindOneEntityFactory<,>),
                typeof(UpdateOneEntityFactory<>), typeof(DeleteOneEntityFactory<,>),
            })
            {
                services.AddSingleton(open, open);
            }
        }
    }
}
