// Stand-in for Microsoft.Exchange.Data.* (see README): placeholder types, to be replaced by the full stand-in.
using System.Collections.Generic;

namespace Microsoft.Exchange.Data.Mime
{
    public class MimeNode
    {
        public void RemoveFromParent() { }
        public MimeNode AppendChild(MimeNode node) { return node; }
    }
    public class Header : MimeNode { }
    public class TextHeader : Header { public TextHeader(string name, string value) { } }
    public class HeaderList : MimeNode { public Header FindFirst(string name) { return null; } }
}

namespace Microsoft.Exchange.Data.Transport
{
    public class MailItem
    {
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}
