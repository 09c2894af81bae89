/*
 * Converts controller sections between database rows and domain objects. FromDataReader reads each
 * column by name, wraps the values in identity, name and length types, and returns a snapshot that
 * also carries the row's version. The ToDbParameters overloads turn an identity, a section or a
 * snapshot into named parameters that use the same column names. The snapshot overload and the
 * section overload share one parameter list, and the section list takes its key parameter from the
 * identity overload.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using NomeEntidade=Solribex.Dominio.Modelo.NomeEntidade;
using Solribex.Infrastructure.Database.DataTransfer;
using SecaoControlador=Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoControlador.SecaoControlador;
using MappedDbDataReaderExtensions=Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;
using Metre=Solribex.Mathematics.Model.Dimensions.Length.Metre;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSecaoControlador
{
    internal sealed class SecaoControladorDatabaseAdapter : DatabaseAdapter<SecaoControladorSnapshot>, ObjectToDatabaseAdapter<SecaoControlador>, ObjectToDatabaseAdapter<IdentidadeSecaoControlador>
    {
        public SecaoControladorSnapshot FromDataReader
        (
            MappedDbDataReader reader
        )
        {
            // These column names must match the ones ToDbParameters emits, or a row written by
            // this adapter will not read back.
            var identidadeSecaoControlador = new IdentidadeSecaoControlador
            (
                reader.GetInt32("idcontrollersection")
            );

            var identidadeControlador = new IdentidadeControlador
            (
                reader.GetInt32("idcontroller")
            );

            var nome = new NomeEntidade
            (
                reader.GetNotNullString("name")
            );

            // Both displacements stay plain floats, while width alone is wrapped in a Metre.
            var deslocamentoX = reader.GetFloat("x_displacement");

            var deslocamentoY = reader.GetFloat("y_displacement");

            var largura = new Metre
            (
                reader.GetFloat("width")
            );

            // The version is called through the extension class directly; it ends up only on the
            // snapshot, for optimistic locking.
            var version = MappedDbDataReaderExtensions.GetEntityVersion(reader, "version");

            return new SecaoControladorSnapshot
            (
                identidadeSecaoControlador,
                identidadeControlador,
                nome,
                deslocamentoX,
                deslocamentoY,
                largura,
                version
            );
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters
        (
            IdentidadeSecaoControlador value
        )
        {
            // Only the key column is emitted, which is all an identity-based lookup or delete
            // needs.
            yield return new DbParameterDefinition
            (
                "idcontrollersection",
                value.Valor
            );
        }

        /// <summary>
        /// Order: key, controller, name, X offset, Y offset, width. Name is taken from Nome.Valor and width
        /// from Largura.Value as raw values.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters
        (
            SecaoControlador value
        )
        {
            // Because the method is an iterator, nothing is read from value until the caller
            // enumerates the sequence.
            foreach (var parameterDefinition in ToDbParameters(value.Identidade))
            {
                yield return parameterDefinition;
            }

            yield return new DbParameterDefinition("idcontroller", value.Controlador.Valor);

            yield return new DbParameterDefinition("name", value.Nome.Valor);

            yield return new DbParameterDefinition("x_displacement", value.DeslocamentoX);

            yield return new DbParameterDefinition("y_displacement", value.DeslocamentoY);

            // Writing the raw float lets the width round-trip with FromDataReader, which rebuilds
            // it as new Metre(GetFloat("width")).
            yield return new DbParameterDefinition("width", value.Largura.Value);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters
        (
            SecaoControladorSnapshot value
        )
        {
            // This upcast reuses the section list, so a snapshot's Version is never emitted as a
            // parameter by this adapter.
            return ToDbParameters((SecaoControlador)value);
        }
    }
}
