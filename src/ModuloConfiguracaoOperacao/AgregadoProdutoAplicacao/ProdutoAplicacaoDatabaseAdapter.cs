/*
 * Converts between database rows and application-product objects. FromDataReader builds a
 * ProdutoAplicacaoSnapshot from the idproductapplication, idoperationconfiguration, name and
 * version columns. Three ToDbParameters overloads serve an identity, a ProdutoAplicacao and a
 * snapshot. The wider overloads reuse the narrower ones, so the identity parameter name is defined
 * in one place.
 */
using System.Collections.Generic;

using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;

using static Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao
{
    internal sealed class ProdutoAplicacaoDatabaseAdapter : DatabaseAdapter<ProdutoAplicacaoSnapshot>,
                                                            DatabaseToObjectAdapter<ProdutoAplicacaoSnapshot>,
                                                            ObjectToDatabaseAdapter<ProdutoAplicacaoSnapshot>,
                                                            ObjectToDatabaseAdapter<Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao>,
                                                            ObjectToDatabaseAdapter<IdentidadeProdutoAplicacao>
    {
        /// <summary>
        /// The version is read here but never written back by ToDbParameters. A null name column
        /// fails in GetNotNullString instead of producing an empty name.
        /// </summary>
        public ProdutoAplicacaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            return new ProdutoAplicacaoSnapshot(new IdentidadeProdutoAplicacao(reader.GetInt32("idproductapplication")),
                                                new IdentidadeConfiguracaoOperacao(reader.GetInt32("idoperationconfiguration")),
                                                new NomeEntidade(reader.GetNotNullString("name")),
                                                reader.GetEntityVersion("version"));
        }

        /// <summary>
        /// Yields exactly one parameter; its name matches the identity column read in
        /// FromDataReader, and the full-object overload starts with it.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeProdutoAplicacao value)
        {
            yield return new DbParameterDefinition("idproductapplication", value.Valor);
        }

        /// <summary>
        /// The identity parameter always comes first, followed by the configuration identity and
        /// the name.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao value)
        {
            // This method is lazy: value's properties are read only when the caller enumerates, so
            // a change to value made before enumeration shows up in the parameters.
            foreach (var record in ToDbParameters(value.Identidade))
            {
                yield return record;
            }
            // The configuration and the name are written as their unwrapped values.
            yield return new DbParameterDefinition("idoperationconfiguration", value.ConfiguracaoOperacao.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ProdutoAplicacaoSnapshot value)
        {
            // The cast selects the ProdutoAplicacao overload; without it, overload resolution
            // would choose this snapshot overload again and recurse without end.
            return ToDbParameters((Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoProdutoAplicacao.ProdutoAplicacao)value);
        }
    }
}
