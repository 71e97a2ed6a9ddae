/*
 * Exposes static string variables and static procedures of a class held in the WL runtime to C#
 * callers, with no logic of its own. The static constructor registers that class once and stores
 * the identifier that every later call passes back. Each property access and each method call
 * follows the same sequence on CClasseWDL: PrepareAppel, then one AddParam per argument in
 * declared order, then the get, set or invoke call, then pGetReturnedValue for the result. Nothing
 * is cached on the C# side, so every read and every write goes through the runtime.
 */
namespace WL
{
	using System;
	using WLangage;
	using WLangage.Runtime;
	/// <summary>
	/// Classe : FE_Facturacion33
	/// </summary>
	public class FE_Facturacion33
	{
		#region Le constructeur de la classe
		/// <summary>
		/// Classe : FE_Facturacion33
		/// </summary>
		static FE_Facturacion33()
		{
			// The runtime runs this body once, before the first use of any static member, so every
			// accessor and method below sees the identifier set here. If nInitWDL throws, the type
			// fails to initialize and each later access to the class throws
			// TypeInitializationException.
			m_nIdentifier = CClasseWDL .nInitWDL("","FacturacionElectronica.WDL",0,9);
		}
		#endregion
		#region L'identifiant de la classe
		/// <summary>
		/// Field initializers run before the static constructor body, so the -1 is overwritten
		/// before any member can read it. Every runtime call in the class passes this value as its
		/// first argument.
		/// </summary>
		protected internal static int m_nIdentifier=-1;
		#endregion
		#region Les constantes

		#endregion
		#region Les variables de la classe

		/// <summary>
		/// Variable : gsTokenTimbre
		/// </summary>
		public static string gsTokenTimbre
		{
			// Fetches the variable from the runtime on every access. The lookup uses the
			// class-name and variable-name strings, not the C# property name, so renaming the
			// property alone does not change which variable is read.
			get
			{
				// PrepareAppel comes first on every path in this class, before any AddParam or
				// runtime call, so each access starts its own call sequence.
				CClasseWDL .PrepareAppel();
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsTokenTimbre");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				// Convert.ChangeType to string returns null when the runtime returns null;
				// otherwise it converts through IConvertible, so a returned number comes back as
				// its text, for example 5 becomes "5".
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			// The assigned value is pushed as the only parameter, and SetVariableCollection then
			// writes it to the variable named by the third argument. A later get returns whatever
			// the runtime holds, since no copy is kept here.
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsTokenTimbre");
			}
		}

		/// <summary>
		/// Variable : gsPathRunhideExe
		/// </summary>
		public static string gsPathRunhideExe
		{
			get
			{
				CClasseWDL .PrepareAppel();
				// Same get pattern as gsTokenTimbre; only the variable-name string differs.
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathRunhideExe");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				// As with every setter here, exactly one AddParam precedes SetVariableCollection.
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathRunhideExe");
			}
		}

