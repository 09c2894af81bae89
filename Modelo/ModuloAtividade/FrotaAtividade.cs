/*
 * Models a fleet-to-activity link as an entity that holds only its composite identity, so whether
 * it exists is all it records. It is looked up, added, saved and removed by that pair. Its write
 * interface has no CriarNovaIdentidade, because the key is built from the two ids it joins.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloAtividade.AgregadoFrotaAtividade
{
    /// <summary>A fleet that may carry out an activity.</summary>
    public class FrotaAtividade
    {
        public FrotaAtividade(IdentidadeFrotaAtividade identidade) => Identidade = identidade;

        public IdentidadeFrotaAtividade Identidade { get; }
    }

    public interface RepositorioLeituraFrotaAtividade
    {
        Task<FrotaAtividade> Restaurar(IdentidadeFrotaAtividade identidade, CancellationToken cancellationToken = default);

        /// <summary>
        /// True or false for the pair as a whole; because the key is a record, a fleet and activity
        /// given in separate instances with the same values still match.
        /// </summary>
        Task<bool> Existe(IdentidadeFrotaAtividade identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioFrotaAtividade
    {
        Task Adicionar(FrotaAtividade frotaAtividade, WorkContext context = null);

        Task Salvar(FrotaAtividade frotaAtividade, WorkContext context = null);

        Task Remover(FrotaAtividade frotaAtividade, WorkContext context = null);
    }
}
