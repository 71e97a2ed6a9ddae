// Ejemplo: sella el CFDI de tests/data, lo timbra con Timbrar_Test, consulta su estatus, lo cancela con
// Cancelar_BuzonTimbox y lo consulta de nuevo. Se corre desde la raíz del proyecto (véase README.md).
namespace Ejemplo
{
	using System;
	using System.IO;
	using System.Xml.Linq;
	using WL;
	/// <summary>
	/// Programa : Ejemplo
	/// </summary>
	public static class Programa
	{
		public static void Main()
		{
			string sTemporal=Directory.CreateTempSubdirectory().FullName+"/";
			FE_Facturacion33.gsPathRunhideExe=Path.GetFullPath("stubs/runhide");
			FE_Facturacion33.gsPathOpensslExe="openssl";
			FE_Facturacion33.gsPathXsltprocExe="xsltproc";
			FE_Facturacion33.gsPathCadenaOriginalXslt="tests/data/cadenaoriginal.xslt";
			FE_Facturacion33.gsPathCertificadoKey="tests/data/prueba.key";
			FE_Facturacion33.gsCertificadoKeyPass="12345678a";
			FE_Facturacion33.gsPathCertificadoKeyPem=sTemporal+"llave.pem";
			FE_Facturacion33.sTIMBOX_Usuario="usuario";
			FE_Facturacion33.sTIMBOX_Password="clave";
			Console.WriteLine("Saluda: "+FE_Facturacion33.Saluda());
			Console.WriteLine("Genera_KeyPem: "+FE_Facturacion33.Genera_KeyPem(FE_Facturacion33.gsPathCertificadoKeyPem,FE_Facturacion33.gsCertificadoKeyPass));
			string sCertificado=FE_Facturacion33.CerToText("tests/data/prueba.cer");
			XDocument xCFDI=XDocument.Load("tests/data/cfdi33.xml");
			xCFDI.Root.SetAttributeValue("Certificado",sCertificado);
			xCFDI.Save(sTemporal+"cfdi.xml");
			Console.WriteLine("Sellar: "+FE_Facturacion33.Sellar(sTemporal+"sellado.xml",sTemporal+"cfdi.xml","3.3"));
			string sUUID=FE_Facturacion33.Timbrar_Test("TIMBOX",sTemporal+"timbrado.xml",sTemporal+"sellado.xml","3.3");
			Console.WriteLine("Timbrar_Test: "+sUUID+" ("+sTemporal+"timbrado.xml)");
			Consulta(sUUID);
			string sCerPem="-----BEGIN CERTIFICATE-----\n"+sCertificado+"\n-----END CERTIFICATE-----";
			string[] tabCancelacion=FE_Facturacion33.Cancelar_BuzonTimbox("AAA010101AAA","XAXX010101000",sUUID,348m,sCerPem,File.ReadAllText(sTemporal+"llave.pem"),"02","");
			Console.WriteLine("Cancelar_BuzonTimbox: "+string.Join(" | ",tabCancelacion));
			Consulta(sUUID);
		}

		static void Consulta(object sUUID)
		{
			object sRFCEmisor="AAA010101AAA",sRFCReceptor="XAXX010101000",cyTotal=348m;
			Console.WriteLine("Consultar_Estatus_Timbox: "+string.Join(" | ",FE_Facturacion33.Consultar_Estatus_Timbox(ref sUUID,ref sRFCEmisor,ref sRFCReceptor,ref cyTotal)));
		}
	}
}
