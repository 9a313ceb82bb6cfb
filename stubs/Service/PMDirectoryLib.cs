// Stand-in for the service's PMDirectoryLib: the users, groups and contacts the service knows, kept in the install
// folder's data/directory/objects.xml. Custom objects are made in the console; the others come from synchronising
// with the configured LDAP directory server (System.DirectoryServices, loaded when first used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using autoconfigLib;
using ServiceStubs;

namespace PMDirectoryLib
{
    /// <summary>One value per object type; the console spells user, group and contact in several ways.</summary>
    public enum EObjectTypes
    {
        EUser = 0,
        EGroup = 1,
        EContact = 2,
        EPublicFolder = 3,
        EDynamicDistribution = 4,
        OBJTYPE_USER = EUser,
        enUser = EUser,
        enumObjectPerson = EUser,
        enGroup = EGroup,
        enumObjectGroup = EGroup,
        enumObjectEmailAddress = EContact
    }

    public enum EVerifySteps
    {
        EVS_CONNECTION = 0,
        EVS_BIND = 1,
        EVS_BASEDN = 2,
        EVS_NAME = 3,
        EVS_EMAIL = 4,
        EVS_ALIAS = 5,
        EVS_DESCRIPTION = 6
    }

    public interface IPMDirectory
    {
        object CreateObject(EObjectTypes type);
        object CreateServer();
        object GetObjectFromEmailAddress(string emailAddress);
        object GetObjectFromUniqueIdentifier(string uid);
        object GetObjects(string name, string description, bool custom);
    }

    public interface IPMDirectoryObject
    {
        string Name { get; set; }
        string Description { get; set; }
        string EmailAddress { get; set; }
        string[] EmailAliases { get; set; }
        object Members { get; }
        EObjectTypes Type { get; }
        string UniqueIdentifier { get; }
        void Delete();
        void SaveChanges();
    }

    public interface IPMDirectoryObjects
    {
        int Count { get; }
        object Object(int index);
        void AddObject(object o);
        void RemoveObject(object o);
    }

    public interface IPMDirectoryServer
    {
        object CreateDirectoryServerConfigObject();
        void Synchronize(string serverName);
        void VerifySettings(IDirectoryServerConfig config, EVerifySteps step);
        object AutoDiscover(object p0);
    }

    /// <summary>The directory store: data/directory/objects.xml, one Object element per object.</summary>
    internal static class DirectoryStore
    {
        private static string FilePath { get { return ServiceData.DataFile("directory", "objects.xml"); } }

        internal static XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            if (System.IO.File.Exists(FilePath))
                doc.Load(FilePath);
            else
                doc.AppendChild(doc.CreateElement("Directory"));
            return doc;
        }

        internal static void Save(XmlDocument doc)
        {
            doc.Save(FilePath);
        }

