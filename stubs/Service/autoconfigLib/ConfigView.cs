// Stand-in for the service's autoconfigLib: every object is a view over one element of a configuration
// document; reading a property twice hands back the same object, and arrays set are written into the document.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace autoconfigLib
{
    public abstract class ConfigView
    {
        private XmlElement m_element;
        private readonly Dictionary<string, ConfigView> m_children = new Dictionary<string, ConfigView>();

        /// <summary>A new object not yet in any document (as the console creates them before adding them to an array).</summary>
        protected ConfigView(string elementName)
        {
            XmlDocument doc = new XmlDocument();
            m_element = (XmlElement)doc.AppendChild(doc.CreateElement(elementName));
        }

        protected ConfigView(XmlElement element)
        {
            m_element = element;
        }

        public XmlElement Element { get { return m_element; } }

        protected void Rebind(XmlElement element)
        {
            m_element = element;
            m_children.Clear();
        }

        private XmlElement Field(string name, bool create)
        {
            XmlElement e = m_element[name];
            if (e == null && create)
                e = (XmlElement)m_element.AppendChild(m_element.OwnerDocument.CreateElement(name));
            return e;
        }

        protected string GetString(string name)
        {
            XmlElement e = Field(name, false);
            return e == null ? "" : e.InnerText;
        }

        protected void SetString(string name, string value)
        {
            Field(name, true).InnerText = value ?? "";
        }

        protected int GetInt(string name)
        {
            int value;
            return int.TryParse(GetString(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        protected void SetInt(string name, int value)
        {
            SetString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        protected bool GetBool(string name)
        {
            string s = GetString(name);
            return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
        }

        protected void SetBool(string name, bool value)
        {
            SetString(name, value ? "1" : "0");
        }

        /// <summary>This element's XML; setting it replaces the element's content (a standalone object takes the new document).</summary>
        protected string ElementXml
        {
            get { return m_element.OuterXml; }
            set
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(value);
                if (m_element == m_element.OwnerDocument.DocumentElement)
                {
                    Rebind(doc.DocumentElement);
                    return;
                }
                m_element.RemoveAll();
                m_children.Clear();
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    m_element.AppendChild(m_element.OwnerDocument.ImportNode(node, true));
            }
        }

        /// <summary>The sub-object stored in element <paramref name="name"/>; the same object each time.</summary>
        protected T Child<T>(string name, Func<XmlElement, T> make) where T : ConfigView
        {
            ConfigView view;
            if (!m_children.TryGetValue(name, out view) || view.m_element.ParentNode != m_element)
            {
                view = make(Field(name, true));
                m_children[name] = view;
            }
            return (T)view;
        }

        /// <summary>The items of list element <paramref name="name"/> as an object[] (a VARIANT array).</summary>
        protected object[] GetArray<T>(string name, Func<XmlElement, T> make) where T : ConfigView
        {
            List<object> items = new List<object>();
            XmlElement list = Field(name, false);
            if (list != null)
                foreach (XmlNode node in list.ChildNodes)
                    if (node is XmlElement)
                        items.Add(make((XmlElement)node));
            return items.ToArray();
        }

        /// <summary>Writes the items (views made by this library) into list element <paramref name="name"/>.
        /// An item already in this document keeps its element (so objects the caller holds stay live); a new
        /// standalone item is bound to its copy in the document; an item of another document is copied.</summary>
        protected void SetArray(string name, object value)
        {
            XmlElement list = Field(name, true);
            List<XmlNode> nodes = new List<XmlNode>();
            List<KeyValuePair<ConfigView, XmlElement>> rebind = new List<KeyValuePair<ConfigView, XmlElement>>();
            foreach (object item in (object[])value ?? new object[0])
            {
                ConfigView view = (ConfigView)item;
                XmlElement e = view.m_element;
                if (e.ParentNode == list && !nodes.Contains(e))
                {
                    nodes.Add(e);
                    continue;
                }
                XmlElement copy = (XmlElement)m_element.OwnerDocument.ImportNode(e, true);
                nodes.Add(copy);
                if (e == e.OwnerDocument.DocumentElement)
                    rebind.Add(new KeyValuePair<ConfigView, XmlElement>(view, copy));
            }
            list.RemoveAll();
            foreach (XmlNode node in nodes)
                list.AppendChild(node);
            foreach (KeyValuePair<ConfigView, XmlElement> pair in rebind)
                pair.Key.Rebind(pair.Value);
        }

        /// <summary>A list of plain strings (e.g. domains, extensions).</summary>
        protected object[] GetStrings(string name)
        {
            List<object> items = new List<object>();
            XmlElement list = Field(name, false);
            if (list != null)
                foreach (XmlNode node in list.ChildNodes)
                    if (node is XmlElement)
                        items.Add(node.InnerText);
            return items.ToArray();
        }

        protected void SetStrings(string name, object value)
        {
            XmlElement list = Field(name, true);
            list.RemoveAll();
            foreach (object item in (object[])value ?? new object[0])
                list.AppendChild(m_element.OwnerDocument.CreateElement("Item")).InnerText = Convert.ToString(item, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A whole configuration document; XML get/set round-trips it.</summary>
    public abstract class ConfigDocument : ConfigView
    {
        protected ConfigDocument(string rootName) : base(rootName) { }

        public string XML
        {
            get { return Element.OwnerDocument.OuterXml; }
            set
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(value);
                Rebind(doc.DocumentElement);
            }
        }
    }
}
