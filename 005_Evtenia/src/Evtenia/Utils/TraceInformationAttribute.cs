using System;

namespace Evtenia.Utils
{
    /// <summary>
    /// Identifies the registry key that configures tracing and whether tracing is always on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class TraceInformationAttribute : Attribute
    {
        private string regKey;
        private bool alwaysOn;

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
