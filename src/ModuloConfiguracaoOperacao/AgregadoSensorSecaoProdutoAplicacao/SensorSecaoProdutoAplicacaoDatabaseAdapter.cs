/*
 * Translates SensorSecaoProdutoAplicacao between database rows and objects, with column names
 * taken from SensorSecaoProdutoAplicacaoTableMapping. FromDataReader builds a snapshot from one
 * row, including its version. The ToDbParameters overloads build parameter lists: the entity
 * overload emits the identity overload's two key parameters and then name and sensor number, and
 * the snapshot overload reuses the entity overload. No overload writes the version column,
 * although FromDataReader reads it.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoSensorSecaoProdutoAplicacao
{
    internal sealed class SensorSecaoProdutoAplicacaoDatabaseAdapter
        : DatabaseAdapter<SensorSecaoProdutoAplicacaoSnapshot>,
        DatabaseToObjectAdapter<SensorSecaoProdutoAplicacaoSnapshot>,
        ObjectToDatabaseAdapter<SensorSecaoProdutoAplicacaoSnapshot>,
        ObjectToDatabaseAdapter<IdentidadeSensorSecaoProdutoAplicacao>,
        ObjectToDatabaseAdapter<SensorSecaoProdutoAplicacao>
    {
        public SensorSecaoProdutoAplicacaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The composite identity is rebuilt from two Int32 columns, section then sensor event.
            // The name goes through GetNotNullString, and the version is read last so the snapshot
            // carries it.
            return new SensorSecaoProdutoAplicacaoSnapshot(
                new IdentidadeSensorSecaoProdutoAplicacao(
                    new IdentidadeSecaoProdutoAplicacao(
                        reader.GetInt32(SensorSecaoProdutoAplicacaoTableMapping.SecaoProdutoAplicacao)),
                    new IdentidadeEventoSensor(
                        reader.GetInt32(SensorSecaoProdutoAplicacaoTableMapping.EventoSensor))),
                new NomeEntidade(
                    reader.GetNotNullString(SensorSecaoProdutoAplicacaoTableMapping.Nome)),
                new NumeroSensor(
                    reader.GetInt32(SensorSecaoProdutoAplicacaoTableMapping.NumeroSensor)),
                reader.GetEntityVersion(SensorSecaoProdutoAplicacaoTableMapping.Version));
        }

        /// <summary>
        /// Iterator method: nothing executes until the sequence is enumerated, so a null value only
        /// fails at that point, not at the call.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(
            IdentidadeSensorSecaoProdutoAplicacao value)
        {
            yield return new DbParameterDefinition(SensorSecaoProdutoAplicacaoTableMapping.SecaoProdutoAplicacao, value.SecaoProdutoAplicacao.Valor);
            yield return new DbParameterDefinition(SensorSecaoProdutoAplicacaoTableMapping.EventoSensor, value.EventoSensor.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            SensorSecaoProdutoAplicacao value)
        {
            // Key parameters come first, so a full entity yields, in order, SecaoProdutoAplicacao,
            // EventoSensor, Nome, NumeroSensor, four definitions in all.
            foreach (DbParameterDefinition def in ToDbParameters(value.Identidade))
                yield return def;

            yield return new DbParameterDefinition(SensorSecaoProdutoAplicacaoTableMapping.Nome, value.Nome.Valor);
            yield return new DbParameterDefinition(SensorSecaoProdutoAplicacaoTableMapping.NumeroSensor, value.NumeroSensor.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            SensorSecaoProdutoAplicacaoSnapshot value)
        {
            // The snapshot derives from the entity, so this cast is an upcast that always
            // succeeds. Version is not among the output, and a snapshot yields the same four
            // parameters as the plain entity.
            return ToDbParameters((SensorSecaoProdutoAplicacao)value);
        }
    }
}
