// Stand-in for Timbox's web services (the PAC's SOAP operations timbrar_cfdi, cancelar_cfdi and
// consultar_estatus), served on this machine. It keeps what it stamped in memory.
// dotnet run --project stubs/Timbox -- http://127.0.0.1:8085/ <user> <password>
namespace Timbox
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Security.Cryptography.X509Certificates;
	using System.Text;
	using System.Threading;
	using System.Xml.Linq;
	/// <summary>
	/// Servidor : ServidorTimbox
	/// </summary>
	public class ServidorTimbox
	{
		#region Las variables
		static readonly XNamespace nsSoap="http://schemas.xmlsoap.org/soap/envelope/";
		static readonly XNamespace nsCFDI="http://www.sat.gob.mx/cfd/3";
		static readonly XNamespace nsTFD="http://www.sat.gob.mx/TimbreFiscalDigital";
		readonly HttpListener m_oEscucha=new HttpListener();
		readonly string m_sUsuario;
		readonly string m_sPassword;
		readonly Dictionary<string,Timbrado> m_tabTimbrados=new Dictionary<string,Timbrado>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Lo que se recuerda de un CFDI timbrado.
		/// </summary>
		class Timbrado
		{
			public string sEmisor;
			public string sReceptor;
			public decimal cyTotal;
			public bool bCancelado;
		}
		#endregion
		#region El servidor
		/// <summary>
		/// Atiende en sPrefijo, en otro hilo, a quien llegue con sUsuario y sPassword.
		/// </summary>
		public ServidorTimbox(string sPrefijo,string sUsuario,string sPassword)
		{
			m_sUsuario=sUsuario;
			m_sPassword=sPassword;
			m_oEscucha.Prefixes.Add(sPrefijo);
			m_oEscucha.Start();
			new Thread(Atiende){IsBackground=true}.Start();
		}

		public static void Main(string[] tabArgumentos)
		{
			new ServidorTimbox(tabArgumentos[0],tabArgumentos[1],tabArgumentos[2]);
			Console.WriteLine("Timbox (stand-in) en "+tabArgumentos[0]);
			Thread.Sleep(Timeout.Infinite);
		}

		void Atiende()
		{
			while(true)
			{
				HttpListenerContext oContexto=m_oEscucha.GetContext();
				XElement xRespuesta;
				try
				{
					xRespuesta=xResponde(XDocument.Load(oContexto.Request.InputStream).Root.Element(nsSoap+"Body").Elements().First());
				}
				catch(Exception e)
				{
					oContexto.Response.StatusCode=500;
					xRespuesta=new XElement(nsSoap+"Fault",new XElement("faultcode","Server"),new XElement("faultstring",e.Message));
				}
				byte[] tabBytes=Encoding.UTF8.GetBytes(new XElement(nsSoap+"Envelope",new XElement(nsSoap+"Body",xRespuesta)).ToString());
				oContexto.Response.ContentType="text/xml; charset=utf-8";
				oContexto.Response.OutputStream.Write(tabBytes);
				oContexto.Response.Close();
			}
		}
		#endregion
		#region Las operaciones
		/// <summary>
		/// La respuesta a la operación xOperacion; una excepción se vuelve un Fault.
		/// </summary>
		XElement xResponde(XElement xOperacion)
		{
			Func<string,string> sParametro=sNombre=>(string)xOperacion.Element(sNombre);
			string sOperacion=xOperacion.Name.LocalName;
			if(sParametro("username")!=m_sUsuario||sParametro("password")!=m_sPassword)
			{
				throw new Exception("Usuario o contraseña inválidos");
			}
			object oResultado;
			if(sOperacion=="timbrar_cfdi")
			{
				oResultado=new XElement("xml",sTimbra(Convert.FromBase64String(sParametro("sxml"))));
			}
			else if(sOperacion=="consultar_estatus")
			{
				Timbrado oTimbrado=oBusca(sParametro("uuid"),sParametro("rfc_emisor"),sParametro("rfc_receptor"),sParametro("total"));
				string[] tabEstatus=oTimbrado==null?new string[]{"N - 602: Comprobante no encontrado.","No Encontrado","",""}
					:new string[]{"S - Comprobante obtenido satisfactoriamente.",oTimbrado.bCancelado?"Cancelado":"Vigente","Cancelable sin aceptación",oTimbrado.bCancelado?"Cancelado sin aceptación":""};
				oResultado=new string[]{"codigo_estatus","estado","es_cancelable","estatus_cancelacion"}.Select((sNombre,i)=>new XElement(sNombre,tabEstatus[i]));
			}
			else if(sOperacion=="cancelar_cfdi"&&xOperacion.Element("folios")!=null)
			{
				// Throws unless the certificate and the key make a pair.
				X509Certificate2.CreateFromPem(sParametro("cert_pem"),sParametro("llave_pem"));
				oResultado=new XElement("folios_cancelacion",xOperacion.Element("folios").Elements("folio").Select(xFolio=>
				{
					string sEstatus=sCancela(oBusca((string)xFolio.Element("uuid"),sParametro("rfc_emisor"),(string)xFolio.Element("rfc_receptor"),(string)xFolio.Element("total")));
					string sMensaje=sEstatus=="201"?"Comprobante cancelado":sEstatus=="202"?"Comprobante previamente cancelado":"Comprobante no encontrado";
					return(new XElement("folio",xFolio.Element("uuid"),new XElement("estatus_uuid",sEstatus),new XElement("mensaje",sMensaje)));
				}));
			}
			else if(sOperacion=="cancelar_cfdi")
			{
				// Throws unless the PFX opens with its password.
				X509CertificateLoader.LoadPkcs12(Convert.FromBase64String(sParametro("pfxbase64")),sParametro("pfxpassword"));
				oResultado=new XElement("comprobantes_cancelados",xOperacion.Element("uuids").Elements("uuid").Select(xUUID=>
					new XElement("comprobante",new XElement("uuid",xUUID.Value),new XElement("estatus",sCancela(oBusca(xUUID.Value,sParametro("rfcemisor"),null,null))))));
			}
			else
			{
				throw new Exception("Operación desconocida: "+sOperacion);
			}
			return(new XElement(XName.Get(sOperacion+"_response","urn:WashOut"),new XElement(sOperacion+"_result",oResultado)));
		}

		/// <summary>
		/// Agrega el TimbreFiscalDigital al CFDI sellado, lo recuerda y lo devuelve como texto.
		/// </summary>
		string sTimbra(byte[] tabCFDI)
		{
			XElement xComprobante=XDocument.Load(new MemoryStream(tabCFDI)).Root;
			string sSello=(string)xComprobante.Attribute("Sello");
			if(xComprobante.Name!=nsCFDI+"Comprobante"||string.IsNullOrEmpty(sSello))
			{
				throw new Exception("El CFDI no es un Comprobante sellado");
			}
			string sUUID=Guid.NewGuid().ToString().ToUpperInvariant();
			if(xComprobante.Element(nsCFDI+"Complemento")==null)
			{
				xComprobante.Add(new XElement(nsCFDI+"Complemento"));
			}
			xComprobante.Element(nsCFDI+"Complemento").Add(new XElement(nsTFD+"TimbreFiscalDigital",new XAttribute(XNamespace.Xmlns+"tfd",nsTFD),
				new XAttribute("Version","1.1"),new XAttribute("UUID",sUUID),new XAttribute("FechaTimbrado",DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")),
				new XAttribute("RfcProvCertif","PAC010101AAA"),new XAttribute("SelloCFD",sSello)));
			m_tabTimbrados[sUUID]=new Timbrado{sEmisor=(string)xComprobante.Element(nsCFDI+"Emisor")?.Attribute("Rfc"),sReceptor=(string)xComprobante.Element(nsCFDI+"Receptor")?.Attribute("Rfc"),
				cyTotal=decimal.Parse((string)xComprobante.Attribute("Total")??"0",CultureInfo.InvariantCulture)};
			return(xComprobante.ToString(SaveOptions.DisableFormatting));
		}

		/// <summary>
		/// El CFDI timbrado sUUID de ese emisor (y, cuando se dan, de ese receptor y total), o null.
		/// </summary>
		Timbrado oBusca(string sUUID,string sEmisor,string sReceptor,string sTotal)
		{
			m_tabTimbrados.TryGetValue(sUUID??"",out Timbrado oTimbrado);
			bool bCoincide=oTimbrado!=null&&oTimbrado.sEmisor==sEmisor&&(sReceptor==null||oTimbrado.sReceptor==sReceptor&&decimal.TryParse(sTotal,NumberStyles.Number,CultureInfo.InvariantCulture,out decimal cyTotal)&&cyTotal==oTimbrado.cyTotal);
			return(bCoincide?oTimbrado:null);
		}

		/// <summary>
		/// Cancela oTimbrado: 201 cancelado ahora, 202 ya estaba cancelado, 205 no encontrado.
		/// </summary>
		static string sCancela(Timbrado oTimbrado)
		{
			if(oTimbrado==null)
			{
				return("205");
			}
			string sEstatus=oTimbrado.bCancelado?"202":"201";
			oTimbrado.bCancelado=true;
			return(sEstatus);
		}
		#endregion
	}
}
