/*
 * Assembly-level attribute giving a registry key path and an always-on flag; Trace reads it from
 * the calling assembly when it starts up.
 */
using System;

namespace Evtenia.Utils
{
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class TraceInformationAttribute : Attribute
    {
        private string regKey;
        /// <summary>
        /// When true, logging is turned on even if the registry key named by regKey does not exist.
        /// </summary>
        private bool alwaysOn;

        /// <remarks> 
        /// Constructs an object of the custom attribute
        /// </remarks>
        public TraceInformationAttribute(string regKey, bool alwaysOn)
        {
            this.regKey = regKey;
            this.alwaysOn = alwaysOn;
        }

        public string RegKey
        {
            get { return regKey; }
        }

        public bool AlwaysOn
        {
            get { return alwaysOn; }
        }
    }
}
