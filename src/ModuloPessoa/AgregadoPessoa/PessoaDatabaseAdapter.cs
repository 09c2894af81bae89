/*
 * Converts between person rows and objects, with every column keyed by the PessoaTableMapping name
 * constants. Reading a row builds a PessoaSnapshot that also carries the row version. Writing
 * turns a Pessoa, or a snapshot cast to Pessoa, into one parameter per data column, and an
 * identity into a single key parameter. The access level is stored as the enum member name through
 * ToString and read back with Enum.Parse, so renaming a member breaks rows that are already
 * stored.
 */
using System;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.Infraestrutura;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.Infraestrutura.StaticAdapters;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Validation;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa.AgregadoPessoa
{
    internal sealed class PessoaDatabaseAdapter : DatabaseAdapter<PessoaSnapshot>,
        DatabaseToObjectAdapter<PessoaSnapshot>,
        ObjectToDatabaseAdapter<PessoaSnapshot>,
        ObjectToDatabaseAdapter<Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa>,
        ObjectToDatabaseAdapter<IdentidadePessoa>
    {
        public PessoaSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Access level and language are read first because they need checks or null handling
            // before the snapshot is built.
            string nivelAcessoPersistido = reader.GetNotNullString(PessoaTableMapping.NivelAcesso);
            string idiomaValor = reader.GetString(PessoaTableMapping.Idioma);

            // This nullable read feeds only the assertion below; the constructor argument reads
            // the column again with the not-null variant.
            DateTime? dataCadastro = DateTimeAdapter.FromDataReader(reader, PessoaTableMapping.DataCadastro);
            Assumes.NotNull(nivelAcessoPersistido);
            Assumes.NotNull(dataCadastro);

            // Argument order must match the PessoaSnapshot constructor. Enum.Parse throws on a
            // stored name that has no matching NivelAcesso member.
            return new PessoaSnapshot(
                new IdentidadePessoa(reader.GetInt32(PessoaTableMapping.Identidade)),
                new NomeEntidade(reader.GetNotNullString(PessoaTableMapping.Nome)),
                new IdentidadeEmpresa(reader.GetInt32(PessoaTableMapping.Empresa)),
                (NivelAcesso)Enum.Parse(typeof(NivelAcesso), nivelAcessoPersistido),
                new CredencialPessoa(
                    new LoginUsuario(reader.GetNotNullString(PessoaTableMapping.Login)),
                    new SenhaUsuario(reader.GetNotNullString(PessoaTableMapping.Senha))),
                new ControleAcessoPessoa(
                    reader.GetBoolean(PessoaTableMapping.Bloqueado),
                    reader.GetInt32(PessoaTableMapping.NumeroTentativas)),
                idiomaValor == null ? null : new Idioma(idiomaValor),
                DateTimeAdapter.FromDataReaderNotNull(reader, PessoaTableMapping.DataCadastro),
                DateTimeAdapter.FromDataReader(reader, PessoaTableMapping.UltimoAcesso),
                reader.GetEntityVersion(PessoaTableMapping.Version));
        }

        /// <summary>
        /// Produces only the key parameter, for statements that address a single row by identity.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa.IdentidadePessoa value)
        {
            yield return new DbParameterDefinition(PessoaTableMapping.Identidade, value.Valor);
        }

        /// <summary>
        /// Emits eleven parameters, one per mapped column except version. A null credential or
        /// access control writes null for login and password, or for locked and fail count, even
        /// though the mapping declares those columns alongside the required ones.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa value)
        {
            yield return new DbParameterDefinition(PessoaTableMapping.Identidade, value.Identidade.Valor);
            yield return new DbParameterDefinition(PessoaTableMapping.Nome, value.Nome.Valor);
            yield return new DbParameterDefinition(PessoaTableMapping.Empresa, value.Empresa.Valor);
            // Writes the member name, which is the same text FromDataReader passes to Enum.Parse.
            yield return new DbParameterDefinition(PessoaTableMapping.NivelAcesso, value.NivelAcesso.ToString());
            yield return new DbParameterDefinition(PessoaTableMapping.Login, value.Credencial?.Login.Valor);
            yield return new DbParameterDefinition(PessoaTableMapping.Senha, value.Credencial?.Senha.Valor);
            yield return new DbParameterDefinition(PessoaTableMapping.Bloqueado, value.ControleAcesso?.Bloqueado);
            yield return new DbParameterDefinition(PessoaTableMapping.NumeroTentativas, value.ControleAcesso?.NumeroTentativas);
            // Stores the culture name, such as "pt-BR", and a null language becomes a null
            // parameter, matching the null check on read.
            yield return new DbParameterDefinition(PessoaTableMapping.Idioma, value.Idioma?.Cultura.Name);
            yield return DateTimeAdapter.ToDbParameter(PessoaTableMapping.DataCadastro, value.DataCadastro);
            yield return DateTimeAdapter.ToDbParameter(PessoaTableMapping.UltimoAcesso, value.DataUltimoAcesso);
        }

        /// <summary>
        /// A snapshot is a Pessoa, so this cast reuses the full column list; the version column is
        /// not among the emitted parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(PessoaSnapshot value)
            => this.ToDbParameters((Capacidade.Dominio.Campo.Modelo.ModuloPessoa.AgregadoPessoa.Pessoa)value);


    }
}
