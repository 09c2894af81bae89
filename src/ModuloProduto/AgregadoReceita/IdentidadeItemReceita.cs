/*
 * Immutable key for one recipe item that pairs a recipe identity with a product identity as plain
 * integers.
 */
namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.AgregadoReceita
{
    internal sealed class IdentidadeItemReceita
    {
        public IdentidadeItemReceita(int identidadeReceita, int identidadeProduto)
        {
            IdentidadeReceita = identidadeReceita;
            IdentidadeProduto = identidadeProduto;
        }

        public int IdentidadeReceita { get; }

        public int IdentidadeProduto { get; }
    }
}
