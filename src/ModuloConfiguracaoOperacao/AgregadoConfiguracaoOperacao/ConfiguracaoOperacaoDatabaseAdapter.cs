/*
 * Translates ConfiguracaoOperacao data to and from the database by column name. FromDataReader
 * builds a snapshot from one row, including its stored version. The ToDbParameters overloads turn
 * a key, an aggregate or a snapshot into named parameters. The snapshot overload funnels into the
 * aggregate overload, which in turn reuses the key overload, so the key parameter is defined in
 * one place only.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao;

internal sealed class ConfiguracaoOperacaoDatabaseAdapter :
    DatabaseAdapter<ConfiguracaoOperacaoSnapshot>,
    DatabaseToObjectAdapter<ConfiguracaoOperacaoSnapshot>,
    ObjectToDatabaseAdapter<ConfiguracaoOperacaoSnapshot>,
    ObjectToDatabaseAdapter<ConfiguracaoOperacao>,
    ObjectToDatabaseAdapter<IdentidadeConfiguracaoOperacao>
{
    /// <summary>
    /// Reads idoperationconfiguration, idoperation, name and version from the current row. The name
    /// must be non-null here, and the version comes back as an EntityVersion for optimistic
    /// locking.
    /// </summary>
    public ConfiguracaoOperacaoSnapshot FromDataReader(MappedDbDataReader reader) =>
        new(new IdentidadeConfiguracaoOperacao(reader.GetInt32("idoperationconfiguration")),
            new IdentidadeOperacao(reader.GetInt32("idoperation")),
            new NomeEntidade(reader.GetNotNullString("name")),
            reader.GetEntityVersion("version"));

    /// <summary>
    /// Produces exactly one parameter, named like the key column read in FromDataReader, holding
    /// the raw int.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeConfiguracaoOperacao value)
    {
        yield return new DbParameterDefinition("idoperationconfiguration", value.Valor);
    }

    /// <summary>
    /// Writes the key, the operation id and the name but not the version.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(ConfiguracaoOperacao value)
    {
        // Emits the key parameter first by delegating to the key overload rather than repeating
        // its column name.
        foreach (var param in ToDbParameters(value.Identidade))
        {
            yield return param;
        }

        yield return new DbParameterDefinition("idoperation", value.Operacao.Valor);
        yield return new DbParameterDefinition("name", value.Nome.Valor);
    }

    /// <summary>
    /// The cast is an upcast and always succeeds, because the snapshot derives from
    /// ConfiguracaoOperacao. It selects the aggregate overload, so a snapshot yields the same three
    /// parameters as a plain aggregate.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(ConfiguracaoOperacaoSnapshot value) =>
        ToDbParameters((ConfiguracaoOperacao)value);
}
