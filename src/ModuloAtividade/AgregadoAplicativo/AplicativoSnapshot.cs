/*
 * Represents an Aplicativo together with the EntityVersion it was read with, and implements
 * OptimisticallyLocked. The adapter builds it from the idapp, name and version columns.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoAplicativo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.AgregadoAplicativo
{
    internal sealed class AplicativoSnapshot
        : Aplicativo,
            OptimisticallyLocked
    {
        public AplicativoSnapshot( IdentidadeAplicativo identidade, NomeEntidade nome, EntityVersion version )
            : base( identidade, nome )
        {
            Version = version;
        }

        /// <summary>
        /// Set once in the constructor and never changed afterwards.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
