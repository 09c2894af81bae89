/*
 * Stores and loads company aggregates in the database by reusing the versioned-with-identity base
 * class for table creation, existence checks, and single-entity insert, find, update and delete.
 * On top of that it allocates new identities and checks whether a name is already taken. The base
 * receives its factories and the shared connection manager, and the name-exists factory is used
 * here. One object serves both the write-side RepositorioEmpresa and the read-only
 * RepositorioLeituraEmpresa contracts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.IdentityGeneration;
using Solribex.Domain.Infrastructure.IdentityGeneration;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoEmpresa
{
    internal sealed class DatabaseRepositorioEmpresa : BancoDadosRepositorioVersionadoComIdentidade<Empresa, EmpresaSnapshot, IdentidadeEmpresa>, RepositorioEmpresa, RepositorioLeituraEmpresa
    {
        private readonly RepositoryQuery<string, bool> nameExistsQuery;

        /// <summary>
        /// The name-exists query is built once here and reused by every NomeExiste call.
        /// </summary>
        public DatabaseRepositorioEmpresa(Int32IdentityGenerator<ByTypeIdentityScope<Empresa>> identityGenerator, CreateTableFactory<Empresa> createTableFactory, ExistsFactory<Empresa, IdentidadeEmpresa> existsFactory, NameExistsFactory<Empresa> nameExistsFactory, InsertOneEntityFactory<Empresa> insertOneFactory, FindOneEntityFactory<EmpresaSnapshot, IdentidadeEmpresa> findOneFactory, UpdateOneEntityFactory<EmpresaSnapshot> updateOneFactory, DeleteOneEntityFactory<EmpresaSnapshot, IdentidadeEmpresa> deleteOneFactory, ConnectionManager connectionManager) : base(identityGenerator, createTableFactory, existsFactory, insertOneFactory, findOneFactory, updateOneFactory, deleteOneFactory, connectionManager) => nameExistsQuery = nameExistsFactory.Create();

        public async Task<IdentidadeEmpresa> CriarNovaIdentidade(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Identifiers come from an Int32 generator scoped to the Empresa type and are wrapped
            // in the domain identity.
            int value = await IdentityGenerator.NextId(cancellationToken).NoSync();
            return new IdentidadeEmpresa(value);
        }

        public Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default(CancellationToken)) => nameExistsQuery.Execute(nome.Valor, cancellationToken);

        /// <summary>
        /// Maps the read interface's Existe onto the inherited Existe. An explicit interface member
        /// can't be called by simple name inside the class, so this call does not recurse.
        /// </summary>
        Task<bool> RepositorioLeituraEmpresa.Existe(IdentidadeEmpresa identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
    }
}
