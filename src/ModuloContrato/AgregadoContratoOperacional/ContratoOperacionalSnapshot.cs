/*
 * Holds a loaded operational contract together with the EntityVersion read from its row. The
 * versioned repository's find, update and delete operations are typed on this snapshot, so the
 * version is on hand for optimistic locking.
 */
using System;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoContratoOperacional;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoContratoOperacional
{
    internal sealed class ContratoOperacionalSnapshot : ContratoOperacional, OptimisticallyLocked
    {
        public ContratoOperacionalSnapshot(IdentidadeContratoOperacional identidade, NomeEntidade nome, DateTime? dataInicio, DateTime? dataFim, bool estaAberta, object mapaAplicacao, EntityVersion version) : base(identidade, nome, dataInicio, dataFim, estaAberta, mapaAplicacao)
        {
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
