/*
 * Pairs a ConfiguracaoOperacao with the EntityVersion it was loaded with, so the version read from
 * storage travels with the object and satisfies OptimisticallyLocked.
 */
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Dominio.Modelo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoConfiguracaoOperacao;

internal sealed class ConfiguracaoOperacaoSnapshot : ConfiguracaoOperacao, OptimisticallyLocked
{
    public ConfiguracaoOperacaoSnapshot(IdentidadeConfiguracaoOperacao identidade, IdentidadeOperacao operacao, NomeEntidade nome, EntityVersion version) :
        base(identidade, operacao, nome) => Version = version;


    /// <summary>
    /// Assigned once in the constructor after the base receives identity, operation and name, and
    /// read-only afterwards.
    /// </summary>
    public EntityVersion Version { get; }
}
