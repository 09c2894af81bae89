/*
 * Converts recipes between database rows and domain objects. A row becomes a ReceitaSnapshot built
 * from its id, name and version columns. Parameters can come from a bare identity (idrecipe only),
 * from a Receita (idrecipe and name), or from a snapshot, which reuses the Receita overload. The
 * version column is read here but never written by this adapter.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoReceita;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Model;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoReceita
{
    internal sealed class ReceitaDatabaseAdapter : DatabaseAdapter<ReceitaSnapshot>,
        DatabaseToObjectAdapter<ReceitaSnapshot>,
        ObjectToDatabaseAdapter<ReceitaSnapshot>,
        ObjectToDatabaseAdapter<Receita>,
        ObjectToDatabaseAdapter<IdentidadeReceita>
    {
        /// <summary>
        /// Recipe items are not read from this row. The snapshot starts with placeholder items
        /// until RestaurarItems supplies the real ones.
        /// </summary>
        public ReceitaSnapshot FromDataReader(MappedDbDataReader reader)
        {
            return new ReceitaSnapshot(
                identidade: new IdentidadeReceita(
                    valor: reader.GetInt32("idrecipe")
                ),
                nome:  new NomeEntidade(
                    valor: reader.GetNotNullString("name")
                ),
                version: reader.GetEntityVersion("version")
            );
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeReceita value)
        {
            yield return new DbParameterDefinition("idrecipe", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Receita value)
        {
            yield return new DbParameterDefinition("idrecipe", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
        }

        /// <summary>
        /// The cast sends a snapshot down the Receita path, so its parameters match those of a
        /// plain recipe and leave out Version.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ReceitaSnapshot value) => ToDbParameters((Receita)value);
    }
}
