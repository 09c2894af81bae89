/*
 * Maps the fleet–activity link between database rows and parameters. The link carries no data
 * besides its composite key of fleet and activity, so every write path produces just those two
 * columns. Rows come back as versioned snapshots, and the snapshot overload goes through the
 * entity overload.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoFrotaAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoFrotaAtividade
{
    internal sealed class FrotaAtividadeDatabaseAdapter :
        DatabaseAdapter<FrotaAtividadeSnapshot>,
        DatabaseToObjectAdapter<FrotaAtividadeSnapshot>,
        ObjectToDatabaseAdapter<FrotaAtividadeSnapshot>,
        ObjectToDatabaseAdapter<FrotaAtividade>,
        ObjectToDatabaseAdapter<IdentidadeFrotaAtividade>
    {
        public FrotaAtividadeSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The identity is rebuilt from two columns; the version is read here but never written
            // by this adapter.
            return new FrotaAtividadeSnapshot(
                new IdentidadeFrotaAtividade(
                    new IdentidadeFrota(reader.GetInt32("idfleet")),
                    new IdentidadeAtividade(reader.GetInt32("idactivity"))),
                reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeFrotaAtividade value)
        {
            yield return new DbParameterDefinition("idfleet", value.Frota.Valor);
            yield return new DbParameterDefinition("idactivity", value.Atividade.Valor);
        }

        /// <summary>
        /// Yields the same parameters as the identity overload, taken from the entity's identity.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(FrotaAtividade value)
        {
            yield return new DbParameterDefinition("idfleet", value.Identidade.Frota.Valor);
            yield return new DbParameterDefinition("idactivity", value.Identidade.Atividade.Valor);
        }

        /// <summary>
        /// The cast picks the entity overload instead of recursing into this one, so no version
        /// parameter is emitted.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(FrotaAtividadeSnapshot value)
            => ToDbParameters((FrotaAtividade)value);
    }
}
