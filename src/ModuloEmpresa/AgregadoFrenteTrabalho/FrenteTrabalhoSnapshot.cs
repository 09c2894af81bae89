/*
 * Pairs a work-front entity with the EntityVersion read from storage, so the repository can handle
 * it as optimistically locked. The adapter builds it from a row, and the version cannot change
 * once set.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEmpresa.AgregadoFrenteTrabalho;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.AgregadoFrenteTrabalho
{
    internal sealed class FrenteTrabalhoSnapshot
        : FrenteTrabalho, OptimisticallyLocked
    {
        public FrenteTrabalhoSnapshot(
            IdentidadeFrenteTrabalho identidade,
            NomeEntidade nome,
            PermissaoPlanejamento planejamento,
            PermissaoVisualizacaoPlanejamento planejamentoVisualizacao,
            EntityVersion version)
            : base(
                  identidade, nome,
                  planejamento, planejamentoVisualizacao)
        {
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
