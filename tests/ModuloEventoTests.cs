/*
 * Checks the event module's type and event aggregates against a TestDatabase, all through the
 * shared Ciclo helper. Each test supplies a Repositorio built from five delegates, the identity
 * and name functions, and a factory that turns an identity and a name into an entity. Ciclo checks
 * identity and name uniqueness, runs CicloDeVida, and returns both the cycled entity and the extra
 * one read back. The factories choose field values by name through ValorDe or a conditional, so
 * the two rows differ and each row can be checked for its own values.
 */
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoAlarme;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoGasto;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoManutencao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoOcupacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoEventoSensor;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoAlarme;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoGasto;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoManutencao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoOcupacao;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloEvento.AgregadoTipoEventoSensor;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Dominio.Modelo;
using Xunit;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.Tests
{
    public sealed class ModuloEventoTests
    {
        /// <summary>
        /// In Ciclo, Primeiro is always the name of the cycled entity and Outro the name of the
        /// entity that stays stored.
        /// </summary>
        private static readonly NomeEntidade Primeiro = new("Primeiro");
        private static readonly NomeEntidade Outro = new("Outro");
        /// <summary>
        /// 2.5 is exact in binary floating point, so the restored float can be compared with plain
        /// equality.
        /// </summary>
        private static readonly ValorPadrao Valor = new(2.5f);

        /// <summary>
        /// Adds "Outro", checks that neither its identity nor its name can be stored twice (the identity
        /// is the key, the name is unique), runs the lifecycle of "Primeiro" and the name checks.
        /// Returns "Primeiro" as restored and "Outro" as restored.
        /// </summary>
        private static async Task<(T Restaurada, T Outra)> Ciclo<T, TId>(Repositorio<T, TId> repositorio, Func<CancellationToken, Task<TId>> criarNovaIdentidade,
            Func<NomeEntidade, CancellationToken, Task<bool>> nomeExiste, Func<TId, NomeEntidade, T> criar)
            where T : class
        {
            // Both identities are drawn before anything is stored, so the duplicate checks below
            // have one known free identity (identidade) and one known taken identity (outra).
            var identidade = await criarNovaIdentidade(default);
            var outra = await criarNovaIdentidade(default);
            Assert.NotEqual(identidade, outra);
            // Outro is stored first, so each of the next two attempts breaks exactly one rule: the
            // same identity with a new name, then a new identity with the same name.
            await repositorio.Adicionar(criar(outra, Outro), null);
            // ThrowsAnyAsync also accepts subclasses. This matters because DbException is abstract
            // and database providers throw their own derived types.
            await Assert.ThrowsAnyAsync<DbException>(() => repositorio.Adicionar(criar(outra, Primeiro), null));
            // This attempt differs from the stored row only in its name. identidade is still
            // unused after it fails and is used for the cycle on the next line.
            await Assert.ThrowsAnyAsync<DbException>(() => repositorio.Adicionar(criar(identidade, Outro), null));
            var restaurada = await repositorio.CicloDeVida(criar(identidade, Primeiro), identidade);
            Assert.True(await nomeExiste(Outro, default));
            // False here means the cycled entity's name no longer answers to the lookup, while
            // Outro's still does.
            Assert.False(await nomeExiste(Primeiro, default));
            // Outro is read back from storage, not returned as built, so tests can check fields
            // that only the second row carries, such as a null ValorPadrao.
            return (restaurada, await repositorio.Restaurar(outra, default));
        }

        /// <summary>
        /// Gives Primeiro the value 2.5 and every other name null, so one row stores a value and
        /// the other stores none.
        /// </summary>
        private static ValorPadrao ValorDe(NomeEntidade nome) => nome == Primeiro ? Valor : null;

        [Fact]
        public async Task TipoEventoAlarme()
        {
            using var database = await TestDatabase.Create();
            // This aggregate reads through the same repository it writes with, so Restaurar,
            // Existe and NomeExiste all come from r.
            var r = database.Get<RepositorioTipoEventoAlarme>();
            var (restaurado, _) = await Ciclo<TipoEventoAlarme, IdentidadeTipoEventoAlarme>(new(r.Adicionar, r.Restaurar, r.Salvar, r.Remover, r.Existe),
                r.CriarNovaIdentidade, r.NomeExiste, (id, nome) => new TipoEventoAlarme(id, nome));
            Assert.Equal(Primeiro, restaurado.Nome);
        }

        [Fact]
        public async Task TipoEventoGasto()
        {
            using var database = await TestDatabase.Create();
            // Restaurar, Existe and NomeExiste come from the separate read repository l.
            // Adicionar, Salvar, Remover and new identities come from r.
            var (r, l) = (database.Get<RepositorioTipoEventoGasto>(), database.Get<RepositorioLeituraTipoEventoGasto>());
            var (restaurado, _) = await Ciclo<TipoEventoGasto, IdentidadeTipoEventoGasto>(new(r.Adicionar, l.Restaurar, r.Salvar, r.Remover, l.Existe),
                r.CriarNovaIdentidade, l.NomeExiste, (id, nome) => new TipoEventoGasto(id, nome));
            Assert.Equal(Primeiro, restaurado.Nome);
        }

        [Fact]
        public async Task TipoEventoManutencao()
        {
            using var database = await TestDatabase.Create();
            var (r, l) = (database.Get<RepositorioTipoEventoManutencao>(), database.Get<RepositorioLeituraTipoEventoManutencao>());
            var (restaurado, _) = await Ciclo<TipoEventoManutencao, IdentidadeTipoEventoManutencao>(new(r.Adicionar, l.Restaurar, r.Salvar, r.Remover, l.Existe),
                r.CriarNovaIdentidade, l.NomeExiste, (id, nome) => new TipoEventoManutencao(id, nome));
            Assert.Equal(Primeiro, restaurado.Nome);
        }

        [Fact]
        public async Task TipoEventoOcupacao()
        {
            using var database = await TestDatabase.Create();
            var (r, l) = (database.Get<RepositorioTipoEventoOcupacao>(), database.Get<RepositorioLeituraTipoEventoOcupacao>());
            // The classification follows the name: Primeiro becomes Parada and Outro becomes
            // Produtiva. Each of the two asserts below therefore checks one row's own value.
            var (restaurado, outro) = await Ciclo<TipoEventoOcupacao, IdentidadeTipoEventoOcupacao>(new(r.Adicionar, l.Restaurar, r.Salvar, r.Remover, l.Existe),
                r.CriarNovaIdentidade, l.NomeExiste, (id, nome) => new TipoEventoOcupacao(id, nome, nome == Primeiro ? ClassificacaoTipoEventoOcupacao.Parada : ClassificacaoTipoEventoOcupacao.Produtiva));
            Assert.Equal(Primeiro, restaurado.Nome);
            Assert.Equal(ClassificacaoTipoEventoOcupacao.Parada, restaurado.Classificacao);
            Assert.Equal(ClassificacaoTipoEventoOcupacao.Produtiva, outro.Classificacao);
        }

        [Fact]
        public async Task TipoEventoSensor()
        {
            using var database = await TestDatabase.Create();
            var (r, l) = (database.Get<RepositorioTipoEventoSensor>(), database.Get<RepositorioLeituraTipoEventoSensor>());
            var (restaurado, _) = await Ciclo<TipoEventoSensor, IdentidadeTipoEventoSensor>(new(r.Adicionar, l.Restaurar, r.Salvar, r.Remover, l.Existe),
                r.CriarNovaIdentidade, l.NomeExiste, (id, nome) => new TipoEventoSensor(id, nome));
            Assert.Equal(Primeiro, restaurado.Nome);
        }

        [Fact]
        public async Task EventoAlarme()
        {
            using var database = await TestDatabase.Create();
            var (r, l) = (database.Get<RepositorioEventoAlarme>(), database.Get<RepositorioLeituraEventoAlarme>());
            // The type identity is a fixed value shared by both events. No type row is created, so
            // the test checks only the stored reference.
            var tipo = new IdentidadeTipoEventoAlarme(3);
            var (restaurado, outro) = await Ciclo<EventoAlarme, IdentidadeEventoAlarme>(new(r.Adicionar, l.Restaurar, r.Salvar, r.Remover, l.Existe),
                r.CriarNovaIdentidade, l.NomeExiste, (id, nome) => new EventoAlarme(id, tipo, nome, UnidadeMedida.Hora, ValorDe(nome)));
            // Tuple equality compares each element with its own Equals, so this one assert covers
            // the name, the type reference, the unit and the value together.
            Assert.Equal((Primeiro, tipo, UnidadeMedida.Hora, Valor), (restaurado.Nome, restaurado.TipoEventoAlarme, restaurado.UnidadeMedida, restaurado.ValorPadrao));
            // Outro was built with ValorDe returning null, so the restored value has to be null as
            // well, not a number.
            Assert.Null(outro.ValorPadrao);
        }

        [Fact]
        public async Task EventoGasto()
        {
            using var database = await TestDatabase.Create();
            var (r, l) = (database.Get<RepositorioEventoGasto>(), database.Get<RepositorioLeituraEventoGasto>());
            var tipo = new IdentidadeTipoEventoGasto(3);
            var (restaurado, outro) = await Ciclo<EventoGasto, IdentidadeEventoGasto>(new(r.Adicionar, l.Restaurar, r.Salvar, r.Remover, l.Existe),
                r.CriarNovaIdentidade, l.NomeExiste, (id, nome) => new EventoGasto(id, tipo, nome, UnidadeMedida.Litro, ValorDe(nome)));
            // Same check as the alarm event, with the unit Litro in place of Hora.
            Assert.Equal((Primeiro, tipo, UnidadeMedida.Litro, Valor), (restaurado.Nome, restaurado.TipoEventoGasto, restaurado.UnidadeMedida, restaurado.ValorPadrao));
            Assert.Null(outro.ValorPadrao);
        }

        [Fact]
        public async Task EventoManutencao()
        {
            using var database = await TestDatabase.Create();
            var (r, l) = (database.Get<RepositorioEventoManutencao>(), database.Get<RepositorioLeituraEventoManutencao>());
            var tipo = new IdentidadeTipoEventoManutencao(3);
            var (restaurado, outro) = await Ciclo<EventoManutencao, IdentidadeEventoManutencao>(new(r.Adicionar, l.Restaurar, r.Salvar, r.Remover, l.Existe),
                r.CriarNovaIdentidade, l.NomeExiste, (id, nome) => new EventoManutencao(id, tipo, nome, UnidadeMedida.Quilometro, ValorDe(nome)));
            Assert.Equal((Primeiro, tipo, UnidadeMedida.Quilometro, Valor), (restaurado.Nome, restaurado.TipoEventoManutencao, restaurado.UnidadeMedida, restaurado.ValorPadrao));
            // The second row's missing value must also survive the round trip as null.
            Assert.Null(outro.ValorPadrao);
        }

        [Fact]
        public async Task EventoOcupacao()
        {
            using var database = await TestDatabase.Create();
            var (r, l) = (database.Get<RepositorioEventoOcupacao>(), database.Get<RepositorioLeituraEventoOcupacao>());
            var tipo = new IdentidadeTipoEventoOcupacao(3);
            // This aggregate has no ValorPadrao, so the factory takes four arguments and the
            // returned Outro is not used.
            var (restaurado, _) = await Ciclo<EventoOcupacao, IdentidadeEventoOcupacao>(new(r.Adicionar, l.Restaurar, r.Salvar, r.Remover, l.Existe),
                r.CriarNovaIdentidade, l.NomeExiste, (id, nome) => new EventoOcupacao(id, tipo, nome, UnidadeMedida.Hora));
            Assert.Equal((Primeiro, tipo, UnidadeMedida.Hora), (restaurado.Nome, restaurado.TipoEventoOcupacao, restaurado.UnidadeMedida));
        }

        [Fact]
        public async Task EventoSensor()
        {
            using var database = await TestDatabase.Create();
            // As with TipoEventoAlarme, reads and writes go through one repository.
            var r = database.Get<RepositorioEventoSensor>();
            var tipo = new IdentidadeTipoEventoSensor(3);
            var (restaurado, outro) = await Ciclo<EventoSensor, IdentidadeEventoSensor>(new(r.Adicionar, r.Restaurar, r.Salvar, r.Remover, r.Existe),
                r.CriarNovaIdentidade, r.NomeExiste, (id, nome) => new EventoSensor(id, tipo, nome, UnidadeMedida.Unidade, ValorDe(nome)));
            Assert.Equal((Primeiro, tipo, UnidadeMedida.Unidade, Valor), (restaurado.Nome, restaurado.TipoEventoSensor, restaurado.UnidadeMedida, restaurado.ValorPadrao));
            Assert.Null(outro.ValorPadrao);
        }
    }
}
