using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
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
		static readonly string sCFDI=sDatos+"cfdi33.xml";
		readonly string sTemporal=Directory.CreateTempSubdirectory().FullName+"/";

		public PruebasFacturacion33()
		{
			FE_Facturacion33.gsPathRunhideExe=sRaiz+"stubs/runhide";
			FE_Facturacion33.gsPathOpensslExe="openssl";
			FE_Facturacion33.gsPathXsltprocExe="xsltproc";
			FE_Facturacion33.gsPathCadenaOriginalXslt=sDatos+"cadenaoriginal.xslt";
			FE_Facturacion33.gsPathCertificadoKey=sDatos+"prueba.key";
			FE_Facturacion33.gsCertificadoKeyPass="12345678a";
			FE_Facturacion33.gsPathCertificadoKeyPem=sTemporal+"llave.pem";
		}

		/// <summary>
		/// True cuando sSello es la firma de la cadena original de sRutaXml con la llave del certificado de prueba.
		/// </summary>
		bool bSelloValido(string sRutaXml,string sSello)
		{
			Assert.True((bool)FE_Facturacion33.Genera_CadenaOriginal(sTemporal+"verifica.txt",sRutaXml));
			RSA oLlavePublica=X509CertificateLoader.LoadCertificateFromFile(sDatos+"prueba.cer").GetRSAPublicKey();
			return(oLlavePublica.VerifyData(File.ReadAllBytes(sTemporal+"verifica.txt"),Convert.FromBase64String(sSello),HashAlgorithmName.SHA256,RSASignaturePadding.Pkcs1));
		}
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
		#region El sellado
		[Fact]
		public void LaCadenaOriginalSaleDeLaHoja()
		{
			Assert.True((bool)FE_Facturacion33.Genera_CadenaOriginal(sTemporal+"cadena.txt",sCFDI));
			Assert.Equal("||3.3|2026-12-01T10:00:00|30001000000400002434|348.00|AAA010101AAA|XAXX010101000|100.00|200.00||",File.ReadAllText(sTemporal+"cadena.txt"));
		}

		[Fact]
		public void LaLlavePemSaleConLaContrasenaYNoSinElla()
		{
			Assert.True((bool)FE_Facturacion33.Genera_KeyPem(sTemporal+"llave.pem","12345678a"));
			Assert.StartsWith("-----BEGIN PRIVATE KEY-----",File.ReadAllText(sTemporal+"llave.pem"));
			Assert.False((bool)FE_Facturacion33.Genera_KeyPem(sTemporal+"otra.pem","incorrecta"));
			Assert.False(File.Exists(sTemporal+"otra.pem"));
		}

		[Fact]
		public void ElSelloSeVerificaConElCertificado()
		{
			FE_Facturacion33.Genera_KeyPem(sTemporal+"llave.pem","12345678a");
			FE_Facturacion33.Genera_CadenaOriginal(sTemporal+"cadena.txt",sCFDI);
			string sSello=(string)FE_Facturacion33.Genera_Sello(sTemporal+"llave.pem",sTemporal+"cadena.txt");
			Assert.True(bSelloValido(sCFDI,sSello));
			Assert.Equal("",FE_Facturacion33.Genera_Sello(sTemporal+"no_existe.pem",sTemporal+"cadena.txt"));
		}

		[Fact]
		public void CerToTextDaElCertificadoEnBase64()
		{
			Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(sDatos+"prueba.cer")),FE_Facturacion33.CerToText(sDatos+"prueba.cer"));
			Assert.Equal("",FE_Facturacion33.CerToText(sDatos+"no_existe.cer"));
		}

		[Fact]
		public void SellarEscribeUnSelloValido()
		{
			string sSello=FE_Facturacion33.Sellar(sTemporal+"sellado.xml",sCFDI,"3.3");
			Assert.Equal(sSello,XDocument.Load(sTemporal+"sellado.xml").Root.Attribute("Sello").Value);
			Assert.True(bSelloValido(sTemporal+"sellado.xml",sSello));
		}

		[Fact]
		public void SellarSinLlaveNoEscribeNada()
		{
			FE_Facturacion33.gsPathCertificadoKey=sDatos+"no_existe.key";
			Assert.Equal("",FE_Facturacion33.Sellar(sTemporal+"sellado.xml",sCFDI,"3.3"));
			Assert.False(File.Exists(sTemporal+"sellado.xml"));
		}
		#endregion
		#region Los textos
		[Fact]
		public void QuitarCaracteresRarosDejaUnEspacio()
		{
			Assert.Equal("Libro de texto Niño ¡50% !",FE_Facturacion33.QuitarCaracteresRaros("Libro\tde  texto\n|Niño| ¡50% €! "));
		}

		[Fact]
		public void ElRFCSigueElPatronDelSAT()
		{
			Assert.Equal(1,FE_Facturacion33.Consultar_RFC_Valido("AAA010101AAA"));
			Assert.Equal(1,FE_Facturacion33.Consultar_RFC_Valido(" xaxx010101000 "));
			Assert.Equal(0,FE_Facturacion33.Consultar_RFC_Valido("AAA011301AAA"));
		}
		#endregion
	}
}
