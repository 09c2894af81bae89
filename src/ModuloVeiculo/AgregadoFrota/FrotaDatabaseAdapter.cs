/*
 * Maps Frota entities to and from the fleet table. FromDataReader turns a row into a
 * FrotaSnapshot: the entity plus the row's version. The ToDbParameters overloads yield named
 * parameters for the id alone, for a whole Frota, or for a snapshot, which goes through the Frota
 * overload.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVeiculo.AgregadoFrota;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloChecklist;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.AgregadoFrota
{
    internal sealed class FrotaDatabaseAdapter :
        DatabaseAdapter<FrotaSnapshot>,
        DatabaseToObjectAdapter<FrotaSnapshot>,
        ObjectToDatabaseAdapter<FrotaSnapshot>,
        ObjectToDatabaseAdapter<Frota>,
        ObjectToDatabaseAdapter<IdentidadeFrota>
    {
        /// <summary>
        /// Reads idfleet, name and version. A NULL idvehiclechecklist leaves the checklist null,
        /// while a value such as 3 becomes IdentidadeChecklistVeiculo(3).
        /// </summary>
        public FrotaSnapshot FromDataReader(MappedDbDataReader reader) => new FrotaSnapshot(
            new IdentidadeFrota(reader.GetInt32("idfleet")),
            new NomeEntidade(reader.GetNotNullString("name")),
            reader.GetNullableInt32("idvehiclechecklist") is int idchecklist
                ? new IdentidadeChecklistVeiculo(idchecklist) : null,
            reader.GetEntityVersion("version"));

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeFrota value)
        {
            yield return new DbParameterDefinition("idfleet", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Frota value)
        {
            yield return new DbParameterDefinition("idfleet", value.Identidade.Valor);
            yield return new DbParameterDefinition("name", value.Nome.Valor);
            // A fleet without a checklist still yields this parameter, with a null value.
            yield return new DbParameterDefinition("idvehiclechecklist", value.ChecklistVeiculo?.Valor);
        }

        /// <summary>
        /// Without the cast, this call would resolve to itself and recurse without end. Version is
        /// not among the yielded parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(FrotaSnapshot value) => ToDbParameters((Frota)value);
    }

    /// <summary>
    /// Frota plus the version read from its row. The version is set once in the constructor and
    /// only exposed through a getter.
    /// </summary>
    internal sealed class FrotaSnapshot : Frota, OptimisticallyLocked
    {
        public FrotaSnapshot(IdentidadeFrota identidade, NomeEntidade nome,
            IdentidadeChecklistVeiculo checklistVeiculo, EntityVersion version)
            : base(identidade, nome, checklistVeiculo)
            => Version = version;

        public EntityVersion Version { get; }
    }
}
