namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa
{
    public enum NivelAcesso
    {
        Operador,
        Supervisor,
        Administrador,
    }

    public sealed record LoginUsuario(string Valor);

    public sealed record SenhaUsuario(string Valor);

    /// <summary>The login and password a person signs in with.</summary>
    public sealed record CredencialPessoa(LoginUsuario Login, SenhaUsuario Senha);

    /// <summary>Whether a person's access is locked, and how many sign-ins failed.</summary>
    public sealed record ControleAcessoPessoa(bool Bloqueado, int NumeroTentativas);
}
