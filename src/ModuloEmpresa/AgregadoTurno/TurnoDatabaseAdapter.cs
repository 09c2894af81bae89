/*
 * Converts shift rows to and from database parameters. Reading builds a versioned snapshot holding
 * the identity, name, owning company, start and end times, and version. Writing emits idworkshift
 * alone for an identity, or five data columns for an entity or snapshot. Start and end are stored
 * as integer milliseconds elapsed since midnight.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoTurno;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.TimeDate;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoTurno
{
    internal sealed class TurnoDatabaseAdapter
        : DatabaseAdapter<TurnoSnapshot>, ObjectToDatabaseAdapter<Turno>, ObjectToDatabaseAdapter<IdentidadeTurno>
    {
        public TurnoSnapshot FromDataReader(
            MappedDbDataReader reader)
        {
            return new TurnoSnapshot(
                      new IdentidadeTurno(reader.GetInt32("idworkshift")),
                      new NomeEntidade(reader.GetNotNullString("name")),
                      new IdentidadeEmpresa(reader.GetInt32("idcompany")),
                      TimeOfDay.FromTimeElapsedFromMidnight(
                                    new Millisecond(reader.GetInt32("start"))),
                      TimeOfDay.FromTimeElapsedFromMidnight(
                                    new Millisecond(reader.GetInt32("end"))),
                      reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            IdentidadeTurno value)
        {
            yield return new DbParameterDefinition(
                              "idworkshift", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            Turno value)
        { 
            yield return new DbParameterDefinition(
                              "idworkshift", value.Identidade.Valor);
            yield return new DbParameterDefinition(
                              "name", value.Nome.Valor);
            yield return new DbParameterDefinition(
                              "idcompany", value.Empresa.Valor);
            // The cast to int matches the column that is read back with GetInt32. A full day is
            // 86400000 ms, well within int range.
            yield return new DbParameterDefinition(
                              "start",
                              (int)value.Inicio.TotalMilliseconds.Value);
            yield return new DbParameterDefinition(
                              "end",
                              (int)value.Fim.TotalMilliseconds.Value);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            TurnoSnapshot value)
        {
            // Casting to Turno picks the entity overload; without the cast, overload resolution
            // would call this method again.
            return ToDbParameters((Turno)value);
        }
    }
}
