/*
 * Versao subtype built from a stored row; it passes the stored value and last-update time straight
 * to the base constructor.
 */
using System;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloVersionamento.AgregadoVersao;

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVersionamento.AgregadoVersao
{
	internal sealed class VersaoSnapshot : Versao
	{
		public VersaoSnapshot(Version valor, DateTime ultimaAtualizacao) 
			: base(valor, ultimaAtualizacao)
		{
		}
	}
}
