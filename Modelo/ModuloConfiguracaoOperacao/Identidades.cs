using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloConfiguracaoOperacao
{
    /// <summary>A sensor link of an operation set-up: the set-up and the sensor event.</summary>
    public sealed record IdentidadeSensorConfiguracaoOperacao(IdentidadeConfiguracaoOperacao ConfiguracaoOperacao, IdentidadeEventoSensor EventoSensor);

    /// <summary>A sensor link of an application product: the product and the sensor event.</summary>
    public sealed record IdentidadeSensorProdutoAplicacao(IdentidadeProdutoAplicacao ProdutoAplicacao, IdentidadeEventoSensor EventoSensor);

    /// <summary>A sensor link of an application product section: the section and the sensor event.</summary>
    public sealed record IdentidadeSensorSecaoProdutoAplicacao(IdentidadeSecaoProdutoAplicacao SecaoProdutoAplicacao, IdentidadeEventoSensor EventoSensor);

    /// <summary>A sensor link of a controller: the controller and the sensor event.</summary>
    public sealed record IdentidadeSensorControlador(IdentidadeControlador Controlador, IdentidadeEventoSensor EventoSensor);
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo
{
    /// <summary>The number of a sensor in an operation set-up.</summary>
    public sealed record NumeroSensor(int Valor);
}
