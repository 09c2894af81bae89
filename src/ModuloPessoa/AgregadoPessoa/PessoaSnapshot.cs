/*
 * Extends the person aggregate with the EntityVersion read from the row's version column. The
 * adapter builds it from a data reader, and the repository works with it on its find, update and
 * delete paths, so the version travels with the entity's state.
 */
using System;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa.AgregadoPessoa
{
    // This class represents a wrapper instance that implements OptimisticallyLocked interface
    // Should be used just on Persistence.
    internal sealed class PessoaSnapshot : Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa, OptimisticallyLocked
    {
        /// <summary>
        /// Forwards every argument except version to the Pessoa constructor unchanged.
        /// </summary>
        public PessoaSnapshot(IdentidadePessoa identidade, NomeEntidade nome, IdentidadeEmpresa empresa, NivelAcesso nivelAcesso, CredencialPessoa credencial, ControleAcessoPessoa controleAcesso, Idioma idioma, DateTime dataCadastro, DateTime? dataUltimoAcesso, EntityVersion version)
            : base(identidade, nome, empresa, nivelAcesso, credencial, controleAcesso, idioma, dataCadastro, dataUltimoAcesso)
        {
            this.Version = version;
        }

        /// <summary>
        /// Set only in the constructor, so the version stays the one read from the row.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
