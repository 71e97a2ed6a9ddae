using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Timbox;
using WL;
using Xunit;

// The runtime's call frame is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

namespace PruebasFacturacionElectronica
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
		static readonly string sUrlTimbox="http://127.0.0.1:"+nPuertoLibre()+"/";
		static readonly ServidorTimbox oTimbox=new ServidorTimbox(sUrlTimbox,"usuario","clave");

		public PruebasFacturacion33()
		{
			FE_Facturacion33.gsPathRunhideExe=sRaiz+"stubs/runhide";
			FE_Facturacion33.gsPathOpensslExe="openssl";
			FE_Facturacion33.gsPathXsltprocExe="xsltproc";
			FE_Facturacion33.gsPathCadenaOriginalXslt=sDatos+"cadenaoriginal.xslt";
			FE_Facturacion33.gsPathCertificadoKey=sDatos+"prueba.key";
			FE_Facturacion33.gsCertificadoKeyPass="12345678a";
			FE_Facturacion33.gsPathCertificadoKeyPem=sTemporal+"llave.pem";
			FE_Facturacion33.gsPathPFXCancenacion=sDatos+"prueba.pfx";
			FE_Facturacion33.gsPassPFXCancenacion="12345678a";
			FE_Facturacion33.sTIMBOX_Usuario="usuario";
			FE_Facturacion33.sTIMBOX_Password="clave";
			Environment.SetEnvironmentVariable("TIMBOX_URL",sUrlTimbox);
			Environment.SetEnvironmentVariable("TIMBOX_URL_PRUEBAS",sUrlTimbox);
		}

		static int nPuertoLibre()
		{
			TcpListener oEscucha=new TcpListener(IPAddress.Loopback,0);
			oEscucha.Start();
			int nPuerto=((IPEndPoint)oEscucha.LocalEndpoint).Port;
			oEscucha.Stop();
			return(nPuerto);
		}

		/// <summary>
		/// Sella el CFDI de prueba y lo timbra en pruebas; devuelve el UUID.
		/// </summary>
		string sTimbraMuestra()
		{
			FE_Facturacion33.Sellar(sTemporal+"sellado.xml",sCFDI,"3.3");
			return(FE_Facturacion33.Timbrar_Test("TIMBOX",sTemporal+"timbrado.xml",sTemporal+"sellado.xml","3.3"));
		}

		static string[] tabEstatus(object sUUID)
		{
			object sRFCEmisor="AAA010101AAA",sRFCReceptor="XAXX010101000",cyTotal=348m;
			return(FE_Facturacion33.Consultar_Estatus_Timbox(ref sUUID,ref sRFCEmisor,ref sRFCReceptor,ref cyTotal));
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
			Assert.Equal("usuario_prueba",FE_Facturacion33.sTIMBOX_Usuario);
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
		#region Timbox
		[Fact]
		public void TimbrarYTimbrarTestEscribenElTimbrado()
		{
			string[] tabUUID={sTimbraMuestra(),FE_Facturacion33.Timbrar("TIMBOX",sTemporal+"produccion.xml",sTemporal+"sellado.xml","3.3")};
			XNamespace nsTFD="http://www.sat.gob.mx/TimbreFiscalDigital";
			Assert.Equal(tabUUID,new[]{"timbrado.xml","produccion.xml"}.Select(sArchivo=>XDocument.Load(sTemporal+sArchivo).Descendants(nsTFD+"TimbreFiscalDigital").Single().Attribute("UUID").Value));
		}

		[Fact]
		public void CancelarYCancelarTestCancelanLoTimbrado()
		{
			Assert.True((bool)FE_Facturacion33.Cancelar_Test("TIMBOX",sTimbraMuestra()));
			string sUUID=sTimbraMuestra();
			Assert.True((bool)FE_Facturacion33.Cancelar("TIMBOX",sUUID,"AAA010101AAA"));
			Assert.True((bool)FE_Facturacion33.Cancelar("TIMBOX",sUUID,"AAA010101AAA"));
			Assert.Equal("Error: 205",FE_Facturacion33.Cancelar("TIMBOX",sUUID,"XAXX010101000"));
			FE_Facturacion33.gsPassPFXCancenacion="incorrecta";
			Assert.StartsWith("Error: ",(string)FE_Facturacion33.Cancelar_Test("TIMBOX",sUUID));
		}

		[Fact]
		public void ConsultarEstatusLeeVigenteDespuesDeTimbrar()
		{
			Assert.Equal(new[]{"S - Comprobante obtenido satisfactoriamente.","Vigente","Cancelable sin aceptación",""},tabEstatus(sTimbraMuestra()));
		}

		[Fact]
		public void CancelarBuzonTimboxCancelaElFolio()
		{
			string sUUID=sTimbraMuestra();
			string sCerPem="-----BEGIN CERTIFICATE-----\n"+FE_Facturacion33.CerToText(sDatos+"prueba.cer")+"\n-----END CERTIFICATE-----";
			string sKeyPem=File.ReadAllText(sTemporal+"llave.pem");
			Assert.Equal("201",FE_Facturacion33.Cancelar_BuzonTimbox("AAA010101AAA","XAXX010101000",sUUID,"348.0",sCerPem,sKeyPem,"02","")[0]);
			Assert.Equal("Cancelado",tabEstatus(sUUID)[1]);
		}

		[Fact]
		public void LosErroresDeTimboxVuelvenComoTexto()
		{
			Assert.Equal("Error: PAC no soportado: OTRO",FE_Facturacion33.Timbrar("OTRO",sTemporal+"timbrado.xml",sCFDI,"3.3"));
			FE_Facturacion33.sTIMBOX_Password="incorrecta";
			Assert.Equal("Error: Usuario o contraseña inválidos",sTimbraMuestra());
			Assert.False(File.Exists(sTemporal+"timbrado.xml"));
			Environment.SetEnvironmentVariable("TIMBOX_URL","http://127.0.0.1:"+nPuertoLibre()+"/");
			Assert.Equal("Error",tabEstatus(Guid.NewGuid().ToString())[0]);
		}
		#endregion
	}
}
