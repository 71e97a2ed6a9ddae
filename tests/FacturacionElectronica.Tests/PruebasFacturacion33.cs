using System;
using System.IO;
using WL;
using Xunit;

// The runtime's call frame is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

namespace FacturacionElectronica.Tests
{
	/// <summary>
	/// Pruebas de FE_Facturacion33, todas a través del envoltorio WL.FE_Facturacion33.
	/// </summary>
	public class PruebasFacturacion33
	{
		#region Configuración y utilidades
		static readonly string sRaiz=Path.GetFullPath(Path.Combine(AppContext.BaseDirectory,"../../../../../"));
		static readonly string sDatos=Path.Combine(sRaiz,"tests/data/");
		#endregion
		#region Las variables y el saludo
		[Fact]
		public void UnaVariableEscritaSeLeeDeVuelta()
		{
			FE_Facturacion33.sTIMBOX_Usuario="usuario_prueba";
			FE_Facturacion33.gsPathOpensslExe="/usr/bin/openssl";
			Assert.Equal("usuario_prueba",FE_Facturacion33.sTIMBOX_Usuario);
			Assert.Equal("/usr/bin/openssl",FE_Facturacion33.gsPathOpensslExe);
		}

		[Fact]
		public void SaludaResponde()
		{
			Assert.Equal("Hola desde FacturacionElectronica",FE_Facturacion33.Saluda());
		}
		#endregion
	}
}
