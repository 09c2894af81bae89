/*
 * Maps FrenteTrabalhoPlanejamento rows to and from database values. Reading builds a snapshot from
 * the idworkfront, idplanning and version columns. Writing turns an identity, an entity or a
 * snapshot into named parameters.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento
{
    using System.Collections.Generic;
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoPlanejamento;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
    using Solribex.Domain.Infrastructure.Database;
    using Solribex.Infrastructure.Database.DataTransfer;

    internal sealed class FrenteTrabalhoPlanejamentoDatabaseAdapter
        : DatabaseAdapter<FrenteTrabalhoPlanejamentoSnapshot>,
            DatabaseToObjectAdapter<FrenteTrabalhoPlanejamentoSnapshot>,
            ObjectToDatabaseAdapter<FrenteTrabalhoPlanejamentoSnapshot>,
            ObjectToDatabaseAdapter<FrenteTrabalhoPlanejamento>,
            ObjectToDatabaseAdapter<IdentidadeFrenteTrabalhoPlanejamento>
    {
        public FrenteTrabalhoPlanejamentoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The two integer columns are combined into one composite identity, so a row is
            // identified only by the pair; the version goes to the snapshot for optimistic
            // locking.
            return new FrenteTrabalhoPlanejamentoSnapshot(
                identidade: new IdentidadeFrenteTrabalhoPlanejamento(
                    new IdentidadeFrenteTrabalho(reader.GetInt32("idworkfront")),
                    new IdentidadePlanejamento(reader.GetInt32("idplanning"))),
                version: reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeFrenteTrabalhoPlanejamento value)
        {
            yield return new DbParameterDefinition("idworkfront", value.FrenteTrabalho.Valor);
            yield return new DbParameterDefinition("idplanning", value.Planejamento.Valor);
        }

        /// <summary>
        /// Only the identity's two values are written, giving the same parameters as the identity
        /// overload; no version parameter is produced.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(FrenteTrabalhoPlanejamento value)
        {
            yield return new DbParameterDefinition("idworkfront", value.Identidade.FrenteTrabalho.Valor);
            yield return new DbParameterDefinition("idplanning", value.Identidade.Planejamento.Valor);
        }

        /// <summary>
        /// The upcast is required: without it, overload resolution would pick this same snapshot
        /// overload and recurse forever. The cast cannot fail because the snapshot derives from the
        /// entity.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(FrenteTrabalhoPlanejamentoSnapshot value)
            => ToDbParameters((FrenteTrabalhoPlanejamento)value);
    }
}
