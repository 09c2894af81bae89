/*
 * Stores and loads TipoAtividade aggregates in a database by extending a versioned repository base
 * class and handing it the query factories it needs. The class adds three things on top of the
 * base: new identities from a per-type Int32 generator, a name-existence check, and an existence
 * check for the read interface. It implements both the write interface RepositorioTipoAtividade
 * and the read interface RepositorioLeituraTipoAtividade, so one instance can serve either role.
 * The only state it keeps itself is the name query, which is built once in the constructor.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoTipoAtividade;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoTipoAtividade
{
    internal sealed class DatabaseRepositorioTipoAtividade : BancoDadosRepositorioVersionadoComIdentidade<TipoAtividade,
                                                                 TipoAtividadeSnapshot,
                                                                 IdentidadeTipoAtividade>,
                                                             RepositorioTipoAtividade,
                                                             RepositorioLeituraTipoAtividade
    {
        /// <summary>
        /// Built from the factory once and reused by every NomeExiste call; it takes the raw name
        /// string and returns whether a row with that name exists.
        /// </summary>
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        /// <summary>
        /// Every factory except nameExistsFactory is passed straight to the base class, which owns
        /// create, exists, insert, find, update and delete; nameExistsFactory is used only here.
        /// </summary>
        public DatabaseRepositorioTipoAtividade(Int32IdentityGenerator<ByTypeIdentityScope<TipoAtividade>> identityGenerator,
                                                    CreateTableFactory<TipoAtividade> createTableFactory,
                                                    ExistsFactory<TipoAtividade, IdentidadeTipoAtividade> existsFactory,
                                                    NameExistsFactory<TipoAtividade> nameExistsFactory,
                                                    InsertOneEntityFactory<TipoAtividade> insertOneFactory,
                                                    FindOneEntityFactory<TipoAtividadeSnapshot, IdentidadeTipoAtividade> findOneFactory,
                                                    UpdateOneEntityFactory<TipoAtividadeSnapshot> updateOneFactory,
                                                    DeleteOneEntityFactory<TipoAtividadeSnapshot, IdentidadeTipoAtividade> deleteOneFactory,
                                                    ConnectionManager connectionManager)
            : base(identityGenerator,
                   createTableFactory,
                   existsFactory,
                   insertOneFactory,
                   findOneFactory,
                   updateOneFactory,
                   deleteOneFactory,
                   connectionManager)
        {
            // Create runs once per repository instance, so the query object lives as long as the
            // repository does.
            this.nameExistsQuery = nameExistsFactory.Create();
        }

        public async Task<IdentidadeTipoAtividade> CriarNovaIdentidade(CancellationToken cancellationToken = default)
        {
            // The generator is scoped by TipoAtividade type, so the numbers it returns are
            // separate from those handed out for other entity types.
            var identidade = await IdentityGenerator.NextId(cancellationToken)
                                                    .NoSync();

            return new IdentidadeTipoAtividade(identidade);
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default)
        {
            // Only the unwrapped string nome.Valor reaches the query, so matching rules such as
            // case and spacing are whatever the query applies.
            return nameExistsQuery.Execute(nome.Valor, cancellationToken);
        }

        /// <summary>
        /// This is an explicit interface implementation, reachable only through a
        /// RepositorioLeituraTipoAtividade reference; it forwards to the base Existe, so both
        /// interfaces run the same exists query.
        /// </summary>
        Task<bool> RepositorioLeituraTipoAtividade.Existe(IdentidadeTipoAtividade identidade, CancellationToken cancellationToken)
        {
            return base.Existe(identidade, cancellationToken);
        }
    }
}
