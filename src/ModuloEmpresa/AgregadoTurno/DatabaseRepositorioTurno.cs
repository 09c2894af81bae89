/*
 * Persists shift aggregates through the generic versioned repository, typed on Turno,
 * TurnoSnapshot and IdentidadeTurno. The constructor passes all of the CRUD factories, the
 * identity generator and the connection manager to the base. It turns the name factory into a
 * single stored query. Identity creation and name checks are the only logic added here; existence
 * checks come from the base.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoTurno;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoTurno
{
    internal sealed class DatabaseRepositorioTurno
        : BancoDadosRepositorioVersionadoComIdentidade<
                Turno,
                TurnoSnapshot,
                IdentidadeTurno>
            , RepositorioTurno
            , RepositorioLeituraTurno
    {
        /// <summary>
        /// Created once from the name factory and reused by every NomeExiste call. It takes the raw
        /// name string and returns a bool.
        /// </summary>
        readonly RepositoryQuery<string, bool> nameExistsQuery;

        public DatabaseRepositorioTurno(
            Int32IdentityGenerator<ByTypeIdentityScope<Turno>> identityGenerator,
            CreateTableFactory<Turno> createTableFactory,
            ExistsFactory<Turno, IdentidadeTurno> existsFactory,
            NameExistsFactory<Turno> nameExistsFactory,
            InsertOneEntityFactory<Turno> insertOneFactory,
            FindOneEntityFactory<TurnoSnapshot, IdentidadeTurno> findOneFactory,
            UpdateOneEntityFactory<TurnoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<TurnoSnapshot, IdentidadeTurno> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(
                 identityGenerator, 
                 createTableFactory,
                 existsFactory, insertOneFactory,
                 findOneFactory, updateOneFactory,
                 deleteOneFactory,
                 connectionManager)
        {
            nameExistsQuery = nameExistsFactory.Create();
        }


        public async Task<IdentidadeTurno> CriarNovaIdentidade(
            CancellationToken cancellationToken = default)
        {
            // Draws the next integer from the generator scoped to the Turno type, which the base
            // class holds after construction.
            var value = await IdentityGenerator.NextId(cancellationToken)
                                               .NoSync();

            return new IdentidadeTurno(value);
        }

        public Task<bool> NomeExiste(
            NomeEntidade nome, 
            CancellationToken cancellationToken = default)
        {
            // The query expects a string, so only the name's Valor is passed.
            return nameExistsQuery.Execute(nome.Valor,
                                           cancellationToken);
        }

        Task<bool> RepositorioLeituraTurno.Existe(
            IdentidadeTurno identidade,
            CancellationToken cancellationToken)
        {
            // Satisfies the read interface by delegating to the inherited Existe, so both
            // interfaces use a single lookup.
            return Existe(identidade, cancellationToken);
        }
    }
}
