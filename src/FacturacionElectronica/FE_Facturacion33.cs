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
		/// Token del timbrado.
		/// </summary>
		public static string gsTokenTimbre="";
		/// <summary>
		/// Ruta de runhide.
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
		/// Ruta de cadenaoriginal_3_3.xslt del SAT.
		/// </summary>
		public static string gsPathCadenaOriginalXslt="";
		/// <summary>
		/// Ruta de la llave privada (.key).
		/// </summary>
		public static string gsPathCertificadoKey="";
		/// <summary>
		/// Ruta de la llave privada en PEM.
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
		/// Escribe la cadena original del CFDI; True cuando se escribió.
		/// </summary>
		[ProcedureWDL(1872640938315742502L)]
		public static bool Genera_CadenaOriginal(string sRutaCadenaOriginalTxt,string sRutaCFDXmlSAT33)
		{
			return(nEjecuta(gsPathXsltprocExe,"-o",sRutaCadenaOriginalTxt,gsPathCadenaOriginalXslt,sRutaCFDXmlSAT33)==0&&File.Exists(sRutaCadenaOriginalTxt));
		}

		/// <summary>
		/// El sello de la cadena original en base64, o "".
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
		/// Escribe el CFDI sellado y devuelve el sello, o "" sin escribir nada.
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
		/// Escribe la llave gsPathCertificadoKey en PEM; False cuando la contraseña no la abre.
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
		/// El texto con cada carácter raro (| entre ellos) cambiado por un espacio, sin espacios de más.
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

		/// <summary>
		/// Timbra en producción el CFDI sellado, escribe el timbrado y devuelve su UUID, o "Error: …".
		/// </summary>
		[ProcedureWDL(1875174698436162413L)]
		public static string Timbrar(string sPAC,string sRutaXMLTimbrado,string sRutaXMLSellado,string sVersionCFDI)
		{
			return((string)oConPAC(sPAC,()=>sTimbra(false,sRutaXMLTimbrado,sRutaXMLSellado,sVersionCFDI)));
		}

		/// <summary>
		/// Como Timbrar, en el ambiente de pruebas.
		/// </summary>
		[ProcedureWDL(1872640938316004771L)]
		public static string Timbrar_Test(string sPAC,string sRutaXMLTimbrado,string sRutaXMLSellado,string sVersionCFDI)
		{
			return((string)oConPAC(sPAC,()=>sTimbra(true,sRutaXMLTimbrado,sRutaXMLSellado,sVersionCFDI)));
		}

		/// <summary>
		/// Cancela en producción el UUID con el PFX; True, o "Error: …".
		/// </summary>
		[ProcedureWDL(1881885906958164283L)]
		public static object Cancelar(string sPAC,string sUuud,string sRFCEmisor)
		{
			return(oConPAC(sPAC,()=>oCancela(false,sUuud,sRFCEmisor)));
		}

		/// <summary>
		/// Como Cancelar, en el ambiente de pruebas, con su emisor AAA010101AAA.
		/// </summary>
		[ProcedureWDL(1881886181836134376L)]
		public static object Cancelar_Test(string sPAC,string sUuud)
		{
			return(oConPAC(sPAC,()=>oCancela(true,sUuud,"AAA010101AAA")));
		}

		/// <summary>
		/// Cancela un folio con el certificado y la llave en PEM; {estatus_uuid, mensaje}, o {"Error", motivo}.
		/// </summary>
		[ProcedureWDL(1984279975994395948L)]
		public static string[] Cancelar_BuzonTimbox(string sRFCEmisor,string sRFCReceptor,string sUUID,decimal cyTotal,string sCerpem,string sKeypem,string sMotivo,string sFolioSustituto)
		{
			try
			{
				XElement xFolio=new XElement("folio",new XElement("uuid",sUUID),new XElement("rfc_receptor",sRFCReceptor),new XElement("total",cyTotal),new XElement("motivo",sMotivo),new XElement("folio_sustituto",sFolioSustituto));
				xFolio=xLlamaTimbox(false,"/cancelacion/action","cancelar_cfdi",new XElement("rfc_emisor",sRFCEmisor),new XElement("folios",xFolio),new XElement("cert_pem",sCerpem),new XElement("llave_pem",sKeypem))
					.Element("cancelar_cfdi_result").Element("folios_cancelacion").Element("folio");
				return(new string[]{(string)xFolio.Element("estatus_uuid"),(string)xFolio.Element("mensaje")});
			}
			catch(Exception e)
			{
				return(new string[]{"Error",e.Message});
			}
		}

		/// <summary>
		/// El estatus del CFDI en el SAT: {codigo_estatus, estado, es_cancelable, estatus_cancelacion}, o {"Error", motivo}.
		/// </summary>
		[ProcedureWDL(1984289661145872109L)]
		public static string[] Consultar_Estatus_Timbox(string sUUid,string sRFCEmisor,string sRFCReceptor,decimal cyTotal)
		{
			try
			{
				XElement xResultado=xLlamaTimbox(false,"/cancelacion/action","consultar_estatus",new XElement("uuid",sUUid),new XElement("rfc_emisor",sRFCEmisor),new XElement("rfc_receptor",sRFCReceptor),new XElement("total",cyTotal))
					.Element("consultar_estatus_result");
				return(new string[]{"codigo_estatus","estado","es_cancelable","estatus_cancelacion"}.Select(sNombre=>(string)xResultado.Element(sNombre)).ToArray());
			}
			catch(Exception e)
			{
				return(new string[]{"Error",e.Message});
			}
		}
		#endregion
		#region Los procedimientos privados
		/// <summary>
		/// Hace el trámite con el PAC; solo TIMBOX está soportado. Un error vuelve como "Error: " y su mensaje.
		/// </summary>
		static object oConPAC(string sPAC,Func<object> fTramite)
		{
			if(sPAC!="TIMBOX")
			{
				return("Error: PAC no soportado: "+sPAC);
			}
			try
			{
				return(fTramite());
			}
			catch(Exception e)
			{
				return("Error: "+e.Message);
			}
		}

		static string sTimbra(bool bPruebas,string sRutaXMLTimbrado,string sRutaXMLSellado,string sVersionCFDI)
		{
			string sXml=xLlamaTimbox(bPruebas,"/timbrado_cfdi"+Regex.Replace(sVersionCFDI,"[^0-9]","")+"/action","timbrar_cfdi",new XElement("sxml",Convert.ToBase64String(File.ReadAllBytes(sRutaXMLSellado))))
				.Element("timbrar_cfdi_result").Element("xml").Value;
			string sUUID=XDocument.Parse(sXml).Descendants(XName.Get("TimbreFiscalDigital","http://www.sat.gob.mx/TimbreFiscalDigital")).First().Attribute("UUID").Value;
			File.WriteAllText(sRutaXMLTimbrado,sXml);
			return(sUUID);
		}

		static object oCancela(bool bPruebas,string sUuud,string sRFCEmisor)
		{
			XElement xComprobante=xLlamaTimbox(bPruebas,"/timbrado_cfdi33/action","cancelar_cfdi",new XElement("rfcemisor",sRFCEmisor),new XElement("uuids",new XElement("uuid",sUuud)),
				new XElement("pfxbase64",Convert.ToBase64String(File.ReadAllBytes(gsPathPFXCancenacion))),new XElement("pfxpassword",gsPassPFXCancenacion))
				.Element("cancelar_cfdi_result").Element("comprobantes_cancelados").Element("comprobante");
			string sEstatus=(string)xComprobante.Element("estatus");
			return(sEstatus=="201"||sEstatus=="202"?true:"Error: "+sEstatus);
		}

		/// <summary>
		/// Llama la operación SOAP sOperacion de Timbox (producción o pruebas; TIMBOX_URL y TIMBOX_URL_PRUEBAS las
		/// reemplazan) con las credenciales y tabParametros; devuelve el elemento de la respuesta, o lanza el faultstring.
		/// </summary>
		static XElement xLlamaTimbox(bool bPruebas,string sRuta,string sOperacion,params XElement[] tabParametros)
		{
			XNamespace nsSoap="http://schemas.xmlsoap.org/soap/envelope/";
			string sBase=Environment.GetEnvironmentVariable(bPruebas?"TIMBOX_URL_PRUEBAS":"TIMBOX_URL")??(bPruebas?"https://staging.ws.timbox.com.mx":"https://sistema.timbox.com.mx");
			XElement xOperacion=new XElement(XName.Get(sOperacion,"urn:WashOut"),new XElement("username",sTIMBOX_Usuario),new XElement("password",sTIMBOX_Password),tabParametros);
			string sSobre=new XDocument(new XElement(nsSoap+"Envelope",new XElement(nsSoap+"Body",xOperacion))).ToString();
			using HttpClient oCliente=new HttpClient();
			HttpResponseMessage oRespuesta=oCliente.PostAsync(sBase.TrimEnd('/')+sRuta,new StringContent(sSobre,Encoding.UTF8,"text/xml")).GetAwaiter().GetResult();
			XElement xRespuesta=XDocument.Parse(oRespuesta.Content.ReadAsStringAsync().GetAwaiter().GetResult()).Root.Element(nsSoap+"Body").Elements().First();
			if(xRespuesta.Name.LocalName=="Fault")
			{
				throw new Exception((string)xRespuesta.Element("faultstring"));
			}
			return(xRespuesta);
		}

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
