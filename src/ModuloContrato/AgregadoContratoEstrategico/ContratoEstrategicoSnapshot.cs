/*
 * Pairs a strategic contract's state with the row version read from the database. This lets the
 * versioned repository treat it as an optimistically locked entity when finding, updating or
 * deleting.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoEstrategico;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoEstrategico
{
    internal sealed class ContratoEstrategicoSnapshot : ContratoEstrategico, OptimisticallyLocked
    {
        public ContratoEstrategicoSnapshot(
            IdentidadeContratoEstrategico identidade,
            NomeEntidade nome,
            System.DateTime? dataInicio,
            System.DateTime? dataFim,
            bool estaAberta,
            EntityVersion version)
            : base(
                identidade,
                nome,
                dataInicio,
                dataFim,
                estaAberta)
        {
            // The version is fixed at construction and exposed read-only.
            Version = version;
        }

        /// <inheritdoc/>
        public EntityVersion Version { get; }
    }
}
