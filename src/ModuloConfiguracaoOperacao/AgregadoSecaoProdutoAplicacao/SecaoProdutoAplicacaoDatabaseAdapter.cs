/*
 * Converts product-application sections between database rows and domain objects, in the same
 * shape as the controller-section adapter but with the product application as the owning key.
 * FromDataReader reads each named column, wraps the values in identity, name and Metre types, and
 * returns a snapshot that carries the row's version. Three ToDbParameters overloads emit named
 * parameters for an identity, a section or a snapshot. The snapshot overload casts to the section
 * type, so both produce the same list.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using NomeEntidade=Solribex.Dominio.Modelo.NomeEntidade;
using Solribex.Infrastructure.Database.DataTransfer;
using SecaoProdutoAplicacao=Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao.SecaoProdutoAplicacao;
using MappedDbDataReaderExtensions=Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;
using Metre=Solribex.Mathematics.Model.Dimensions.Length.Metre;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSecaoProdutoAplicacao
{
    internal sealed class SecaoProdutoAplicacaoDatabaseAdapter : DatabaseAdapter<SecaoProdutoAplicacaoSnapshot>, ObjectToDatabaseAdapter<SecaoProdutoAplicacao>, ObjectToDatabaseAdapter<IdentidadeSecaoProdutoAplicacao>
    {
        public SecaoProdutoAplicacaoSnapshot FromDataReader
        (
            MappedDbDataReader reader
        )
        {
            // The section's own key and its parent product-application key are read from two
            // different integer columns; mixing them up would attach the section to the wrong
            // parent.
            var identidade = new IdentidadeSecaoProdutoAplicacao
            (
                reader.GetInt32("idproductapplicationsection")
            );

            var identidadeProdutoAplicacao = new IdentidadeProdutoAplicacao
            (
                reader.GetInt32("idproductapplication")
            );

            // A null name column is not accepted here; NomeEntidade is only built from a non-null
            // string.
            var nome = new NomeEntidade
            (
                reader.GetNotNullString("name")
            );

            // The offsets are kept as bare floats and reach the snapshot untouched; only width is
            // given the Metre unit type.
            var deslocamentoX = reader.GetFloat("x_displacement");

            var deslocamentoY = reader.GetFloat("y_displacement");

            var largura = new Metre
            (
                reader.GetFloat("width")
            );

            // The row version is passed only to the snapshot, which carries it for optimistic
            // locking; it is not part of the domain section.
            var version = MappedDbDataReaderExtensions.GetEntityVersion(reader, "version");

            return new SecaoProdutoAplicacaoSnapshot
            (
                identidade,
                identidadeProdutoAplicacao,
                nome,
                deslocamentoX,
                deslocamentoY,
                largura,
                version
            );
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters
        (
            IdentidadeSecaoProdutoAplicacao value
        )
        {
            // This overload yields a single key parameter, which is enough for operations that
            // address a row by identity alone.
            yield return new DbParameterDefinition
            (
                "idproductapplicationsection",
                value.Valor
            );
        }

        /// <summary>
        /// Parameters come out lazily in this order: identity, product, name, X offset, Y offset,
        /// width. The identity is reused from the overload above so the key column name is defined
        /// in one place.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters
        (
            SecaoProdutoAplicacao value
        )
        {
            foreach (var parameterDefinition in ToDbParameters(value.Identidade))
            {
                yield return parameterDefinition;
            }

            // Only the parent's integer value is sent, matching the idproductapplication column
            // that FromDataReader reads back.
            yield return new DbParameterDefinition("idproductapplication", value.ProdutoAplicacao.Valor);

            yield return new DbParameterDefinition("name", value.Nome.Valor);

            yield return new DbParameterDefinition("x_displacement", value.DeslocamentoX);

            yield return new DbParameterDefinition("y_displacement", value.DeslocamentoY);

            // Metre.Value is sent as the raw number, so storing and reloading a width keeps the
            // same float.
            yield return new DbParameterDefinition("width", value.Largura.Value);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters
        (
            SecaoProdutoAplicacaoSnapshot value
        )
        {
            // Casting to the base type gives the same parameters as a plain section, so the
            // version is left out of this list.
            return ToDbParameters((SecaoProdutoAplicacao)value);
        }
    }
}
