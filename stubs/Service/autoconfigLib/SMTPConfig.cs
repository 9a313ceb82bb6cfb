// Stand-in for autoconfigLib (see ConfigView.cs): the SMTP configuration document.
using System.Runtime.InteropServices;

namespace autoconfigLib
{
    public interface ISMTPConfig
    {
        string XML { get; set; }
        IBlockList BlockList { get; }
    }

    [CoClass(typeof(SMTPConfigClass))]
    public interface SMTPConfig : ISMTPConfig { }

    public class SMTPConfigClass : ConfigDocument, ISMTPConfig, SMTPConfig
    {
        public SMTPConfigClass() : base("SMTPConfig") { }
        public IBlockList BlockList { get { return Child("BlockList", e => new BlockListClass(e)); } }
    }
}
