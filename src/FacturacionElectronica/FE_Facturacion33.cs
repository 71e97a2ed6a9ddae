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
		#endregion
	}
}