		/// <summary>
		/// Variable : gsPathOpensslExe
		/// </summary>
		public static string gsPathOpensslExe
		{
			get
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathOpensslExe");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathOpensslExe");
			}
		}

		/// <summary>
		/// Variable : gsPathXsltprocExe
		/// </summary>
		public static string gsPathXsltprocExe
		{
			get
			{
				CClasseWDL .PrepareAppel();
				// The name string passed here is the only thing tying this property to its runtime
				// variable.
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathXsltprocExe");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathXsltprocExe");
			}
		}

		/// <summary>
		/// Variable : gsPathCadenaOriginalXslt
		/// </summary>
		public static string gsPathCadenaOriginalXslt
		{
			get
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathCadenaOriginalXslt");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathCadenaOriginalXslt");
			}
		}

		/// <summary>
		/// Variable : gsPathCertificadoKey
		/// </summary>
		public static string gsPathCertificadoKey
		{
			get
			{
				CClasseWDL .PrepareAppel();
				// Reads go through the same round trip as the other string variables; nothing here
				// checks the returned text.
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathCertificadoKey");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathCertificadoKey");
			}
		}

		/// <summary>
		/// Variable : gsPathCertificadoKeyPem
		/// </summary>
		public static string gsPathCertificadoKeyPem
		{
			get
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathCertificadoKeyPem");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathCertificadoKeyPem");
			}
		}

		/// <summary>
		/// Variable : gsCertificadoKeyPass
		/// </summary>
		public static string gsCertificadoKeyPass
		{
			get
			{
				CClasseWDL .PrepareAppel();
				// The value passes through AddParam and pGetReturnedValue as a plain string, with
				// no other handling in this class.
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsCertificadoKeyPass");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsCertificadoKeyPass");
			}
		}

		/// <summary>
		/// Variable : gsPathPFXCancenacion
		/// </summary>
		public static string gsPathPFXCancenacion
		{
			get
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathPFXCancenacion");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPathPFXCancenacion");
			}
		}

		/// <summary>
		/// Variable : gsPassPFXCancenacion
		/// </summary>
		public static string gsPassPFXCancenacion
		{
			get
			{
				CClasseWDL .PrepareAppel();
				// Same get pattern; the name string must stay exactly as written for this property
				// to keep reading the same variable.
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPassPFXCancenacion");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","gsPassPFXCancenacion");
			}
		}

		/// <summary>
		/// Variable : sTIMBOX_Usuario
		/// </summary>
		public static string sTIMBOX_Usuario
		{
			get
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","sTIMBOX_Usuario");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","sTIMBOX_Usuario");
			}
		}

		/// <summary>
		/// Variable : sTIMBOX_Password
		/// </summary>
		public static string sTIMBOX_Password
		{
			get
			{
				CClasseWDL .PrepareAppel();
				// Same round trip as sTIMBOX_Usuario, differing only in the variable-name string.
				CClasseWDL .GetVariableCollection(m_nIdentifier,"FE_Facturacion33","sTIMBOX_Password");
				object result=CClasseWDL .pGetReturnedValue(typeof(string));
				return((string)Convert.ChangeType(result,typeof(string)));
			}
			set
			{
				CClasseWDL .PrepareAppel();
				CClasseWDL .AddParam(value);
				CClasseWDL .SetVariableCollection(m_nIdentifier,"FE_Facturacion33","sTIMBOX_Password");
			}
		}
		#endregion
		#region Les méthodes de la classe

		/// <summary>
		/// Méthode : Genera_CadenaOriginal
		/// </summary>
		/// <param name="sRutaCadenaOriginalTxt">Paramètre : sRutaCadenaOriginalTxt</param>
		/// <param name="sRutaCFDXmlSAT33">Paramètre : sRutaCFDXmlSAT33</param>
		public static object Genera_CadenaOriginal(string sRutaCadenaOriginalTxt,string sRutaCFDXmlSAT33)
		{
			// Arguments are positional, with sRutaCadenaOriginalTxt pushed before
			// sRutaCFDXmlSAT33. Swapping these AddParam lines swaps what the procedure receives.
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sRutaCadenaOriginalTxt);
			CClasseWDL .AddParam(sRutaCFDXmlSAT33);
			// The long value selects the procedure within the class registered under
			// m_nIdentifier. The last two numbers are the same in every method call of this class.
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1872640938315742502L,458752,1);

			// Converting to typeof(object) returns the value unchanged, so callers get whatever
			// type the procedure produced, or null.
			object result=CClasseWDL .pGetReturnedValue(typeof(object));
			return(Convert.ChangeType(result,typeof(object)));
		}

		/// <summary>
		/// Méthode : Genera_Sello
		/// </summary>
		/// <param name="sRutaCertificadoSello">Paramètre : sRutaCertificadoSello</param>
		/// <param name="sRutaCadenaOriginalTxt">Paramètre : sRutaCadenaOriginalTxt</param>
		public static object Genera_Sello(string sRutaCertificadoSello,string sRutaCadenaOriginalTxt)
		{
			CClasseWDL .PrepareAppel();
			// The text-file path is the second argument here but the first in
			// Genera_CadenaOriginal, so callers passing the same path to both must place it
			// differently.
			CClasseWDL .AddParam(sRutaCertificadoSello);
			CClasseWDL .AddParam(sRutaCadenaOriginalTxt);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1872640938315808069L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(object));
			return(Convert.ChangeType(result,typeof(object)));
		}

		/// <summary>
		/// Méthode : Saluda
		/// </summary>
		public static string Saluda()
		{
			CClasseWDL .PrepareAppel();
			// No parameters are pushed, so the invoke follows PrepareAppel directly.
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1872640938315873636L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(string));
			return((string)Convert.ChangeType(result,typeof(string)));
		}

		/// <summary>
		/// Méthode : Sellar
		/// </summary>
		/// <param name="sRutaXMLSellado">Paramètre : sRutaXMLSellado</param>
		/// <param name="sRutaCFDXmlSAT">Paramètre : sRutaCFDXmlSAT</param>
		/// <param name="sVersion">Paramètre : sVersion</param>
		public static string Sellar(string sRutaXMLSellado,string sRutaCFDXmlSAT,string sVersion)
		{
			CClasseWDL .PrepareAppel();
			// Three arguments are pushed in declared order; sVersion is last.
			CClasseWDL .AddParam(sRutaXMLSellado);
			CClasseWDL .AddParam(sRutaCFDXmlSAT);
			CClasseWDL .AddParam(sVersion);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1872640938315939203L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(string));
			return((string)Convert.ChangeType(result,typeof(string)));
		}

		/// <summary>
		/// Méthode : Timbrar_Test
		/// </summary>
		/// <param name="sPAC">Paramètre : sPAC</param>
		/// <param name="sRutaXMLTimbrado">Paramètre : sRutaXMLTimbrado</param>
		/// <param name="sRutaXMLSellado">Paramètre : sRutaXMLSellado</param>
		/// <param name="sVersionCFDI">Paramètre : sVersionCFDI</param>
		public static string Timbrar_Test(string sPAC,string sRutaXMLTimbrado,string sRutaXMLSellado,string sVersionCFDI)
		{
			// Timbrar_Test and Timbrar push the same four arguments in the same order. They differ
			// only in the long procedure key passed to AppelMethodeStatique.
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sPAC);
			CClasseWDL .AddParam(sRutaXMLTimbrado);
			CClasseWDL .AddParam(sRutaXMLSellado);
			CClasseWDL .AddParam(sVersionCFDI);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1872640938316004771L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(string));
			return((string)Convert.ChangeType(result,typeof(string)));
		}

		/// <summary>
		/// Méthode : Genera_KeyPem
		/// </summary>
		/// <param name="sRutaKeyPem">Paramètre : sRutaKeyPem</param>
		/// <param name="sLlaveClave">Paramètre : sLlaveClave</param>
		public static object Genera_KeyPem(string sRutaKeyPem,string sLlaveClave)
		{
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sRutaKeyPem);
			CClasseWDL .AddParam(sLlaveClave);
			// Same invoke pattern as the other two-argument procedures, with sRutaKeyPem first and
			// sLlaveClave second.
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1872913333730419378L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(object));
			return(Convert.ChangeType(result,typeof(object)));
		}

		/// <summary>
		/// Méthode : CerToText
		/// </summary>
		/// <param name="sRutaArchivo">Paramètre : sRutaArchivo</param>
		public static string CerToText(string sRutaArchivo)
		{
			// One argument is pushed, and the result is converted to string under the same null
			// rule as the property getters.
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sRutaArchivo);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1873693527423690661L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(string));
			return((string)Convert.ChangeType(result,typeof(string)));
		}

		/// <summary>
		/// Méthode : Timbrar
		/// </summary>
		/// <param name="sPAC">Paramètre : sPAC</param>
		/// <param name="sRutaXMLTimbrado">Paramètre : sRutaXMLTimbrado</param>
		/// <param name="sRutaXMLSellado">Paramètre : sRutaXMLSellado</param>
		/// <param name="sVersionCFDI">Paramètre : sVersionCFDI</param>
		public static string Timbrar(string sPAC,string sRutaXMLTimbrado,string sRutaXMLSellado,string sVersionCFDI)
		{
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sPAC);
			CClasseWDL .AddParam(sRutaXMLTimbrado);
			CClasseWDL .AddParam(sRutaXMLSellado);
			CClasseWDL .AddParam(sVersionCFDI);
			// Only this key differs from Timbrar_Test, so the two C# methods reach different
			// procedures with identical inputs.
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1875174698436162413L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(string));
			return((string)Convert.ChangeType(result,typeof(string)));
		}

		/// <summary>
		/// Méthode : Cancelar
		/// </summary>
		/// <param name="sPAC">Paramètre : sPAC</param>
		/// <param name="sUuud">Paramètre : sUuud</param>
		/// <param name="sRFCEmisor">Paramètre : sRFCEmisor</param>
		public static object Cancelar(string sPAC,string sUuud,string sRFCEmisor)
		{
			// Cancelar pushes sRFCEmisor as a third argument. Cancelar_Test pushes only sPAC and
			// sUuud.
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sPAC);
			CClasseWDL .AddParam(sUuud);
			CClasseWDL .AddParam(sRFCEmisor);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1881885906958164283L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(object));
			return(Convert.ChangeType(result,typeof(object)));
		}

		/// <summary>
		/// Méthode : Cancelar_Test
		/// </summary>
		/// <param name="sPAC">Paramètre : sPAC</param>
		/// <param name="sUuud">Paramètre : sUuud</param>
		public static object Cancelar_Test(string sPAC,string sUuud)
		{
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sPAC);
			CClasseWDL .AddParam(sUuud);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1881886181836134376L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(object));
			return(Convert.ChangeType(result,typeof(object)));
		}

		/// <summary>
		/// Méthode : Cancelar_BuzonTimbox
		/// </summary>
		/// <param name="sRFCEmisor">Paramètre : sRFCEmisor</param>
		/// <param name="sRFCReceptor">Paramètre : sRFCReceptor</param>
		/// <param name="sUUID">Paramètre : sUUID</param>
		/// <param name="cyTotal">Paramètre : cyTotal</param>
		/// <param name="sCerpem">Paramètre : sCerpem</param>
		/// <param name="sKeypem">Paramètre : sKeypem</param>
		/// <param name="sMotivo">Paramètre : sMotivo</param>
		/// <param name="sFolioSustituto">Paramètre : sFolioSustituto</param>
		public static string[] Cancelar_BuzonTimbox(object sRFCEmisor,object sRFCReceptor,object sUUID,object cyTotal,object sCerpem,object sKeypem,object sMotivo,object sFolioSustituto)
		{
			// The parameters are typed object, so each value is pushed as given, with no
			// conversion here. The eight AddParam calls have to stay in this order to line up with
			// the procedure's positions.
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sRFCEmisor);
			CClasseWDL .AddParam(sRFCReceptor);
			CClasseWDL .AddParam(sUUID);
			CClasseWDL .AddParam(cyTotal);
			CClasseWDL .AddParam(sCerpem);
			CClasseWDL .AddParam(sKeypem);
			CClasseWDL .AddParam(sMotivo);
			CClasseWDL .AddParam(sFolioSustituto);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1984279975994395948L,458752,1);

			// Arrays do not implement IConvertible, so Convert.ChangeType returns the result only
			// when it is already a string[] or null. Any other type throws InvalidCastException.
			object result=CClasseWDL .pGetReturnedValue(typeof(string[]));
			return((string[])Convert.ChangeType(result,typeof(string[])));
		}

		/// <summary>
		/// Méthode : QuitarCaracteresRaros
		/// </summary>
		/// <param name="sDescripcion">Paramètre : sDescripcion</param>
		public static object QuitarCaracteresRaros(object sDescripcion)
		{
			CClasseWDL .PrepareAppel();
			// The description is pushed as an object, and the result comes back as an object
			// without conversion, so callers must cast it themselves.
			CClasseWDL .AddParam(sDescripcion);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1984285426307983752L,458752,1);

			object result=CClasseWDL .pGetReturnedValue(typeof(object));
			return(Convert.ChangeType(result,typeof(object)));
		}

		/// <summary>
		/// Méthode : Consultar_Estatus_Timbox
		/// </summary>
		/// <param name="sUUid">Paramètre : sUUid</param>
		/// <param name="sRFCEmisor">Paramètre : sRFCEmisor</param>
		/// <param name="sRFCReceptor">Paramètre : sRFCReceptor</param>
		/// <param name="cyTotal">Paramètre : cyTotal</param>
		public static string[] Consultar_Estatus_Timbox(ref object sUUid,ref object sRFCEmisor,ref object sRFCReceptor,ref object cyTotal)
		{
			// The four ref arguments are pushed by value first; their new values are only copied
			// back after the call returns.
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sUUid);
			CClasseWDL .AddParam(sRFCEmisor);
			CClasseWDL .AddParam(sRFCReceptor);
			CClasseWDL .AddParam(cyTotal);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1984289661145872109L,458752,1);

			// Each ref argument is overwritten with the runtime's value at the same zero-based
			// position it was pushed at, so 0 is sUUid and 3 is cyTotal. Callers therefore see any
			// change the procedure made to these arguments.
			sUUid=CClasseWDL .pGetParam(0);
			sRFCEmisor=CClasseWDL .pGetParam(1);
			sRFCReceptor=CClasseWDL .pGetParam(2);
			cyTotal=CClasseWDL .pGetParam(3);
			// Same string[] rule as Cancelar_BuzonTimbox: the result must already be a string[] or
			// null, or the conversion throws.
			object result=CClasseWDL .pGetReturnedValue(typeof(string[]));
			return((string[])Convert.ChangeType(result,typeof(string[])));
		}

		/// <summary>
		/// Méthode : Consultar_RFC_Valido
		/// </summary>
		/// <param name="sRFC">Paramètre : sRFC</param>
		public static int Consultar_RFC_Valido(object sRFC)
		{
			CClasseWDL .PrepareAppel();
			CClasseWDL .AddParam(sRFC);
			CClasseWDL .AppelMethodeStatique(m_nIdentifier,1984323295034865040L,458752,1);

			// Converting to int throws InvalidCastException on a null result because int is a
			// value type. A numeric or numeric-string result is converted, so a returned 1L
			// becomes 1 and "0" becomes 0. A value outside the int range throws OverflowException.
			object result=CClasseWDL .pGetReturnedValue(typeof(int));
			return((int)Convert.ChangeType(result,typeof(int)));
		}
		#endregion
	}
	#region Les fichiers associés

	#endregion
}
