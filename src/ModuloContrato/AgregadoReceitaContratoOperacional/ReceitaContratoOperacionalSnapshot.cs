/*
 * Extends the operational-contract recipe entity with the EntityVersion of the row it was loaded
 * from, which meets OptimisticallyLocked. The key and the three optional measurements go to the
 * base constructor as given, and only the version is kept here.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.AgregadoReceitaContratoOperacional
{
	internal sealed class ReceitaContratoOperacionalSnapshot : Capacidade.Dominio.Campo.Modelo.ModuloContrato.AgregadoReceitaContratoOperacional.ReceitaContratoOperacional, OptimisticallyLocked
	{
		public ReceitaContratoOperacionalSnapshot
		(
			IdentidadeReceitaContratoOperacional identidade,
			NumeroControladorConfiguracao numeroControlador,
			Dosagem dosagem,
			QuantidadeProduto totalProduto,
			EntityVersion version
		) : base(identidade, numeroControlador, dosagem, totalProduto)
		{
			Version = version;
		}

		public EntityVersion Version { get; }
	}
}
