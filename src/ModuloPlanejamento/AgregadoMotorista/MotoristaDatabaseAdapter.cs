/*
 * Converts database rows into driver snapshots, and converts drivers, snapshots and identities
 * into named parameters. A driver's identity is a composite of a person id and a vehicle id,
 * stored in the idperson and idvehicle columns. The creation date is written as Unix-time
 * milliseconds in UTC and read back with GetDateTimeFromUnixTime. The version column is read when
 * a row is loaded, but none of these parameter methods writes it.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoMotorista;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoMotorista;

internal sealed class MotoristaDatabaseAdapter : DatabaseAdapter<MotoristaSnapshot>, DatabaseToObjectAdapter<MotoristaSnapshot>, ObjectToDatabaseAdapter<MotoristaSnapshot>, ObjectToDatabaseAdapter<Motorista>, ObjectToDatabaseAdapter<IdentidadeMotorista>
{
    /// <summary>
    /// Rebuilds the composite identity from its two integer columns. It adds the creation date and
    /// version, so the result can pass the snapshot checks in the repository.
    /// </summary>
    public MotoristaSnapshot FromDataReader(MappedDbDataReader reader)
    {
        return new MotoristaSnapshot
        (
            new IdentidadeMotorista
            (
                new IdentidadePessoa(reader.GetInt32("idperson")),
                new IdentidadeVeiculo(reader.GetInt32("idvehicle"))
            ),
            reader.GetDateTimeFromUnixTime("datecreate"),
            reader.GetEntityVersion("version")
        );
    }

    /// <summary>
    /// Emits only the two key columns, which is enough to locate one row.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeMotorista value)
    {
        yield return new DbParameterDefinition("idperson", value.Pessoa.Valor);
        yield return new DbParameterDefinition("idvehicle", value.Veiculo.Valor);
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(Motorista value)
    {
        yield return new DbParameterDefinition("idperson", value.Identidade.Pessoa.Valor);
        yield return new DbParameterDefinition("idvehicle", value.Identidade.Veiculo.Valor);
        // Dates are stored as an integer count of milliseconds, matching the Unix-time reader used
        // in FromDataReader.
        yield return new DbParameterDefinition("datecreate", value.DataCriacao.ToUnixTimeMillisecondsUtc());
    }

    /// <summary>
    /// The cast selects the Motorista overload. Without it, the call would resolve to this same
    /// method and recurse without end.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(MotoristaSnapshot value)
        => ToDbParameters((Motorista)value);
}
