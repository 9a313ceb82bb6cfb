using System;

namespace Evtenia.Utils
{
	public static class Com
	{
		public static TIface CreateObject<TIface, TClass>(string strServer) where TClass : TIface
		{
			Guid clsid = typeof(TClass).GUID;
			Type type = (string.IsNullOrEmpty(strServer)) ? Type.GetTypeFromCLSID(clsid) : Type.GetTypeFromCLSID(clsid, strServer);

			return (TIface)Activator.CreateInstance(type);
		}
       
		public static int RPC_S_CALL_FAILED						= unchecked((int)0x800706be );
		public static int RPC_S_SERVER_UNAVAILABLE				= unchecked((int)0x800706ba );
		public static int RPC_S_CALL_FAILED_DNE					= unchecked((int)0x800706bf );
		public static int E_ACCESSDENIED                        = unchecked((int)0x80070005 );
        public static int E_NOINTERFACE                         = unchecked((int)0x80004002 );
	}
}
