/*
 * Maps service-order links between database rows and objects. A row's work-front id, service-order
 * id and version become a snapshot. An identity, an entity or a snapshot yields the idworkfront
 * and idorderservice parameters, and the version is never emitted. The names match the columns
 * that FromDataReader reads.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPlanejamento.AgregadoFrenteTrabalhoOrdemServico
{
    internal sealed class FrenteTrabalhoOrdemServicoDatabaseAdapter :
        DatabaseAdapter<FrenteTrabalhoOrdemServicoSnapshot>,
        DatabaseToObjectAdapter<FrenteTrabalhoOrdemServicoSnapshot>,
        ObjectToDatabaseAdapter<FrenteTrabalhoOrdemServicoSnapshot>,
        ObjectToDatabaseAdapter<FrenteTrabalhoOrdemServico>,
        ObjectToDatabaseAdapter<IdentidadeFrenteTrabalhoOrdemServico>
    {
        public FrenteTrabalhoOrdemServicoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The inner target-typed new calls build the typed ids and then the identity, in
            // work-front, service-order order. For example, a row with 12 and 40 gives identity
            // (12, 40) plus that row's version.
            return new FrenteTrabalhoOrdemServicoSnapshot
            (
                new
                (
                    new(reader.GetInt32("idworkfront")),
                    new(reader.GetInt32("idorderservice"))
                ),
                reader.GetEntityVersion("version")
            );
        }
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeFrenteTrabalhoOrdemServico value)
        {
            yield return new("idworkfront", value.FrenteTrabalho.Valor);
            yield return new("idorderservice", value.OrdemServico.Valor);
        }

        /// <summary>
        /// Takes both values through Identidade, so an entity and its identity produce identical
        /// parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(FrenteTrabalhoOrdemServico value)
        {
            yield return new("idworkfront", value.Identidade.FrenteTrabalho.Valor);
            yield return new("idorderservice", value.Identidade.OrdemServico.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(FrenteTrabalhoOrdemServicoSnapshot value)
        {
            // Casting to the base type routes the call to the entity overload. Without the cast,
            // the snapshot overload would call itself forever.
            return ToDbParameters((FrenteTrabalhoOrdemServico)value);
        }
    }
}
