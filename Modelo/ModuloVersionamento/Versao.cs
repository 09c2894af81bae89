/*
 * Holds one stored version of the field model with the time of its last update; a version has no
 * identity. The read repository restores it with no key. The write repository only adds or saves
 * it and has no removal.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVersionamento.AgregadoVersao
{
    /// <summary>The version of the stored field model and when it was last updated.</summary>
    public class Versao
    {
        /// <summary>A version updated now (UTC).</summary>
        public Versao(Version valor) : this(valor, DateTime.UtcNow) { }

        /// <summary>
        /// Keeps the timestamp it is given, while the one-argument form always stamps
        /// DateTime.UtcNow.
        /// </summary>
        public Versao(Version valor, DateTime ultimaAtualizacao)
        {
            Valor = valor;
            UltimaAtualizacao = ultimaAtualizacao;
        }

        public Version Valor { get; }

        public DateTime UltimaAtualizacao { get; }
    }

    public interface RepositorioLeituraVersao
    {
        /// <summary>
        /// Takes no identity, since only one version is kept.
        /// </summary>
        Task<Versao> Restaurar(CancellationToken cancellationToken = default);
    }

    public interface RepositorioVersao
    {
        Task Adicionar(Versao versao, WorkContext context = null);

        Task Salvar(Versao versao, WorkContext context = null);
    }
}
