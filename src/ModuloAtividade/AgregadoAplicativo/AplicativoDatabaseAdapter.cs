/*
 * Converts the Aplicativo aggregate to and from database data. FromDataReader rebuilds a versioned
 * AplicativoSnapshot from the idapp, name and version columns. The ToDbParameters overloads turn
 * an identity, an entity or a snapshot into named parameters. The names read back match the names
 * written.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAplicativo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoAplicativo
{
    internal sealed class AplicativoDatabaseAdapter
        : DatabaseAdapter<AplicativoSnapshot>,
            ObjectToDatabaseAdapter<Aplicativo>,
            ObjectToDatabaseAdapter<IdentidadeAplicativo>
    {
        public AplicativoSnapshot FromDataReader( MappedDbDataReader reader )
        {
            return new AplicativoSnapshot( new IdentidadeAplicativo( reader.GetInt32( "idapp" ) ),
                                           new NomeEntidade( reader.GetNotNullString( "name" ) ),
                                           reader.GetEntityVersion( "version" ) );
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters( IdentidadeAplicativo value )
        {
            // Only the key parameter is produced, so an identity alone can serve as a query
            // argument.
            yield return new DbParameterDefinition( "idapp", value.Valor );
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters( Aplicativo value )
        {
            yield return new DbParameterDefinition( "idapp", value.Identidade.Valor );
            // No version parameter is produced here.
            yield return new DbParameterDefinition( "name", value.Nome.Valor );
        }

        /// <summary>
        /// A snapshot is an Aplicativo, so the cast selects the entity overload and yields the same
        /// idapp and name parameters. The snapshot's Version is not written.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters( AplicativoSnapshot value ) =>
            this.ToDbParameters((Aplicativo) value);      
    }
}
