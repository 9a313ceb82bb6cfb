// Stand-in for Microsoft.Exchange.Data.Mime (the Exchange transport's MIME object model): parses a message into
// parts, headers, address and parameter children, decodes base64/quoted-printable content and writes the tree back.
// Holds only what the agents call (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Exchange.Data.Mime
{
    /// <summary>
    /// CachingMode holds only Copy in this stub. Load ignores the mode it is given and always reads
    /// the whole stream into memory. The library's enum also has modes that parse from the caller's
    /// stream instead of copying it.
    /// </summary>
    public enum CachingMode { Copy }

    public enum ContentTransferEncoding { Unknown, SevenBit, EightBit, Binary, QuotedPrintable, Base64 }

    public enum HeaderId { Cc, From, To, Sender, MessageId, ContentType, ContentDisposition }

    /// <summary>A node of the MIME tree; enumerating it gives its children.</summary>
    public abstract class MimeNode : IEnumerable<MimeNode>
    {
        private readonly List<MimeNode> m_children = new List<MimeNode>();
        internal MimeNode m_parent;

        public MimeNode FirstChild { get { return m_children.Count > 0 ? m_children[0] : null; } }
        public bool HasChildren { get { return m_children.Count > 0; } }

        public MimeNode NextSibling
        {
            get
            {
                if (m_parent == null) return null;
                int i = m_parent.m_children.IndexOf(this);
                return i + 1 < m_parent.m_children.Count ? m_parent.m_children[i + 1] : null;
            }
        }

        internal List<MimeNode> Children { get { return m_children; } }

        public MimeNode AppendChild(MimeNode node)
        {
            if (node.m_parent != null) node.RemoveFromParent();
            node.m_parent = this;
            m_children.Add(node);
            Touch();
            return node;
        }

        public void RemoveFromParent()
        {
            if (m_parent == null) return;
            MimeNode parent = m_parent;
            parent.m_children.Remove(this);
            m_parent = null;
            parent.Touch();
        }

        public abstract MimeNode Clone();

        /// <summary>Marks the enclosing header as changed, so it is written from its parts.</summary>
        internal virtual void Touch()
        {
            if (m_parent != null) m_parent.Touch();
        }

        public IEnumerator<MimeNode> GetEnumerator() { return new List<MimeNode>(m_children).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>One address of an address header (From, To, Cc, Sender, ...).</summary>
    public class MimeRecipient : MimeNode
    {
        private string m_displayName, m_email;
        internal MimeRecipient(string displayName, string email) { m_displayName = displayName; m_email = email; }
        public string DisplayName { get { return m_displayName; } }
        public string Email { get { return m_email; } }
        public override MimeNode Clone() { return new MimeRecipient(m_displayName, m_email); }

        internal string Compose()
        {
            return string.IsNullOrEmpty(m_displayName) ? "<" + m_email + ">" : "\"" + m_displayName.Replace("\"", "\\\"") + "\" <" + m_email + ">";
        }
    }

    /// <summary>A named group of addresses ("name: a, b;") in an address header; its children are the MimeRecipients.</summary>
    public class MimeGroup : MimeNode
    {
        private string m_displayName;
        internal MimeGroup(string displayName) { m_displayName = displayName; }

        public override MimeNode Clone()
        {
            MimeGroup group = new MimeGroup(m_displayName);
            foreach (MimeNode child in Children) group.AppendChild(child.Clone());
            return group;
        }

        internal string Compose()
        {
            List<string> items = new List<string>();
            foreach (MimeNode child in Children) items.Add(((MimeRecipient)child).Compose());
            return m_displayName + ": " + string.Join(", ", items.ToArray()) + ";";
        }
    }

    /// <summary>A parameter (name=value) of a Content-Type or Content-Disposition header.</summary>
    public class MimeParameter : MimeNode
    {
        private string m_name, m_value;
        public MimeParameter(string name, string value) { m_name = name; m_value = value; }
        public string Name { get { return m_name; } }
        public string Value { get { return m_value; } set { m_value = value; Touch(); } }
        public override MimeNode Clone() { return new MimeParameter(m_name, m_value); }
    }

    public class Header : MimeNode
    {
        private static readonly string[] s_names = { "Cc", "From", "To", "Sender", "Message-ID", "Content-Type", "Content-Disposition" };
        private static readonly string[] s_addressHeaders = { "From", "To", "Cc", "Bcc", "Sender", "Reply-To" };

        private readonly string m_name;
        private string m_value;   // for parameter headers: the value without its parameters
        private string m_raw;     // the field's text as read; null once the header was changed

        internal Header(string name, string value) { m_name = name; m_value = value ?? ""; }

        public string Name { get { return m_name; } }

        public virtual string Value
        {
            get { return m_value; }
            set { m_value = value ?? ""; Touch(); }
        }

        public bool TryGetValue(out string value)
        {
            value = Value;
            return value != null;
        }

        internal static string NameOf(HeaderId id) { return s_names[(int)id]; }
        internal bool HasParameters { get { return IsParameterHeader(m_name); } }
        private static bool IsParameterHeader(string name) { return Eq(name, "Content-Type") || Eq(name, "Content-Disposition"); }
        private static bool IsAddressHeader(string name) { return Array.Exists(s_addressHeaders, n => Eq(n, name)); }
        internal static bool Eq(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

        public static Header Create(string name)
        {
            if (IsAddressHeader(name)) return new AddressHeader(name);
            // Content-Type and Content-Disposition come back here as a plain Header that holds
            // MimeParameter children. The library returns its own ContentTypeHeader and
            // ContentDispositionHeader classes for these fields, so a cast to those types has
            // nothing to match in this stub.
            return IsParameterHeader(name) ? new Header(name, "") : (Header)new TextHeader(name, "");
        }

        public static Header Create(HeaderId id) { return Create(NameOf(id)); }

        /// <summary>Parses one unfolded header field.</summary>
        internal static Header Parse(string name, string value, string raw)
        {
            Header h;
            if (IsAddressHeader(name))
            {
                h = new AddressHeader(name);
                ((AddressHeader)h).ParseAddresses(value);
            }
            else if (IsParameterHeader(name))
            {
                List<string> items = MimeText.SplitOutsideQuotes(value, ';');
                h = new Header(name, items[0].Trim());
                for (int i = 1; i < items.Count; i++)
                {
                    int eq = items[i].IndexOf('=');
                    if (eq > 0) h.Children.Add(new MimeParameter(items[i].Substring(0, eq).Trim(), MimeText.Unquote(items[i].Substring(eq + 1).Trim())) { m_parent = h });
                }
            }
            else
                h = new TextHeader(name, value.Trim());
            h.m_raw = raw;
            return h;
        }

        internal override void Touch() { m_raw = null; }

        public override MimeNode Clone()
        {
            Header h = Create(m_name);
            h.m_value = m_value;
            foreach (MimeNode child in Children) h.AppendChild(child.Clone());
            h.m_raw = m_raw;
            return h;
        }

        /// <summary>The value as written in the field (with parameters or addresses).</summary>
        internal virtual string ComposeValue()
        {
            StringBuilder sb = new StringBuilder(m_value);
            foreach (MimeNode child in Children)
            {
                MimeParameter p = child as MimeParameter;
                if (p != null) sb.Append("; ").Append(p.Name).Append("=\"").Append((p.Value ?? "").Replace("\"", "\\\"")).Append('"');
            }
            return sb.ToString();
        }

        internal void WriteTo(StringBuilder sb)
        {
            if (m_raw != null) sb.Append(m_raw);
            else sb.Append(m_name).Append(": ").Append(ComposeValue()).Append("\r\n");
        }
    }

    public class TextHeader : Header
    {
        public TextHeader(string name, string value) : base(name, value) { }
    }

    /// <summary>From, To, Cc, ...: its children are the MimeRecipients; Value is the list as written.</summary>
    internal class AddressHeader : Header
    {
        /// <summary>
        /// AddressHeader is internal in this stub, while the library's AddressHeader is public.
        /// Here, code outside the assembly reaches the addresses only as the header's MimeRecipient
        /// and MimeGroup children, or through Value.
        /// </summary>
        internal AddressHeader(string name) : base(name, "") { }

        public override string Value
        {
            get { return ComposeValue(); }
            set
            {
                foreach (MimeNode child in new List<MimeNode>(Children)) child.RemoveFromParent();
                ParseAddresses(value ?? "");
                Touch();
            }
        }

        internal void ParseAddresses(string value)
        {
            MimeNode parent = this;   // a group ("name: a, b;") holds the addresses up to its ';'
            foreach (string item in MimeText.SplitOutsideQuotes(value, ','))
            {
                string s = item.Trim();
                int colon = s.IndexOfAny(new[] { ':', '"', '<' });
                if (colon >= 0 && s[colon] == ':')
                {
                    parent = new MimeGroup(MimeText.DecodeWords(s.Substring(0, colon).Trim())) { m_parent = this };
                    Children.Add(parent);
                    s = s.Substring(colon + 1).Trim();
                }
                bool groupEnds = s.EndsWith(";");
                if (groupEnds) s = s.TrimEnd(';').Trim();
                if (s.Length > 0)
                {
                    int lt = s.LastIndexOf('<'), gt = s.LastIndexOf('>');
                    MimeRecipient r = lt >= 0 && gt > lt
                        ? new MimeRecipient(MimeText.DecodeWords(MimeText.Unquote(s.Substring(0, lt).Trim())), s.Substring(lt + 1, gt - lt - 1).Trim())
                        : new MimeRecipient("", s);
                    r.m_parent = parent;
                    parent.Children.Add(r);
                }
                if (groupEnds) parent = this;
            }
        }

        internal override string ComposeValue()
        {
            List<string> items = new List<string>();
            foreach (MimeNode child in Children)
                if (child is MimeRecipient) items.Add(((MimeRecipient)child).Compose());
                else if (child is MimeGroup) items.Add(((MimeGroup)child).Compose());
            return string.Join(", ", items.ToArray());
        }
    }

    public class HeaderList : MimeNode
    {
        internal HeaderList() { }

        public Header FindFirst(HeaderId id) { return FindFirst(Header.NameOf(id)); }

        public Header FindFirst(string name)
        {
            foreach (MimeNode node in Children)
            {
                Header h = node as Header;
                if (h != null && Header.Eq(h.Name, name)) return h;
            }
            return null;
        }

        public override MimeNode Clone()
        {
            HeaderList list = new HeaderList();
            foreach (MimeNode child in Children) list.AppendChild(child.Clone());
            return list;
        }
    }

    /// <summary>A part of the message: headers, and either content or child parts (multipart).</summary>
    public class MimePart : MimeNode
    {
        private HeaderList m_headers = new HeaderList();
        private byte[] m_content = new byte[0];          // the body as written (encoded); for a multipart: the preamble
        private byte[] m_epilogue = new byte[0];
        private string m_boundary;

        internal MimePart() { }

        public HeaderList Headers { get { return m_headers; } }

        public ContentTransferEncoding ContentTransferEncoding
        {
            get
            {
                Header h = m_headers.FindFirst("Content-Transfer-Encoding");
                string v = h == null ? "7bit" : h.Value.Trim().ToLowerInvariant();
                switch (v)
                {
                    case "7bit": return ContentTransferEncoding.SevenBit;
                    case "8bit": return ContentTransferEncoding.EightBit;
                    case "binary": return ContentTransferEncoding.Binary;
                    case "quoted-printable": return ContentTransferEncoding.QuotedPrintable;
                    case "base64": return ContentTransferEncoding.Base64;
                    default: return ContentTransferEncoding.Unknown;
                }
            }
        }

        private string MediaType
        {
            get { Header h = m_headers.FindFirst(HeaderId.ContentType); return h == null ? "text/plain" : h.Value.Trim().ToLowerInvariant(); }
        }

        public bool IsEmbeddedMessage { get { return MediaType == "message/rfc822"; } }

        /// <summary>The decoded content, seekable.</summary>
        public Stream GetContentReadStream()
        {
            switch (ContentTransferEncoding)
            {
                case ContentTransferEncoding.Base64: return new MemoryStream(MimeText.DecodeBase64(m_content), false);
                case ContentTransferEncoding.QuotedPrintable: return new MemoryStream(MimeText.DecodeQuotedPrintable(m_content), false);
                default: return GetRawContentReadStream();
            }
        }

        public Stream GetRawContentReadStream() { return new MemoryStream(m_content, false); }

        /// <summary>Content written is encoded with <paramref name="encoding"/> and replaces the part's content when the stream closes.</summary>
        public Stream GetContentWriteStream(ContentTransferEncoding encoding)
        {
            return new ClosingStream(data =>
            {
                string name;
                switch (encoding)
                {
                    case ContentTransferEncoding.Base64: data = MimeText.EncodeBase64(data); name = "base64"; break;
                    case ContentTransferEncoding.QuotedPrintable: data = MimeText.EncodeQuotedPrintable(data); name = "quoted-printable"; break;
                    case ContentTransferEncoding.EightBit: name = "8bit"; break;
                    case ContentTransferEncoding.Binary: name = "binary"; break;
                    default: name = "7bit"; break;
                }
                Header h = m_headers.FindFirst("Content-Transfer-Encoding");
                if (h == null) h = (Header)m_headers.AppendChild(new TextHeader("Content-Transfer-Encoding", name));
                else h.Value = name;
                SetContent(data);
            });
        }

        public Stream GetRawContentWriteStream() { return new ClosingStream(SetContent); }

        private void SetContent(byte[] data)
        {
            foreach (MimeNode child in new List<MimeNode>(Children)) child.RemoveFromParent();
            m_boundary = null;
            m_epilogue = new byte[0];
            m_content = data;
        }

        public void WriteTo(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            foreach (MimeNode node in m_headers.Children) ((Header)node).WriteTo(sb);
            sb.Append("\r\n");
            Write(stream, sb.ToString());
            stream.Write(m_content, 0, m_content.Length);
            if (m_boundary == null) return;
            bool first = m_content.Length == 0;
            foreach (MimeNode child in Children)
            {
                Write(stream, (first ? "--" : "\r\n--") + m_boundary + "\r\n");
                first = false;
                ((MimePart)child).WriteTo(stream);
            }
            Write(stream, (first ? "--" : "\r\n--") + m_boundary + "--");
            stream.Write(m_epilogue, 0, m_epilogue.Length);
        }

        private static void Write(Stream stream, string s)
        {
            byte[] b = MimeText.Latin1.GetBytes(s);
            stream.Write(b, 0, b.Length);
        }

        public override MimeNode Clone()
        {
            MemoryStream ms = new MemoryStream();
            WriteTo(ms);
            return Parse(ms.ToArray(), 0, (int)ms.Length);
        }

        /// <summary>Parses bytes [start, end) as one part: header fields, a blank line, the body.</summary>
        internal static MimePart Parse(byte[] data, int start, int end)
        {
            MimePart part = new MimePart();
            int pos = start;
            string name = null;
            StringBuilder value = null, raw = null;
            while (pos < end)
            {
                int eol = MimeText.LineEnd(data, pos, end);
                string line = MimeText.Latin1.GetString(data, pos, eol - pos).TrimEnd('\r', '\n');
                string rawLine = MimeText.Latin1.GetString(data, pos, eol - pos);
                pos = eol;
                if (name != null && line.Length > 0 && (line[0] == ' ' || line[0] == '\t'))
                {
                    value.Append(line);
                    raw.Append(rawLine);
                    continue;
                }
                if (name != null) part.m_headers.Children.Add(Header.Parse(name, value.ToString(), MimeText.WithCrLf(raw.ToString())));
                name = null;
                if (line.Length == 0) break;
                int colon = line.IndexOf(':');
                if (colon <= 0) { pos -= rawLine.Length; break; } // not a header: the body starts here
                name = line.Substring(0, colon).Trim();
                value = new StringBuilder(line.Substring(colon + 1));
                raw = new StringBuilder(rawLine);
            }
            if (name != null) part.m_headers.Children.Add(Header.Parse(name, value.ToString(), MimeText.WithCrLf(raw.ToString())));
            foreach (MimeNode h in part.m_headers.Children) h.m_parent = part.m_headers;
            part.m_headers.m_parent = part;

            Header ct = part.m_headers.FindFirst(HeaderId.ContentType);
            string boundary = null;
            if (ct != null && ct.Value.Trim().StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
                foreach (MimeNode p in ct.Children)
                    if (Header.Eq(((MimeParameter)p).Name, "boundary")) boundary = ((MimeParameter)p).Value;
            if (boundary == null || !part.ParseMultipart(data, pos, end, boundary))
                part.m_content = MimeText.Slice(data, pos, end);
            return part;
        }

        private bool ParseMultipart(byte[] data, int start, int end, string boundary)
        {
            // positions of the delimiter lines "--boundary" (each preceded by a line break, except at the very start)
            List<int[]> delimiters = new List<int[]>(); // {start of the line break before it, end of the delimiter line, closing}
            int pos = start;
            while (pos < end)
            {
                int eol = MimeText.LineEnd(data, pos, end);
                string line = MimeText.Latin1.GetString(data, pos, eol - pos).TrimEnd();
                if (line == "--" + boundary || line == "--" + boundary + "--")
                {
                    int before = pos;
                    if (before > start && data[before - 1] == '\n') before--;
                    if (before > start && data[before - 1] == '\r') before--;
                    bool closing = line.EndsWith("--", StringComparison.Ordinal) && line.Length == boundary.Length + 4;
                    delimiters.Add(new[] { before, closing ? pos + line.Length : eol, closing ? 1 : 0 });
                    if (closing) break;
                }
                pos = eol;
            }
            if (delimiters.Count == 0) return false;
            m_boundary = boundary;
            m_content = MimeText.Slice(data, start, delimiters[0][0]);
            for (int i = 0; i < delimiters.Count && delimiters[i][2] == 0; i++)
                AppendChild(Parse(data, delimiters[i][1], i + 1 < delimiters.Count ? delimiters[i + 1][0] : end));
            int[] last = delimiters[delimiters.Count - 1];
            m_epilogue = last[2] == 1 ? MimeText.Slice(data, last[1], end) : new byte[0];
            return true;
        }
    }

    public class MimeDocument : IDisposable
    {
        private MimePart m_root;

        public MimeDocument() { }

        public MimePart RootPart { get { return m_root; } }

        /// <summary>
        /// The mode argument is ignored. The stream is always read to its end, copied into one
        /// array and parsed at once. Any earlier root part is replaced, and nothing is kept of it.
        /// </summary>
        public void Load(Stream stream, CachingMode mode)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            byte[] data = ms.ToArray();
            m_root = MimePart.Parse(data, 0, data.Length);
        }

        public void WriteTo(Stream stream)
        {
            if (m_root != null) m_root.WriteTo(stream);
        }

        /// <summary>
        /// Dispose has an empty body in this stub, so the document and its parts stay readable
        /// after it. The library's MimeDocument releases what it holds when disposed.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>A memory stream that hands its bytes on when it is closed.</summary>
    internal class ClosingStream : MemoryStream
    {
        private Action<byte[]> m_onClose;
        internal ClosingStream(Action<byte[]> onClose) { m_onClose = onClose; }

        protected override void Dispose(bool disposing)
        {
            Action<byte[]> onClose = m_onClose;
            m_onClose = null;
            if (onClose != null) onClose(ToArray());
            base.Dispose(disposing);
        }
    }

    /// <summary>Text helpers: line splitting, quoting, base64, quoted-printable, encoded words.</summary>
    internal static class MimeText
    {
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        internal static int LineEnd(byte[] data, int pos, int end)
        {
            while (pos < end && data[pos] != '\n') pos++;
            return pos < end ? pos + 1 : end;
        }

        internal static byte[] Slice(byte[] data, int start, int end)
        {
            byte[] b = new byte[Math.Max(0, end - start)];
            Array.Copy(data, start, b, 0, b.Length);
            return b;
        }

        internal static string WithCrLf(string raw)
        {
            raw = raw.TrimEnd('\r', '\n');
            return raw + "\r\n";
        }

        internal static List<string> SplitOutsideQuotes(string s, char separator)
        {
            List<string> items = new List<string>();
            StringBuilder cur = new StringBuilder();
            bool quoted = false;
            int angle = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && quoted && i + 1 < s.Length) { cur.Append(c).Append(s[++i]); continue; }
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '<') angle++;
                else if (!quoted && c == '>' && angle > 0) angle--;
                if (c == separator && !quoted && angle == 0) { items.Add(cur.ToString()); cur.Length = 0; }
                else cur.Append(c);
            }
            items.Add(cur.ToString());
            return items;
        }

        internal static string Unquote(string s)
        {
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                s = s.Substring(1, s.Length - 2).Replace("\\\"", "\"").Replace("\\\\", "\\");
            return s;
        }

        internal static byte[] DecodeBase64(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length);
            foreach (byte b in data)
                if (char.IsLetterOrDigit((char)b) || b == '+' || b == '/') sb.Append((char)b);
            while (sb.Length % 4 != 0) sb.Append('=');
            return Convert.FromBase64String(sb.ToString());
        }

        internal static byte[] EncodeBase64(byte[] data)
        {
            string s = Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks);
            return Latin1.GetBytes(s.Length > 0 ? s + "\r\n" : s);
        }

        internal static byte[] DecodeQuotedPrintable(byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != '=') { ms.WriteByte(data[i]); continue; }
                if (i + 2 < data.Length && IsHex(data[i + 1]) && IsHex(data[i + 2]))
                {
                    ms.WriteByte((byte)Convert.ToInt32(((char)data[i + 1]).ToString() + (char)data[i + 2], 16));
                    i += 2;
                }
                else if (i + 1 < data.Length && (data[i + 1] == '\r' || data[i + 1] == '\n'))
                {
                    i += data[i + 1] == '\r' && i + 2 < data.Length && data[i + 2] == '\n' ? 2 : 1; // soft line break
                }
                else ms.WriteByte(data[i]);
            }
            return ms.ToArray();
        }

        private static bool IsHex(byte b) { return Uri.IsHexDigit((char)b); }

        internal static byte[] EncodeQuotedPrintable(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            int col = 0;
            for (int i = 0; i < data.Length; i++)
            {
                byte b = data[i];
                string piece;
                if (b == '\r' && i + 1 < data.Length && data[i + 1] == '\n') { sb.Append("\r\n"); i++; col = 0; continue; }
                piece = (b >= 33 && b <= 126 && b != '=') || b == ' ' ? ((char)b).ToString() : "=" + b.ToString("X2");
                if (col + piece.Length > 75) { sb.Append("=\r\n"); col = 0; }
                sb.Append(piece);
                col += piece.Length;
            }
            return Latin1.GetBytes(sb.ToString());
        }

        /// <summary>Decodes RFC 2047 encoded words (=?charset?B|Q?text?=).</summary>
        internal static string DecodeWords(string s)
        {
            return System.Text.RegularExpressions.Regex.Replace(s, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=(\s+(?==\?))?", m =>
            {
                try
                {
                    Encoding enc = Encoding.GetEncoding(m.Groups[1].Value);
                    byte[] bytes = char.ToUpperInvariant(m.Groups[2].Value[0]) == 'B'
                        ? Convert.FromBase64String(m.Groups[3].Value)
                        : DecodeQuotedPrintable(Latin1.GetBytes(m.Groups[3].Value.Replace('_', ' ')));
                    return enc.GetString(bytes);
                }
                catch (Exception)
                {
                    return m.Value;
                }
            });
        }

        internal static string EncodeWord(string s)
        {
            foreach (char c in s)
                if (c > 126 || (c < 32 && c != '\t')) return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(s)) + "?=";
            return s;
        }
    }
}
