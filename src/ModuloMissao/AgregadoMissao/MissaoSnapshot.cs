/*
 * A Missao as read from the database. It carries the EntityVersion taken from the version column,
 * so it can serve as an OptimisticallyLocked object.
 */
using System;

using Solribex.Dominio.Modelo;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoMissao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.AgregadoMissao
{
    internal sealed class MissaoSnapshot : Missao,
                                           OptimisticallyLocked
    {
        public MissaoSnapshot(IdentidadeMissao identidade, NomeEntidade nome, DateTime? dataInicio, DateTime? dataFim, bool estaAberta, object mapaAplicacao, EntityVersion version)
            : base(identidade, nome, dataInicio, dataFim, estaAberta, mapaAplicacao)
        {
            Version = version;
        }

        /// <summary>
        /// Set only by the constructor; all other mission state is held by the Missao base.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
