/*
 * Loads named lookup lists from an XML file and serves them by position or by name. Each field
 * element anywhere in the document becomes a DictionaryItem whose DataID and DataItem lists hold,
 * in the same order, the id attribute and text of its item children. Lookups never return null; an
 * unknown index or name yields a new empty item.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace MetadataEditor
{
    public class Dictionary
    {
        public List<DictionaryItem> Items = new List<DictionaryItem>();
        public Dictionary()
        {
        }
        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// Clears Items before reading, so if the file fails to load the list stays empty and the
        /// exception reaches the caller.
        /// </summary>
        public void Load(string DictionaryFile)
        {
            Items.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNodeList FieldList = null;
            XmlNodeList nodeList = null;
            DictionaryItem tempitem = null;

            xmlDoc.Load(DictionaryFile);
            FieldList = xmlDoc.SelectNodes("//field");
            if (FieldList != null && FieldList.Count > 0)
            {
                for (int i = 0; i < FieldList.Count; i++)
                {
                    tempitem = new DictionaryItem();
                    // Each field needs a dictionary_name attribute and each item an id attribute;
                    // a missing one throws out of Load.
                    tempitem.Name = FieldList[i].Attributes["dictionary_name"].Value;
                    nodeList = FieldList[i].SelectNodes("item");
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        for (int j = 0; j < nodeList.Count; j++)
                        {
                            tempitem.DataID.Add(nodeList[j].Attributes["id"].Value);
                            tempitem.DataItem.Add(nodeList[j].InnerText);
                        }
                    }
                    // Fields without any item children are not added, so indexes count only
                    // non-empty fields.
                    if (tempitem.DataItem.Count > 0) Items.Add(tempitem);
                }
            }
        }
        public DictionaryItem item(int DictionaryIndex)
        {
            if (DictionaryIndex >= 0 && DictionaryIndex < Count) return Items[DictionaryIndex];
            return new DictionaryItem();
        }
        /// <summary>
        /// Compares names ignoring case and returns the first match.
        /// </summary>
        public DictionaryItem item(string DictionaryName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (Items[i].Name.ToLower() == DictionaryName.ToLower())
                {
                    return Items[i];
                }
            }
            return new DictionaryItem();
        }
    }
    public class DictionaryItem
    {
        public string Name = "";
        public List<string> DataID = new List<string>();
        public List<string> DataItem = new List<string>();

        /// <summary>
        /// Counts DataItem entries; Load adds to DataID in step with it.
        /// </summary>
        public int Count
        {
            get { return DataItem.Count; }
        }
    }
}
