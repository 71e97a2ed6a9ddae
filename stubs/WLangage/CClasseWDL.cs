// Stand-in for the WLangage runtime, which can't be had here: only the members that the wrapper
// src/FE_Facturacion33.cs calls. A library is the namespace named by its .WDL file's name; its
// settings are static fields and its procedures static methods marked with ProcedureWDL.
namespace WLangage.Runtime
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	/// <summary>
	/// Marks a library procedure with the identifier the wrapper calls it by.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class ProcedureWDL : Attribute
	{
		/// <summary>
		/// The procedure's identifier.
		/// </summary>
		public long nIdentifiant;
		/// <summary>
		/// Attribute : ProcedureWDL
		/// </summary>
		public ProcedureWDL(long nIdentifiant)
		{
			this.nIdentifiant=nIdentifiant;
		}
	}
	/// <summary>
	/// Classe : CClasseWDL
	/// </summary>
	public static class CClasseWDL
	{
		#region La trame d'appel
		// One call frame, shared as the real runtime's is.
		static List<object> m_tabParametros=new List<object>();
		static object m_oValeurRetour;
		static List<string> m_tabBibliotheques=new List<string>();
		#endregion
		#region Les méthodes
		/// <summary>
		/// Registers the library of file sFichier and returns its identifier.
		/// </summary>
		public static int nInitWDL(string sRepertoire,string sFichier,int nOption1,int nOption2)
		{
			m_tabBibliotheques.Add(Path.GetFileNameWithoutExtension(sFichier));
			return(m_tabBibliotheques.Count-1);
		}

		/// <summary>
		/// Starts a fresh call: no parameters, no returned value.
		/// </summary>
		public static void PrepareAppel()
		{
			m_tabParametros.Clear();
			m_oValeurRetour=null;
		}

		/// <summary>
		/// Appends a parameter to the call.
		/// </summary>
		public static void AddParam(object oValeur)
		{
			m_tabParametros.Add(oValeur);
		}

		/// <summary>
		/// The returned value becomes the static field sNom of the library's class sCollection.
		/// </summary>
		public static void GetVariableCollection(int nIdentifiant,string sCollection,string sNom)
		{
			m_oValeurRetour=pChamp(nIdentifiant,sCollection,sNom).GetValue(null);
		}

		/// <summary>
		/// The static field sNom of the library's class sCollection takes parameter 0.
		/// </summary>
		public static void SetVariableCollection(int nIdentifiant,string sCollection,string sNom)
		{
			FieldInfo pChampVariable=pChamp(nIdentifiant,sCollection,sNom);
			pChampVariable.SetValue(null,pConvertit(m_tabParametros[0],pChampVariable.FieldType));
		}

		/// <summary>
		/// Runs the library procedure marked with nMethode, with the parameters converted to its types.
		/// </summary>
		public static void AppelMethodeStatique(int nIdentifiant,long nMethode,int nOption1,int nOption2)
		{
			MethodInfo pMethode=typeof(CClasseWDL).Assembly.GetTypes()
				.Where(t=>t.Namespace==m_tabBibliotheques[nIdentifiant])
				.SelectMany(t=>t.GetMethods(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Static))
				.Single(m=>m.GetCustomAttribute<ProcedureWDL>()?.nIdentifiant==nMethode);
			ParameterInfo[] tabTypes=pMethode.GetParameters();
			object[] tabValeurs=m_tabParametros.Select((o,i)=>pConvertit(o,tabTypes[i].ParameterType)).ToArray();
			m_oValeurRetour=pMethode.Invoke(null,BindingFlags.DoNotWrapExceptions,null,tabValeurs,null);
			m_tabParametros=tabValeurs.ToList();
		}

		/// <summary>
		/// The value returned by the last call.
		/// </summary>
		public static object pGetReturnedValue(Type tType)
		{
			return(m_oValeurRetour);
		}

		/// <summary>
		/// Parameter nIndice as it stands after the last call.
		/// </summary>
		public static object pGetParam(int nIndice)
		{
			return(m_tabParametros[nIndice]);
		}
		#endregion
		#region Les méthodes privées
		static FieldInfo pChamp(int nIdentifiant,string sCollection,string sNom)
		{
			return(typeof(CClasseWDL).Assembly.GetType(m_tabBibliotheques[nIdentifiant]+"."+sCollection,true).GetField(sNom));
		}

		static object pConvertit(object oValeur,Type tType)
		{
			tType=tType.IsByRef?tType.GetElementType():tType;
			return(oValeur==null||tType.IsInstanceOfType(oValeur)?oValeur:Convert.ChangeType(oValeur,tType,CultureInfo.InvariantCulture));
		}
		#endregion
	}
}
