/*
 * Holds one in-memory XML document rooted at axm and reads and writes string values in two shapes:
 * table elements identified by a name attribute that hold column elements identified the same way,
 * and plain child elements under asset_info. Each instance starts from a fixed template, OpenFile
 * or CreateNew replace the whole tree, and SaveFile writes it to disk. Lookups build XPath strings
 * from the given names and search from the root with "//", so they match at any depth. Setters
 * create missing elements on first write, and RenameItem is a remove followed by a set.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace XMLService
{
    public class AXMDocument
    {
        /// <summary>
        /// Template for every new or reset document: an axm root with one empty asset_info child,
        /// which both SetData overloads expect to find.
        /// </summary>
        private string XMLContent = "<?xml version=\"1.0\" encoding=\"utf-8\"?><axm><asset_info></asset_info></axm>";
        private XmlDocument XMLDoc = new XmlDocument();
        /// <summary>
        /// Built once from the document's name table; no prefixes are ever registered on it.
        /// </summary>
        private XmlNamespaceManager nsmgr = null;

        public AXMDocument()
        {
            XMLDoc.LoadXml(XMLContent);
            nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
        }

        public bool OpenFile(string AXMFile)
        {
            // A missing file returns false before any load is attempted, so the current document
            // is left in place.
            if (!File.Exists(AXMFile)) return false;
            try
            {
                XMLDoc.Load(AXMFile);
            }
            catch { return false; }
            return true;
        }

        public void CreateNew()
        {
            XMLDoc.LoadXml(XMLContent);
        }

        public bool SaveFile(string AXMFile)
        {
            try
            {
                // Any existing file is deleted first; an exception from either the delete or the
                // save turns into false.
                if (File.Exists(AXMFile)) File.Delete(AXMFile);
                XMLDoc.Save(AXMFile);
                return true;
            }
            catch { return false; }
        }

        public string GetItem(string TableName, string FieldName)
        {
            string FieldValue = "";
            XmlNode rootNode = XMLDoc.DocumentElement;
            // The table must exist somewhere in the document before a column is looked up;
            // otherwise the result is "".
            XmlNodeList nodes = rootNode.SelectNodes("//table[@name=\"" + TableName + "\"]", nsmgr);
            if (nodes.Count > 0)
            {
                XmlNode node = null;
                node = rootNode.SelectSingleNode("//table[@name=\"" + TableName + "\"]/column[@name=\"" + FieldName + "\"]", nsmgr);
                if (node != null) FieldValue = node.InnerText;
            }
            return FieldValue;
        }

        public void SetItem(string TableName, string FieldName, string FieldValue)
        {
            XmlNode rootNode = XMLDoc.DocumentElement;
            XmlNodeList nodes = rootNode.SelectNodes("//table[@name=\"" + TableName + "\"]", nsmgr);
            XmlNode tableNode = null;
            if (nodes.Count > 0)
            {
                // When several tables share the name, this path uses the first one.
                tableNode = nodes.Item(0);
            }
            else
            {
                XmlAttribute tableAttr = XMLDoc.CreateAttribute("name");
                tableAttr.Value = TableName;
                tableNode = XMLDoc.CreateElement("table");
                tableNode.Attributes.Append(tableAttr);
                rootNode.AppendChild(tableNode);
            }
            XmlNode node = null;
            // The "//" prefix makes this search the whole document rather than only tableNode, so
            // the first matching column in any table of that name is found.
            node = tableNode.SelectSingleNode("//table[@name=\"" + TableName + "\"]/column[@name=\"" + FieldName + "\"]", nsmgr);
            if (node == null)
            {
                XmlAttribute nodeAttr = XMLDoc.CreateAttribute("name");
                nodeAttr.Value = FieldName;
                node = XMLDoc.CreateElement("column");
                node.Attributes.Append(nodeAttr);
                tableNode.AppendChild(node);
            }
            // Trailing NUL characters are stripped, so "abc\0\0" is stored as "abc".
            node.InnerText = FieldValue.TrimEnd(new char[] { '\0' });
        }

        public string RemoveItem(string TableName, string FieldName)
        {
            string FieldValue = "";
            XmlNode rootNode = XMLDoc.DocumentElement;
            XmlNodeList nodes = rootNode.SelectNodes("//table[@name=\"" + TableName + "\"]", nsmgr);
            if (nodes.Count > 0)
            {
                XmlNode node = null;
                node = rootNode.SelectSingleNode("//table[@name=\"" + TableName + "\"]/column[@name=\"" + FieldName + "\"]", nsmgr);
                if (node != null)
                {
                    FieldValue = node.InnerText;
                    // Only the first matching column is removed; its text is returned, or "" when
                    // none was found.
                    node.ParentNode.RemoveChild(node);
                }
            }
            return FieldValue;
        }

        public void RenameItem(string TableName, string OldFieldName, string NewFieldName)
        {
            string FieldValue = "";
            // If the old field is missing, RemoveItem returns "", so the new field is still
            // created, with an empty value.
            FieldValue = RemoveItem(TableName, OldFieldName);
            SetItem(TableName, NewFieldName, FieldValue);
        }

        public List<string> GetItemList(string TableName)
        {
            List<string> FieldList = new List<string>();
            XmlNode rootNode = XMLDoc.DocumentElement;
            XmlNodeList nodes = rootNode.SelectNodes("//table[@name=\"" + TableName + "\"]/column", nsmgr);
            if (nodes.Count > 0)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    // Names come back in document order, covering columns from every table with
                    // that name.
                    FieldList.Add(nodes[i].Attributes["name"].Value);
                }
            }
            return FieldList;
        }

        public string GetData(string FieldName)
        {
            string FieldValue = "";
            XmlNode rootNode = XMLDoc.DocumentElement;
            // FieldName is placed directly into the path as an element name under asset_info.
            XmlNode node = rootNode.SelectSingleNode("//asset_info/" + FieldName + "", nsmgr);
            if (node != null) FieldValue = node.InnerText;
            return FieldValue;
        }

        public void SetData(string FieldName, string FieldValue)
        {
            XmlNode rootNode = XMLDoc.DocumentElement;
            XmlNode node = rootNode.SelectSingleNode("//asset_info/" + FieldName, nsmgr);
            if (node == null)
            {
                // New elements are appended at the end of the asset_info element supplied by the
                // template.
                XmlNode tableNode = rootNode.SelectSingleNode("//asset_info", nsmgr);
                node = XMLDoc.CreateElement(FieldName);
                tableNode.AppendChild(node);
            }
            if (node != null) node.InnerText = FieldValue.TrimEnd(new char[] { '\0' });
        }

        public void SetData(string FieldName, string FieldValue, string FieldNameValue)
        {
            XmlNode rootNode = XMLDoc.DocumentElement;
            XmlNode node = rootNode.SelectSingleNode("//asset_info/" + FieldName, nsmgr);
            if (node == null)
            {
                XmlNode tableNode = rootNode.SelectSingleNode("//asset_info", nsmgr);
                node = XMLDoc.CreateElement(FieldName);
                tableNode.AppendChild(node);
            }
            if (node != null)
            {
                // Appending an attribute that is already present replaces it, so repeated calls
                // overwrite the name value.
                XmlAttribute nodeAttr = XMLDoc.CreateAttribute("name");
                nodeAttr.Value = FieldNameValue;
                node.Attributes.Append(nodeAttr);
                node.InnerText = FieldValue.TrimEnd(new char[] { '\0' });
            }
        }
    }
}
