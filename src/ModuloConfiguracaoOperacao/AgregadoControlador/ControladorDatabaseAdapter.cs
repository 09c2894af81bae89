/*
 * Converts between database rows and controller objects. FromDataReader builds a versioned
 * ControladorSnapshot from one row, and the ToDbParameters overloads turn an identity, a
 * Controlador or a snapshot into named parameters. The Controlador overload reuses the identity
 * overload, and the snapshot overload reuses the Controlador one. As a result all three share one
 * parameter name for the identity, and the parameter names match the columns read back.
 */
using System.Collections.Generic;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoControlador;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;

using static Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoControlador
{
    internal sealed class ControladorDatabaseAdapter : DatabaseAdapter<ControladorSnapshot>,
                                                       DatabaseToObjectAdapter<ControladorSnapshot>,
                                                       ObjectToDatabaseAdapter<ControladorSnapshot>,
                                                       ObjectToDatabaseAdapter<Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoControlador.Controlador>,
                                                       ObjectToDatabaseAdapter<IdentidadeControlador>
    {
        public ControladorSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // controlling_number is read as a 16-bit value while both identities are 32-bit. The
            // version column goes only into the snapshot, not into the domain fields.
            return new ControladorSnapshot(new IdentidadeControlador(reader.GetInt32("idcontroller")),
                                           new IdentidadeSecaoProdutoAplicacao(reader.GetInt32("idproductapplicationsection")),
                                           new NomeEntidade(reader.GetNotNullString("name")),
                                           new NumeroControladorConfiguracao(reader.GetInt16("controlling_number")),
                                           reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeControlador value)
        {
            yield return new DbParameterDefinition("idcontroller", value.Valor);
        }

        /// <summary>
        /// Emits the identity, then the section identity, then the controlling number, then the
        /// name.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoControlador.Controlador value)
        {
            // As an iterator, this reads nothing from value until the caller enumerates the
            // sequence.
            foreach (var record in ToDbParameters(value.Identidade))
            {
                yield return record;
            }
            yield return new DbParameterDefinition("idproductapplicationsection", value.SecaoProdutoAplicacao.Valor);
            yield return new DbParameterDefinition("controlling_number", value.NumeroControlador.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ControladorSnapshot value)
        {
            // The cast makes overload resolution pick the Controlador overload; without it the
            // call would bind to this method again and recurse forever. The version is therefore
            // not among the emitted parameters.
            return ToDbParameters((Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoControlador.Controlador)value);
        }
    }
}
