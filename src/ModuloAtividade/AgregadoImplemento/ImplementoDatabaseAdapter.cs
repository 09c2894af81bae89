/*
 * Translates between Implemento objects and database columns. FromDataReader turns a row into an
 * ImplementoSnapshot with its stored version. The ToDbParameters overloads turn an identity, an
 * aggregate or a snapshot into named parameters. The column names must match on both sides, since
 * the same names are read and written.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoImplemento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Time;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoImplemento
{
    internal sealed class ImplementoDatabaseAdapter :
        DatabaseAdapter<ImplementoSnapshot>,
        ObjectToDatabaseAdapter<Implemento>,
        ObjectToDatabaseAdapter<IdentidadeImplemento>
    {
        public ImplementoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Width and leeway time are nullable columns, and a null stays null rather than
            // becoming a zero Metre or Second.
            float? largura = reader.GetNullableFloat("width");
            float? tempoManobra = reader.GetNullableFloat("leewaytime");

            return new ImplementoSnapshot(
                new IdentidadeImplemento(reader.GetInt32("idimplement")),
                new IdentidadeTipoImplemento(reader.GetInt32("idimplementtype")),
                new NomeEntidade(reader.GetNotNullString("name")),
                new IdentidadeEmpresa(reader.GetInt32("idcompany")),
                largura is null ? null : new Metre((float)largura),
                tempoManobra is null ? null : new Second((float)tempoManobra),
                reader.GetEntityVersion("version"));
        }

        /// <summary>
        /// Yields just the key parameter, so identity-keyed operations bind only idimplement.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeImplemento value)
        {
            yield return new("idimplement", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Implemento value)
        {
            yield return new("idimplement", value.Identidade.Valor);
            yield return new("idimplementtype", value.TipoImplemento.Valor);
            yield return new("name", value.Nome.Valor);
            yield return new("idcompany", value.Empresa.Valor);
            // A missing width or time is sent as a null parameter value, which mirrors the
            // nullable read above.
            yield return new("width", value.Largura?.Value);
            yield return new("leewaytime", value.TempoManobra?.Value);
        }

        /// <summary>
        /// A snapshot is an Implemento, so it is written with the same six parameters, and its
        /// Version is not among them.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ImplementoSnapshot value) => ToDbParameters((Implemento)value);
    }
}
