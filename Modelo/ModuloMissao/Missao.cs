/*
 * Represents a mission as an immutable object. Its key is an IdentidadeMissao record built from an
 * operational contract and a field, and it holds a name, optional start and end dates, an open
 * flag and an application map. The identity is composed from existing identities, so
 * RepositorioMissao has no CriarNovaIdentidade. Callers build the record and pass the mission to
 * Adicionar. The write interface does not extend the read one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Dominio.Modelo;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloMissao.AgregadoMissao
{
    /// <summary>An operational contract carried out on a field, with its application map.</summary>
    public class Missao
    {
        /// <summary>
        /// Stores all arguments as given, and does not relate the two dates or the open flag to
        /// each other.
        /// </summary>
        public Missao(IdentidadeMissao identidade, NomeEntidade nome, DateTime? dataInicio, DateTime? dataFim, bool estaAberta, object mapaAplicacao)
        {
            Identidade = identidade;
            Nome = nome;
            DataInicio = dataInicio;
            DataFim = dataFim;
            EstaAberta = estaAberta;
            MapaAplicacao = mapaAplicacao;
        }

        /// <summary>
        /// IdentidadeMissao is a record, so two missions with the same contract and field have
        /// equal identities.
        /// </summary>
        public IdentidadeMissao Identidade { get; }

        public NomeEntidade Nome { get; }

        public DateTime? DataInicio { get; }

        public DateTime? DataFim { get; }

        public bool EstaAberta { get; }

        /// <summary>The application map, as stored (bytes).</summary>
        public object MapaAplicacao { get; }
    }

    public interface RepositorioLeituraMissao
    {
        Task<Missao> Restaurar(IdentidadeMissao identidade, CancellationToken cancellationToken = default);

        Task<bool> Existe(IdentidadeMissao identidade, CancellationToken cancellationToken = default);

        Task<bool> NomeExiste(NomeEntidade nome, CancellationToken cancellationToken = default);
    }

    public interface RepositorioMissao
    {
        Task Adicionar(Missao missao, WorkContext context = null);

        Task Salvar(Missao missao, WorkContext context = null);

        Task Remover(Missao missao, WorkContext context = null);
    }
}
