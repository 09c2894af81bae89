/*
 * Maps work-front rows to and from database values. FromDataReader builds a versioned snapshot
 * from the idworkfront, name, permission and version columns. The ToDbParameters overloads emit
 * the named parameters: idworkfront alone for an identity, or four data columns for an entity or
 * snapshot. Both permission enums are stored as member names, written with ToString and read back
 * with Enum.Parse, so the two directions must stay in step.
 */
using System;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoFrenteTrabalho;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoFrenteTrabalho
{
    internal sealed class FrenteTrabalhoDatabaseAdapter
        : DatabaseAdapter<FrenteTrabalhoSnapshot>, ObjectToDatabaseAdapter<FrenteTrabalho>, ObjectToDatabaseAdapter<IdentidadeFrenteTrabalho>
    {
        public FrenteTrabalhoSnapshot FromDataReader(
            MappedDbDataReader reader)
        {
            var planejamento = reader.GetNotNullString(
                                "planning_permission");
            var planejamentoVisualizacao = reader.GetNotNullString(
                                "planning_permission_visualization");

            return new FrenteTrabalhoSnapshot(
                            new IdentidadeFrenteTrabalho(
                                 reader.GetInt32("idworkfront")),
                            new NomeEntidade(
                                 reader.GetNotNullString("name")),
                            (PermissaoPlanejamento)Enum.Parse(
                                             typeof(PermissaoPlanejamento), planejamento,
                                             ignoreCase: false),
                            (PermissaoVisualizacaoPlanejamento)Enum.Parse(
                                             typeof(PermissaoVisualizacaoPlanejamento), planejamentoVisualizacao,
                                             ignoreCase: false),
                            reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            IdentidadeFrenteTrabalho value)
        {
            yield return new DbParameterDefinition(
                              "idworkfront", value.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            FrenteTrabalho value)
        { 
            // No version parameter is emitted here, so a snapshot passed in yields the same four
            // values as a plain entity.
            yield return new DbParameterDefinition(
                              "idworkfront", value.Identidade.Valor);
            yield return new DbParameterDefinition(
                              "name", value.Nome.Valor);
            yield return new DbParameterDefinition(
                              "planning_permission", 
                              value.PermissaoPlanejamento.ToString());
            yield return new DbParameterDefinition(
                              "planning_permission_visualization", 
                              value.PermissaoVisualizacaoPlanejamento.ToString());
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            FrenteTrabalhoSnapshot value)
        {
            // The cast to the base type selects the FrenteTrabalho overload; without it, this call
            // would resolve back to this method and recurse.
            return ToDbParameters((FrenteTrabalho)value);
        }
    }
}
