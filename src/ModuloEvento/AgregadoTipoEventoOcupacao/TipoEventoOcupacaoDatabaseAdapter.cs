/*
 * Converts TipoEventoOcupacao data between database rows and objects. FromDataReader builds a
 * versioned snapshot from a row, and the ToDbParameters overloads turn an identity, an entity or a
 * snapshot into named parameters. The parameter names match the column names read back in
 * FromDataReader.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.AgregadoTipoEventoOcupacao;

using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoOcupacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

internal sealed class TipoEventoOcupacaoDatabaseAdapter : DatabaseAdapter<TipoEventoOcupacaoSnapshot>, ObjectToDatabaseAdapter<TipoEventoOcupacao>, ObjectToDatabaseAdapter<IdentidadeTipoEventoOcupacao>
{
    public TipoEventoOcupacaoSnapshot FromDataReader(MappedDbDataReader reader)
    {
        // Reads idocupationeventtype, name, classification and version from the current row. The
        // classification cast does no range check, so a stored integer with no matching
        // ClassificacaoTipoEventoOcupacao member still produces that value.
        return new TipoEventoOcupacaoSnapshot(
            new IdentidadeTipoEventoOcupacao(
                reader.GetInt32("idocupationeventtype")
            ),
            new NomeEntidade(
                reader.GetNotNullString("name")
            ),
            (ClassificacaoTipoEventoOcupacao)reader.GetInt32("classification"),
            reader.GetEntityVersion("version")
        );
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTipoEventoOcupacao value)
    {
        yield return new("idocupationeventtype", value.Valor);
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(TipoEventoOcupacao value)
    {
        yield return new("idocupationeventtype", value.Identidade.Valor);
        yield return new("name", value.Nome.Valor);
        // Passes the enum value itself, while the read side takes it back as an Int32.
        yield return new("classification", value.Classificacao);
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(TipoEventoOcupacaoSnapshot value)
    {
        // Upcasts and reuses the entity overload, so the snapshot's Version is not among these
        // parameters.
        return ToDbParameters((TipoEventoOcupacao)value);
    }
}