        internal static XmlElement Find(XmlDocument doc, string uid)
        {
            return doc.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.GetAttribute("uid") == uid);
        }
    }

    public class PMDirectoryClass : IPMDirectory
    {
        public object CreateObject(EObjectTypes type)
        {
            return new PMDirectoryObjectClass(type, true);
        }

        public object CreateServer()
        {
            return new PMDirectoryServerClass();
        }

        /// <summary>The unique identifiers of the objects with this address as their address or one of their aliases.</summary>
        public object GetObjectFromEmailAddress(string emailAddress)
        {
            return DirectoryStore.Load().DocumentElement.ChildNodes.OfType<XmlElement>()
                .Select(e => PMDirectoryObjectClass.FromElement(e))
                .Where(o => string.Equals(o.EmailAddress, emailAddress, StringComparison.OrdinalIgnoreCase)
                    || o.EmailAliases.Contains(emailAddress, StringComparer.OrdinalIgnoreCase))
                .Select(o => o.UniqueIdentifier).ToArray();
        }

        public object GetObjectFromUniqueIdentifier(string uid)
        {
            XmlElement e = DirectoryStore.Find(DirectoryStore.Load(), uid);
            return e == null ? null : PMDirectoryObjectClass.FromElement(e);
        }

        /// <summary>Objects whose name and description match the patterns (* and ?; empty matches all; a name without either
        /// finds the names that begin with it); only custom ones when asked.</summary>
        public object GetObjects(string name, string description, bool custom)
        {
            if (!string.IsNullOrEmpty(name) && name.IndexOfAny(new[] { '*', '?' }) < 0)
                name += "*";
            Func<string, string, bool> matches = (pattern, text) => string.IsNullOrEmpty(pattern)
                || Regex.IsMatch(text ?? "", "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            return new PMDirectoryObjectsClass(DirectoryStore.Load().DocumentElement.ChildNodes.OfType<XmlElement>()
                .Select(e => PMDirectoryObjectClass.FromElement(e))
                .Where(o => (!custom || o.Custom) && matches(name, o.Name) && matches(description, o.Description)));
        }
    }

    public class PMDirectoryObjectClass : IPMDirectoryObject
    {
        private readonly string m_uid;
        private readonly EObjectTypes m_type;
        private readonly List<string> m_memberUids = new List<string>();
        private PMDirectoryObjectsClass m_members;

        internal PMDirectoryObjectClass(EObjectTypes type, bool custom) : this(Guid.NewGuid().ToString("B"), type, custom)
        {
        }

        private PMDirectoryObjectClass(string uid, EObjectTypes type, bool custom)
        {
            m_uid = uid;
            m_type = type;
            Custom = custom;
            Name = Description = EmailAddress = "";
            EmailAliases = new string[0];
        }

        internal static PMDirectoryObjectClass FromElement(XmlElement e)
        {
            PMDirectoryObjectClass o = new PMDirectoryObjectClass(e.GetAttribute("uid"), (EObjectTypes)Enum.Parse(typeof(EObjectTypes), e.GetAttribute("type")), e.GetAttribute("custom") == "1");
            o.Name = e.GetAttribute("name");
            o.Description = e.GetAttribute("description");
            o.EmailAddress = e.GetAttribute("email");
            o.EmailAliases = e.SelectNodes("Alias").Cast<XmlElement>().Select(a => a.InnerText).ToArray();
            o.m_memberUids.AddRange(e.SelectNodes("Member").Cast<XmlElement>().Select(m => m.InnerText));
            return o;
        }

        internal bool Custom { get; private set; }

        /// <summary>Where the object came from in the directory server (empty for custom objects).</summary>
        internal string Source { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }
        public string EmailAddress { get; set; }
        public string[] EmailAliases { get; set; }
        public EObjectTypes Type { get { return m_type; } }
        public string UniqueIdentifier { get { return m_uid; } }

        /// <summary>The group's members (objects still in the directory), changed in place until SaveChanges.</summary>
        public object Members
        {
            get
            {
                if (m_members == null)
                {
                    XmlDocument doc = DirectoryStore.Load();
                    m_members = new PMDirectoryObjectsClass(m_memberUids.Select(uid => DirectoryStore.Find(doc, uid)).Where(e => e != null).Select(e => FromElement(e)));
                }
                return m_members;
            }
        }

        public void SaveChanges()
        {
            XmlDocument doc = DirectoryStore.Load();
            XmlElement e = DirectoryStore.Find(doc, m_uid);
            if (e == null)
                e = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("Object"));
            e.RemoveAll();
            e.SetAttribute("uid", m_uid);
            e.SetAttribute("type", ((int)m_type).ToString());
            e.SetAttribute("custom", Custom ? "1" : "0");
            e.SetAttribute("name", Name ?? "");
            e.SetAttribute("description", Description ?? "");
            e.SetAttribute("email", EmailAddress ?? "");
            if (!string.IsNullOrEmpty(Source)) e.SetAttribute("source", Source);
            foreach (string alias in EmailAliases ?? new string[0])
                e.AppendChild(doc.CreateElement("Alias")).InnerText = alias;
            IEnumerable<string> members = m_members == null ? m_memberUids : m_members.Items.Select(o => o.UniqueIdentifier);
            foreach (string uid in members.Distinct().ToList())
                e.AppendChild(doc.CreateElement("Member")).InnerText = uid;
            DirectoryStore.Save(doc);
        }

        /// <summary>Removes the object from the directory and from every group it is a member of.</summary>
        public void Delete()
        {
            XmlDocument doc = DirectoryStore.Load();
            XmlElement e = DirectoryStore.Find(doc, m_uid);
            if (e != null)
                doc.DocumentElement.RemoveChild(e);
            foreach (XmlElement member in doc.SelectNodes("/Directory/Object/Member").Cast<XmlElement>().Where(m => m.InnerText == m_uid).ToList())
                member.ParentNode.RemoveChild(member);
            DirectoryStore.Save(doc);
        }
    }

    public class PMDirectoryObjectsClass : IPMDirectoryObjects
    {
        internal readonly List<IPMDirectoryObject> Items;

        internal PMDirectoryObjectsClass(IEnumerable<IPMDirectoryObject> items)
        {
            Items = items.ToList();
        }

        public int Count { get { return Items.Count; } }

        public object Object(int index)
        {
            return Items[index];
        }

        public void AddObject(object o)
        {
            IPMDirectoryObject item = (IPMDirectoryObject)o;
            if (item != null && !Items.Any(i => i.UniqueIdentifier == item.UniqueIdentifier))
                Items.Add(item);
        }

        public void RemoveObject(object o)
        {
            IPMDirectoryObject item = (IPMDirectoryObject)o;
            Items.RemoveAll(i => i.UniqueIdentifier == item.UniqueIdentifier);
        }
    }

    /// <summary>The LDAP directory server: settings check, discovery of this machine's domain, and synchronisation.</summary>
    public class PMDirectoryServerClass : IPMDirectoryServer
    {
        public object CreateDirectoryServerConfigObject()
        {
            return new DirectoryServerConfigClass();
        }

        private static IDirectoryServerConfig ConfigFor(string serverName)
        {
            GeneralConfigClass general = new GeneralConfigClass();
            general.XML = ServiceData.LoadConfig(ServiceData.GeneralConfig);
            IDirectoryServerConfig config = ((object[])general.DirectoryServerConfigArray).Cast<IDirectoryServerConfig>()
                .FirstOrDefault(c => string.IsNullOrEmpty(serverName) || string.Equals(c.ServerName, serverName, StringComparison.OrdinalIgnoreCase));
            if (config == null)
                throw new ArgumentException("No directory server is configured by that name.", "serverName");
            return config;
        }

        /// <summary>Replaces the objects from this directory server with the users, groups and contacts it holds now.</summary>
        public void Synchronize(string serverName)
        {
            IDirectoryServerConfig config = ConfigFor(serverName);
            List<PMDirectoryObjectClass> found = new List<PMDirectoryObjectClass>();
            Dictionary<string, PMDirectoryObjectClass> byDn = new Dictionary<string, PMDirectoryObjectClass>();
            Dictionary<PMDirectoryObjectClass, string[]> memberDns = new Dictionary<PMDirectoryObjectClass, string[]>();
            foreach (Dictionary<string, string[]> entry in Ldap.Search(config, "(|(objectClass=person)(objectClass=group)(objectClass=groupOfNames))",
                config.AccountAttribute, config.EmailAttribute, config.EmailAliasAttribute, config.DescriptionAttribute, "objectClass", "distinguishedName", "member"))
            {
                string[] classes = Ldap.Values(entry, "objectClass");
                EObjectTypes type = classes.Any(c => c.StartsWith("group", StringComparison.OrdinalIgnoreCase)) ? EObjectTypes.EGroup
                    : classes.Contains("contact", StringComparer.OrdinalIgnoreCase) ? EObjectTypes.EContact : EObjectTypes.EUser;
                PMDirectoryObjectClass o = new PMDirectoryObjectClass(type, false);
                o.Name = Ldap.Values(entry, config.AccountAttribute).FirstOrDefault() ?? "";
                o.EmailAddress = Ldap.Values(entry, config.EmailAttribute).FirstOrDefault() ?? "";
                o.EmailAliases = Ldap.Values(entry, config.EmailAliasAttribute).Select(a => Regex.Replace(a, "^smtp:", "", RegexOptions.IgnoreCase)).ToArray();
                o.Description = Ldap.Values(entry, config.DescriptionAttribute).FirstOrDefault() ?? "";
                o.Source = config.ServerName;
                if (o.Name.Length == 0) continue;
                found.Add(o);
                byDn[Ldap.NormalDn(Ldap.Values(entry, "adspath")[0])] = o;
                memberDns[o] = Ldap.Values(entry, "member");
            }
            foreach (PMDirectoryObjectClass group in found.Where(o => o.Type == EObjectTypes.EGroup))
                foreach (string dn in memberDns[group].Select(Ldap.NormalDn).Where(byDn.ContainsKey))
                    ((PMDirectoryObjectsClass)group.Members).AddObject(byDn[dn]);
            XmlDocument doc = DirectoryStore.Load();
            foreach (XmlElement old in doc.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.GetAttribute("source") == config.ServerName).ToList())
                doc.DocumentElement.RemoveChild(old);
            DirectoryStore.Save(doc);
            foreach (PMDirectoryObjectClass o in found)
                o.SaveChanges();
        }

        /// <summary>Checks one step of the settings: reach the server, bind, find the base DN, then find entries with each attribute.</summary>
        public void VerifySettings(IDirectoryServerConfig config, EVerifySteps step)
        {
            try
            {
                Verify(config, step);
            }
            catch (Exception ex) when (!(ex is ArgumentException || ex is COMException))
            {
                // As the COM server reports it: an HRESULT other than E_INVALIDARG.
                throw new COMException(ex.Message, E_FAIL);
            }
        }

        private const int E_FAIL = unchecked((int)0x80004005);

        private static void Verify(IDirectoryServerConfig config, EVerifySteps step)
        {
            switch (step)
            {
                case EVerifySteps.EVS_CONNECTION:
                    if (string.IsNullOrEmpty(config.ServerName)) throw new ArgumentException("The server name is empty.", "ServerName");
                    using (TcpClient client = new TcpClient())
                        client.Connect(config.ServerName, config.Port);
                    break;
                case EVerifySteps.EVS_BIND:
                    try
                    {
                        Ldap.Search(config, "(objectClass=*)", "objectClass");
                    }
                    catch (Exception ex) when (Ldap.IsNoSuchObject(ex))
                    {
                        // bound; the base DN is the next step's check
                    }
                    break;
                case EVerifySteps.EVS_BASEDN:
                    Ldap.Search(config, "(objectClass=*)", "objectClass");
                    break;
                default:
                    string attribute = step == EVerifySteps.EVS_NAME ? config.AccountAttribute : step == EVerifySteps.EVS_EMAIL ? config.EmailAttribute
                        : step == EVerifySteps.EVS_ALIAS ? config.EmailAliasAttribute : config.DescriptionAttribute;
                    if (string.IsNullOrEmpty(attribute)) throw new ArgumentException("The attribute is empty.", step.ToString());
                    if (Ldap.Search(config, "(" + attribute + "=*)", attribute).Count == 0)
                        throw new ArgumentException("No entry has the attribute " + attribute + ".", attribute);
                    break;
            }
        }

        /// <summary>The directory server of this machine's domain (Active Directory's attribute names).</summary>
        public object AutoDiscover(object p0)
        {
            string domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            if (string.IsNullOrEmpty(domain))
                throw new InvalidOperationException("This machine is not in a domain.");
            DirectoryServerConfigClass config = new DirectoryServerConfigClass();
            config.ServerName = domain;
            config.Port = 389;
            config.BaseDN = string.Join(",", domain.Split('.').Select(part => "DC=" + part));
            config.AccountAttribute = "sAMAccountName";
            config.EmailAttribute = "mail";
            config.EmailAliasAttribute = "proxyAddresses";
            config.DescriptionAttribute = "description";
            Ldap.Search(config, "(objectClass=*)", "objectClass");
            return config;
        }
    }

    /// <summary>LDAP searches through System.DirectoryServices, loaded by name so the stand-in builds without it.</summary>
    internal static class Ldap
    {
        private const string c_Assembly = ", System.DirectoryServices, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

        internal static string[] Values(Dictionary<string, string[]> entry, string attribute)
        {
            string[] values;
            return !string.IsNullOrEmpty(attribute) && entry.TryGetValue(attribute.ToLowerInvariant(), out values) ? values : new string[0];
        }

        /// <summary>The error the server gives for a base DN it does not hold (LDAP result 32; on Windows 0x80072030).</summary>
        internal static bool IsNoSuchObject(Exception ex)
        {
            PropertyInfo resultCode = ex.GetType().GetProperty("ResultCode");
            return ex.HResult == unchecked((int)0x80072030) || resultCode != null && Convert.ToInt32(resultCode.GetValue(ex, null)) == 32;
        }

        internal static List<Dictionary<string, string[]>> Search(IDirectoryServerConfig config, string filter, params string[] attributes)
        {
            Type entryType = Type.GetType("System.DirectoryServices.DirectoryEntry" + c_Assembly, true);
            Type searcherType = Type.GetType("System.DirectoryServices.DirectorySearcher" + c_Assembly, true);
            string path = "LDAP://" + config.ServerName + ":" + config.Port + "/" + config.BaseDN;
            try
            {
                using (IDisposable root = (IDisposable)Activator.CreateInstance(entryType, path, NullIfEmpty(config.UserName), NullIfEmpty(config.Password)))
                using (IDisposable searcher = (IDisposable)Activator.CreateInstance(searcherType, root, filter, attributes.Where(a => !string.IsNullOrEmpty(a)).ToArray()))
                {
                    List<Dictionary<string, string[]>> entries = new List<Dictionary<string, string[]>>();
                    foreach (object result in (IEnumerable)searcherType.GetMethod("FindAll").Invoke(searcher, null))
                    {
                        IDictionary properties = (IDictionary)result.GetType().GetProperty("Properties").GetValue(result, null);
                        Dictionary<string, string[]> entry = new Dictionary<string, string[]>();
                        foreach (DictionaryEntry property in properties)
                            entry[property.Key.ToString().ToLowerInvariant()] = ((IEnumerable)property.Value).Cast<object>().Select(v => v is byte[] ? Convert.ToBase64String((byte[])v) : v.ToString()).ToArray();
                        entry["adspath"] = new[] { (string)result.GetType().GetProperty("Path").GetValue(result, null) };
                        entries.Add(entry);
                    }
                    return entries;
                }
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>A distinguished name (or the LDAP path ending in one) in one form for comparing: lower case, no spaces around separators.</summary>
        internal static string NormalDn(string dn)
        {
            if (dn.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase))
                dn = dn.Substring(dn.IndexOf('/', 7) + 1);
            return Regex.Replace(dn, @"\s*([,=])\s*", "$1").ToLowerInvariant();
        }

        private static string NullIfEmpty(string s)
        {
            return string.IsNullOrEmpty(s) ? null : s;
        }
    }
}
