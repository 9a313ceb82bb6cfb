/*
 * Creates an object by CLSID: through COM when HKEY_CLASSES_ROOT\CLSID has a key for the class,
 * and otherwise through a managed class with the same GUID, found by reflection. Whichever Type is
 * resolved is passed to Activator.CreateInstance. Failures are raised as COMException carrying one
 * of the HRESULT fields declared at the end.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Evtenia.Utils
{
	public static class Com
	{
		/// <summary>
		/// The CLSID is TClass's Type.GUID. The cast to TIface throws InvalidCastException if the
		/// created object does not implement it.
		/// </summary>
		public static TIface CreateObject<TIface, TClass>(string strServer) where TClass : TIface
		{
			return (TIface)CreateObject(typeof(TClass).GUID, strServer);
		}

		/// <summary>
		/// Creates the COM class registered under clsid; where the CLSID names no COM class (always so under Mono,
		/// which has no COM), the managed class carrying that [Guid] in the loaded assemblies is created instead.
		/// </summary>
		public static object CreateObject(Guid clsid, string strServer)
		{
			bool registered = IsComClassRegistered(clsid);
			// The reflection search runs only for unregistered CLSIDs, so a registered COM class
			// always takes precedence over a managed class with the same GUID.
			Type type = registered ? null : FindManagedClass(clsid);
			if (type == null)
			{
				// With neither a registration nor a managed class, a local request fails at once,
				// while a named server still gets a remote lookup.
				if (!registered && string.IsNullOrEmpty(strServer))
					throw new COMException("Class not registered", REGDB_E_CLASSNOTREG);
				type = (string.IsNullOrEmpty(strServer)) ? Type.GetTypeFromCLSID(clsid) : Type.GetTypeFromCLSID(clsid, strServer);
			}
			else if (!IsThisMachine(strServer))
				throw new COMException("The RPC server is unavailable: " + strServer, RPC_S_SERVER_UNAVAILABLE);	// the managed class serves this machine only

			return Activator.CreateInstance(type);
		}

		private static bool IsThisMachine(string strServer)
		{
			string name = (strServer ?? "").Trim();
			System.Net.IPAddress address;
			return name.Length == 0 || name == "." || string.Equals(name, "localhost", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(name, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(name, System.Net.Dns.GetHostName(), StringComparison.OrdinalIgnoreCase)
				|| (System.Net.IPAddress.TryParse(name, out address) && System.Net.IPAddress.IsLoopback(address));
		}

		private static bool IsComClassRegistered(Guid clsid)
		{
			using (RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid.ToString("B")))
			{
				return key != null;
			}
		}

		private static Type FindManagedClass(Guid clsid)
		{
			// This is a copy, so adding ServiceStubs leaves the AppDomain's own list unchanged. If
			// ServiceStubs fails to load, the search goes on without it.
			List<Assembly> assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
			try
			{
				assemblies.Add(Assembly.Load("ServiceStubs"));	// the service's classes, where it is not installed
			}
			catch (Exception)
			{
			}
			foreach (Assembly assembly in assemblies)
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					// Types that failed to load show up as null entries, and the null test below
					// skips them.
					types = e.Types;
				}
				foreach (Type type in types)
				{
					// ComImport classes are excluded because they are COM wrappers, which would
					// need the missing registration.
					if (type != null && type.IsClass && !type.IsAbstract && !type.IsImport && type.GUID == clsid)
						return type;
				}
			}
			return null;
		}
       
		/// <summary>
		/// These are HRESULT codes that callers can compare with COMException.ErrorCode.
		/// </summary>
		public static int RPC_S_CALL_FAILED						= unchecked((int)0x800706be );
		public static int RPC_S_SERVER_UNAVAILABLE				= unchecked((int)0x800706ba );
		public static int RPC_S_CALL_FAILED_DNE					= unchecked((int)0x800706bf );
		public static int E_ACCESSDENIED                        = unchecked((int)0x80070005 );
        public static int E_NOINTERFACE                         = unchecked((int)0x80004002 );
        public static int REGDB_E_CLASSNOTREG                   = unchecked((int)0x80040154 );
	}
}
