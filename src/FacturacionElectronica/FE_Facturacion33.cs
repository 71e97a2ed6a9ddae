// The library FacturacionElectronica.WDL: the collection of procedures FE_Facturacion33, which the
// wrapper src/FE_Facturacion33.cs calls through the WLangage runtime.
namespace FacturacionElectronica
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Net.Http;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Xml.Linq;
	using WLangage.Runtime;
	/// <summary>
	/// Collection de procédures : FE_Facturacion33
	/// </summary>
	public static class FE_Facturacion33
	{
		#region Las variables globales
		/// <summary>
		/// Token del timbrado; ningún procedimiento de aquí lo lee.
		/// </summary>
		public static string gsTokenTimbre="";
		/// <summary>
		/// Ruta de runhide, que ejecuta openssl y xsltproc.
		/// </summary>
		public static string gsPathRunhideExe="";
		/// <summary>
		/// Ruta de openssl.
		/// </summary>
		public static string gsPathOpensslExe="";
		/// <summary>
		/// Ruta de xsltproc.
		/// </summary>
		public static string gsPathXsltprocExe="";
		/// <summary>
		/// Ruta de la hoja XSLT de la cadena original (cadenaoriginal_3_3.xslt del SAT).
		/// </summary>
		public static string gsPathCadenaOriginalXslt="";
		/// <summary>
		/// Ruta de la llave privada (.key, PKCS#8 DER cifrada).
		/// </summary>
		public static string gsPathCertificadoKey="";
		/// <summary>
		/// Ruta de la llave privada en PEM; Sellar la genera cuando no existe.
		/// </summary>
		public static string gsPathCertificadoKeyPem="";
		/// <summary>
		/// Contraseña de la llave privada.
		/// </summary>
		public static string gsCertificadoKeyPass="";
		/// <summary>
		/// Ruta del PFX para cancelar.
		/// </summary>
		public static string gsPathPFXCancenacion="";
		/// <summary>
		/// Contraseña del PFX para cancelar.
		/// </summary>
		public static string gsPassPFXCancenacion="";
		/// <summary>
		/// Usuario de Timbox.
		/// </summary>
		public static string sTIMBOX_Usuario="";
		/// <summary>
		/// Contraseña de Timbox.
		/// </summary>
		public static string sTIMBOX_Password="";
		#endregion
		#region Los procedimientos
		/// <summary>
		/// Un saludo que muestra que la biblioteca responde.
		/// </summary>
		[ProcedureWDL(1872640938315873636L)]
		public static string Saluda()
		{
			return("Hola desde FacturacionElectronica");
		}

		/// <summary>
		/// Escribe en sRutaCadenaOriginalTxt la cadena original del CFDI sRutaCFDXmlSAT33; True cuando se escribió.
		/// </summary>
		[ProcedureWDL(1872640938315742502L)]
		public static bool Genera_CadenaOriginal(string sRutaCadenaOriginalTxt,string sRutaCFDXmlSAT33)
		{
			return(nEjecuta(gsPathXsltprocExe,"-o",sRutaCadenaOriginalTxt,gsPathCadenaOriginalXslt,sRutaCFDXmlSAT33)==0&&File.Exists(sRutaCadenaOriginalTxt));
		}

		/// <summary>
		/// El sello (SHA-256 con la llave PEM sRutaCertificadoSello) de la cadena original, en base64; "" cuando no se pudo hacer.
		/// </summary>
		[ProcedureWDL(1872640938315808069L)]
		public static string Genera_Sello(string sRutaCertificadoSello,string sRutaCadenaOriginalTxt)
		{
			string sRutaFirma=Path.GetTempFileName();
			try
			{
				bool bResultado=nEjecuta(gsPathOpensslExe,"dgst","-sha256","-sign",sRutaCertificadoSello,"-out",sRutaFirma,sRutaCadenaOriginalTxt)==0;
				return(bResultado?Convert.ToBase64String(File.ReadAllBytes(sRutaFirma)):"");
			}
			finally
			{
				File.Delete(sRutaFirma);
			}
		}

		/// <summary>
		/// Escribe en sRutaXMLSellado el CFDI sRutaCFDXmlSAT con su sello y devuelve el sello; "" sin escribir nada cuando no hay sello.
		/// </summary>
		[ProcedureWDL(1872640938315939203L)]
		public static string Sellar(string sRutaXMLSellado,string sRutaCFDXmlSAT,string sVersion)
		{
			if(!File.Exists(gsPathCertificadoKeyPem))
			{
				Genera_KeyPem(gsPathCertificadoKeyPem,gsCertificadoKeyPass);
			}
			string sRutaCadena=Path.GetTempFileName();
			string sSello=Genera_CadenaOriginal(sRutaCadena,sRutaCFDXmlSAT)?Genera_Sello(gsPathCertificadoKeyPem,sRutaCadena):"";
			File.Delete(sRutaCadena);
			if(sSello!="")
			{
				XDocument xCFDI=XDocument.Load(sRutaCFDXmlSAT,LoadOptions.PreserveWhitespace);
				xCFDI.Root.SetAttributeValue(sVersion=="3.2"?"sello":"Sello",sSello);
				xCFDI.Save(sRutaXMLSellado,SaveOptions.DisableFormatting);
			}
			return(sSello);
		}

		/// <summary>
		/// Escribe en sRutaKeyPem la llave gsPathCertificadoKey en PEM; False cuando la contraseña no la abre.
		/// </summary>
		[ProcedureWDL(1872913333730419378L)]
		public static bool Genera_KeyPem(string sRutaKeyPem,string sLlaveClave)
		{
			if(nEjecuta(gsPathOpensslExe,"pkcs8","-inform","DER","-in",gsPathCertificadoKey,"-passin","pass:"+sLlaveClave,"-out",sRutaKeyPem)==0)
			{
				return(true);
			}
			// openssl leaves an empty file behind, which Sellar would take for the key.
			File.Delete(sRutaKeyPem);
			return(false);
		}

		/// <summary>
		/// El archivo en base64 en una línea (el Certificado del Comprobante); "" cuando no existe.
		/// </summary>
		[ProcedureWDL(1873693527423690661L)]
		public static string CerToText(string sRutaArchivo)
		{
			return(File.Exists(sRutaArchivo)?Convert.ToBase64String(File.ReadAllBytes(sRutaArchivo)):"");
		}

		/// <summary>
		/// El texto con cada carácter raro (tabuladores, saltos de línea y | entre ellos) cambiado por un espacio, sin espacios repetidos ni en los extremos.
		/// </summary>
		[ProcedureWDL(1984285426307983752L)]
		public static string QuitarCaracteresRaros(string sDescripcion)
		{
			string sTexto=Regex.Replace(sDescripcion,"[^\\p{L}\\d .,;:\\-_/()#%&$@+*='\"!?¿¡]"," ");
			return(Regex.Replace(sTexto," {2,}"," ").Trim());
		}

		/// <summary>
		/// 1 cuando el RFC tiene la forma que da el SAT, si no 0.
		/// </summary>
		[ProcedureWDL(1984323295034865040L)]
		public static int Consultar_RFC_Valido(string sRFC)
		{
			return(Regex.IsMatch(sRFC.Trim().ToUpperInvariant(),"^[A-Z&Ñ]{3,4}[0-9]{2}(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])[A-Z0-9]{2}[0-9A]\\z")?1:0);
		}
		#endregion
		#region Los procedimientos privados
		/// <summary>
		/// Ejecuta sPrograma con sus argumentos a través de runhide y devuelve su código de salida.
		/// </summary>
		static int nEjecuta(string sPrograma,params string[] tabArgumentos)
		{
			ProcessStartInfo oInicio=new ProcessStartInfo(gsPathRunhideExe){RedirectStandardError=true};
			oInicio.ArgumentList.Add(sPrograma);
			foreach(string sArgumento in tabArgumentos)
			{
				oInicio.ArgumentList.Add(sArgumento);
			}
			using Process oProceso=Process.Start(oInicio);
			oProceso.StandardError.ReadToEnd();
			oProceso.WaitForExit();
			return(oProceso.ExitCode);
		}
		#endregion
	}
}
