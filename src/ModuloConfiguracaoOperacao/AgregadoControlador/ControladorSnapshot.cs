/*
 * Pairs a controller's domain state with the EntityVersion it had when read, so it can implement
 * OptimisticallyLocked. The adapter creates it in FromDataReader and writes it back through the
 * Controlador overload, which leaves the version out.
 */
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloConfiguracaoOperacao.AgregadoControlador
{
    internal sealed class ControladorSnapshot : Dominio.Campo.Modelo.ModuloConfiguracaoOperacao.AgregadoControlador.Controlador, OptimisticallyLocked
    {
        public ControladorSnapshot(IdentidadeControlador identidade,
                                   IdentidadeSecaoProdutoAplicacao identidadeSecaoProdutoAplicacao,
                                   NomeEntidade nome,
                                   NumeroControladorConfiguracao numeroControladorConfiguracao,
                                   EntityVersion version)
        : base(identidade, identidadeSecaoProdutoAplicacao, nome, numeroControladorConfiguracao)
        {
            Version = version;
        }

        /// <summary>
        /// Set only in the constructor; no member changes it.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
