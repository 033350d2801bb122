/*
 * Reads an XML settings file into public fields and lists, and later writes some of those fields
 * back into the same parsed document. Load fills the general settings and one UploadInfo per
 * upload set, copying the selected set's values into the flat upload fields. It also builds one
 * MetadataContainer per panel, whose MetadataItem entries have their parameter strings split into
 * parallel lists. Save reuses the XmlDocument that Load kept, so Load must run first for Save to
 * find nodes to update. ParseFTPServerPath derives ftp_server and ftp_path from an upload location
 * for both methods, and exceptions inside their try blocks are discarded, stopping processing at
 * that point.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace MetadataEditor
{
    public class ConfigData
    {
        /// <summary>
        /// Kept after Load so that Save edits and rewrites the same tree, which preserves every
        /// element this class does not read.
        /// </summary>
        XmlDocument xmlDoc = new XmlDocument();
        public string dictionary_update_location = "";
        /// <summary>
        /// Default used when the file lacks assets_folder or gives only whitespace; Load trims the
        /// value it reads.
        /// </summary>
        public string assets_folder = @"C:\Assets";
        /// <summary>
        /// Load replaces this with selected_upload_set when present, and if that is empty, with the
        /// name of the first upload_info. Compared to set names ignoring case.
        /// </summary>
        public string SelectedUploadSet = "DAMS3.0";
        /// <summary>
        /// This field and the five after it mirror the upload set whose name matches
        /// SelectedUploadSet; sets that do not match leave them unchanged.
        /// </summary>
        public string import_xsl = "";
        public string export_xsl = "";
        public string upload_location = "";
        public string upload_protocol = "";
        public string upload_userid = "";
        public string upload_password = "";
        /// <summary>
        /// Fallbacks kept when system_info lacks meta_label_width or meta_control_width, or when
        /// their text is not an integer.
        /// </summary>
        public int default_metalabel_width = 80;
        public int default_metacontrol_width = 300;
        /// <summary>
        /// Derived from an upload location by ParseFTPServerPath rather than read from the file.
        /// </summary>
        public string ftp_server = "";
        public string ftp_path = "";
        /// <summary>
        /// Read as true only when the element's trimmed text is exactly 1; Save writes 1 or 0.
        /// </summary>
        public bool DisplaySelectedThumb = false;
        public bool DisplayUploadStatus = false;
        public int meta_dictionary_width = 180;
        public int meta_attachfile_width = 180;

        /// <summary>
        /// Names of metadata items whose auxiliary_type is attachfiledialog in any case; emptied at
        /// the start of each Load.
        /// </summary>
        public List<string> AttachFileItemList = new List<string>();

        /// <summary>
        /// Only a Y in any case sets this; Load never sets it back to false.
        /// </summary>
        public bool template_date_data = false;
        public string meta_label_position = "1";
        /// <summary>
        /// Filled by Load in document order, one entry per component_set panel.
        /// </summary>
        public List<MetadataContainer> MetadataContainerList = new List<MetadataContainer>();
        /// <summary>
        /// One entry per upload_info element, in document order.
        /// </summary>
        public List<UploadInfo> UploadSettings = new List<UploadInfo>();

        public ConfigData()
        {
        }
        /// <summary>
        /// Parses ConfigFile in a fixed order: config_sections settings and upload sets, then
        /// system_info widths, then component_set panels. Everything runs inside one try, so an
        /// exception ends the load with all earlier assignments kept and all later ones skipped.
        /// </summary>
        public void Load(string ConfigFile)
        {
            XmlNode configNode = null;
            XmlNode tempNode = null;
            XmlNodeList nodeList = null;
            UploadInfo ui = null;
            MetadataContainer mc = null;
            XmlNodeList panelList = null;
            MetadataItem mi = null;

            AttachFileItemList.Clear();

            try
            {
                // A missing or malformed file throws here, and the outer catch then leaves every
                // field at its prior value.
                xmlDoc.Load(ConfigFile);
                configNode = xmlDoc.SelectSingleNode("//configuration/config_sections");
                if (configNode != null)
                {
                    tempNode = configNode.SelectSingleNode("dictionary_update_location");
                    if (tempNode != null) dictionary_update_location = tempNode.InnerText;
                    tempNode = configNode.SelectSingleNode("assets_folder");
                    if (tempNode != null && tempNode.InnerText.Trim() != "") assets_folder = tempNode.InnerText.Trim();
                    tempNode = configNode.SelectSingleNode("DisplaySelectedThumb");
                    if (tempNode != null && tempNode.InnerText.Trim() == "1") DisplaySelectedThumb = true; else DisplaySelectedThumb = false;
                    tempNode = configNode.SelectSingleNode("DisplayUploadStatus");
                    if (tempNode != null && tempNode.InnerText.Trim() == "1") DisplayUploadStatus = true; else DisplayUploadStatus = false;
                    tempNode = configNode.SelectSingleNode("meta_dictionary_width");
                    // There is no inner try here, unlike the system_info widths: text that is not
                    // an integer, including an empty element, throws and ends the whole load.
                    if (tempNode != null) meta_dictionary_width = Convert.ToInt32(tempNode.InnerText);
                    tempNode = configNode.SelectSingleNode("meta_attachfile_width");
                    if (tempNode != null) meta_attachfile_width = Convert.ToInt32(tempNode.InnerText);
                    tempNode = configNode.SelectSingleNode("template_date_data");
                    if (tempNode != null)
                    {
                        if (tempNode.InnerText.ToUpper() == "Y") template_date_data = true;
                    }
                    tempNode = configNode.SelectSingleNode("meta_label_position");
                    if (tempNode != null) meta_label_position = tempNode.InnerText;
                    tempNode = configNode.SelectSingleNode("selected_upload_set");
                    // An element that is present but empty sets this to an empty string, which
                    // makes the first upload set below the selected one.
                    if (tempNode != null) SelectedUploadSet = tempNode.InnerText;
                    nodeList = configNode.SelectNodes("upload_info");
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        for (int j = 0; j < nodeList.Count; j++)
                        {
                            ui = new UploadInfo();
                            // Each upload_info needs a name attribute; without one the lookup
                            // throws and the load stops here.
                            ui.Name = nodeList[j].Attributes["name"].Value;
                            // Only the first set can take this branch, because after this
                            // assignment SelectedUploadSet is no longer empty. Example:
                            // selected_upload_set empty with sets A then B selects A, whose values
                            // are then copied below.
                            if (SelectedUploadSet == "") SelectedUploadSet = ui.Name;
                            tempNode = nodeList[j].SelectSingleNode("import_xsl");
                            if (tempNode != null)
                            {
                                ui.import_xsl = tempNode.InnerText;
                            }
                            tempNode = nodeList[j].SelectSingleNode("export_xsl");
                            if (tempNode != null)
                            {
                                ui.export_xsl = tempNode.InnerText;
                            }
                            tempNode = nodeList[j].SelectSingleNode("location");
                            if (tempNode != null) ui.upload_location = tempNode.InnerText;
                            tempNode = nodeList[j].SelectSingleNode("protocol");
                            if (tempNode != null) ui.upload_protocol = tempNode.InnerText;
                            tempNode = nodeList[j].SelectSingleNode("userid");
                            if (tempNode != null) ui.upload_userid = tempNode.InnerText;
                            tempNode = nodeList[j].SelectSingleNode("password");
                            if (tempNode != null) ui.upload_password = tempNode.InnerText;
                            // If several sets share the selected name, each copy overwrites the
                            // previous one, so the last wins; ftp_server and ftp_path are
                            // recomputed from the chosen location.
                            if (SelectedUploadSet.ToLower()==ui.Name.ToLower())
                            {
                                import_xsl = ui.import_xsl;
                                export_xsl = ui.export_xsl;
                                upload_location = ui.upload_location;
                                upload_protocol = ui.upload_protocol;
                                upload_userid = ui.upload_userid;
                                upload_password = ui.upload_password;
                                ParseFTPServerPath(ui.upload_location);
                            }
                            // Every set is kept, selected or not, so UploadSetByName can return
                            // any of them.
                            UploadSettings.Add(ui);
                        }
                    }
                }

                tempNode = xmlDoc.SelectSingleNode("//configuration/system_info/meta_label_width");
                if (tempNode != null)
                {
                    // Parse failures are ignored here so the default width survives.
                    try
                    {
                        default_metalabel_width = Convert.ToInt32(tempNode.InnerText);
                    }
                    catch { };
                }
                tempNode = xmlDoc.SelectSingleNode("//configuration/system_info/meta_control_width");
                if (tempNode != null)
                {
                    try
                    {
                        default_metacontrol_width = Convert.ToInt32(tempNode.InnerText);
                    }
                    catch { };
                }
                panelList = xmlDoc.SelectNodes("//configuration/component_set/panel");
                if (panelList != null && panelList.Count > 0)
                {
                    for (int i = 0; i < panelList.Count; i++)
                    {
                        mc = new MetadataContainer();
                        // Each panel must carry a text attribute, which becomes the container
                        // name.
                        mc.Name = panelList[i].Attributes["text"].Value;
                        if (panelList[i].Attributes["multiple_column"] != null)
                        {
                            // Only TRUE in any case enables multiple columns; an absent attribute
                            // keeps the default false.
                            if (panelList[i].Attributes["multiple_column"].Value.ToUpper() == "TRUE") mc.MultipleColumn = true; else mc.MultipleColumn = false;
                        }
                        if (panelList[i].Attributes["scrollbar_type"] != null)
                        {
                            mc.ScrollBarType = panelList[i].Attributes["scrollbar_type"].Value;
                        }
                        nodeList = panelList[i].SelectNodes("item");
                        if (nodeList != null && nodeList.Count > 0)
                        {
                            for (int j = 0; j < nodeList.Count; j++)
                            {
                                mi = new MetadataItem();
                                mi.name = nodeList[j].Attributes["id"].Value;
                                // Each property is a properties child picked by its id attribute;
                                // absent ones keep the MetadataItem defaults.
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"text\"]");
                                if (tempNode != null) mi.text = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"requisite\"]");
                                if (tempNode != null)
                                {
                                    // Only true in any case marks the item as required.
                                    if (tempNode.InnerText.ToLower() == "true") mi.requisite = true;
                                }
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"default\"]");
                                if (tempNode != null) mi.defaultValue = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"auxiliary_type\"]");
                                if (tempNode != null) mi.auxiliary_type = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"attribute\"]");
                                if (tempNode != null) mi.ControlAttributes = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"user_keyin\"]");
                                if (tempNode != null)
                                {
                                    // Only false in any case turns typing off; any other text
                                    // keeps the default true.
                                    if (tempNode.InnerText.ToLower() == "false") mi.user_keyin = false;
                                }
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"dictionary_name\"]");
                                if (tempNode != null) mi.dictionary_name = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"parameter\"]");
                                if (tempNode != null) mi.parameter = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"multi_value\"]");
                                if (tempNode != null) mi.multi_value = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"field\"]");
                                if (tempNode != null) mi.field = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"compare\"]");
                                if (tempNode != null) mi.compare = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"invalid_greater\"]");
                                if (tempNode != null) mi.InvalidGreater = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"invalid_equal\"]");
                                if (tempNode != null) mi.InvalidEqual = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"invalid_lesser\"]");
                                if (tempNode != null) mi.InvalidLesser = tempNode.InnerText;
                                tempNode = nodeList[j].SelectSingleNode("properties[@id=\"auto_update\"]");
                                if (tempNode != null) mi.AutoUpdate = tempNode.InnerText;

                                // Must run after parameter has been read, since it splits that
                                // string into the item's three parallel lists.
                                mi.ParseMedataItemParameter();

                                mc.MetadataItems.Add(mi);
                                // auxiliary_type starts as TextBox and InnerText is never null, so
                                // this call has a string even when the property is absent.
                                if (mi.auxiliary_type.ToLower() == "attachfiledialog")
                                {
                                    AttachFileItemList.Add(mi.name);
                                }
                            }
                        }
                        this.MetadataContainerList.Add(mc);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes fields into the document read by Load and saves it to ConfigFile.
        /// dictionary_update_location and assets_folder update existing elements only; the two
        /// display flags and two widths are created under config_sections when missing; for the
        /// selected upload set only location, userid and password are replaced.
        /// </summary>
        public void Save(string ConfigFile)
        {
            XmlNode configNode = null;
            XmlNode tempNode = null;
            XmlNodeList nodeList = null;
            // Recomputes ftp_server and ftp_path from the current upload_location before writing;
            // this call sits outside the try block.
            ParseFTPServerPath(upload_location);
            try
            {
                configNode = xmlDoc.SelectSingleNode("//configuration/config_sections");
                if (configNode != null)
                {
                    tempNode = configNode.SelectSingleNode("dictionary_update_location");
                    if (tempNode != null) tempNode.InnerText = this.dictionary_update_location;
                    tempNode = configNode.SelectSingleNode("assets_folder");
                    // An empty assets_folder leaves the stored value as it is.
                    if (tempNode != null && this.assets_folder != "") tempNode.InnerText = assets_folder;
                    tempNode = configNode.SelectSingleNode("DisplaySelectedThumb");
                    // Missing elements are appended at the end of config_sections, so the next
                    // Load finds them.
                    if (tempNode == null)
                    {
                        tempNode = xmlDoc.CreateElement("DisplaySelectedThumb");
                        configNode.AppendChild(tempNode);
                    }
                    if (tempNode != null)
                    {
                        if (this.DisplaySelectedThumb) tempNode.InnerText = "1"; else tempNode.InnerText = "0";
                    }
                    tempNode = configNode.SelectSingleNode("DisplayUploadStatus");
                    if (tempNode == null)
                    {
                        tempNode = xmlDoc.CreateElement("DisplayUploadStatus");
                        configNode.AppendChild(tempNode);
                    }
                    if (tempNode != null)
                    {
                        if (this.DisplayUploadStatus) tempNode.InnerText = "1"; else tempNode.InnerText = "0";
                    }
                    tempNode = configNode.SelectSingleNode("meta_dictionary_width");
                    if (tempNode == null)
                    {
                        tempNode = xmlDoc.CreateElement("meta_dictionary_width");
                        configNode.AppendChild(tempNode);
                    }
                    if (tempNode != null)
                    {
                        tempNode.InnerText = meta_dictionary_width.ToString();
                    }
                    tempNode = configNode.SelectSingleNode("meta_attachfile_width");
                    if (tempNode == null)
                    {
                        tempNode = xmlDoc.CreateElement("meta_attachfile_width");
                        configNode.AppendChild(tempNode);
                    }
                    if (tempNode != null)
                    {
                        tempNode.InnerText = meta_attachfile_width.ToString();
                    }
                    nodeList = configNode.SelectNodes("upload_info");
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        for (int j = 0; j < nodeList.Count; j++)
                        {
                            // Matches set names ignoring case, so every set with the selected name
                            // is updated; child elements absent from a set are not created.
                            if (nodeList[j].Attributes["name"].Value.ToLower() == this.SelectedUploadSet.ToLower())
                            {
                                tempNode = nodeList[j].SelectSingleNode("location");
                                if (tempNode != null) tempNode.InnerText = upload_location;
                                tempNode = nodeList[j].SelectSingleNode("userid");
                                if (tempNode != null) tempNode.InnerText = upload_userid;
                                tempNode = nodeList[j].SelectSingleNode("password");
                                if (tempNode != null) tempNode.InnerText = upload_password;
                            }
                        }
                    }
                }
                // Saving happens inside the try, so a write failure is discarded without notice.
                xmlDoc.Save(ConfigFile);
            }
            catch { }
        }

        public void ParseFTPServerPath(string FTPURL)
        {
            string s = FTPURL;
            int i = -1;

            i = s.IndexOf("//");
            // Requires // after position 0, so a string starting with // is handled as path only;
            // in that case ftp_server keeps whatever value it had.
            if (i > 0)
            {
                s = s.Substring(i + 2);
                i = s.IndexOf("/");
                if (i > 0)
                {
                    ftp_server = s.Substring(0, i);
                    s = s.Substring(i + 1);
                }
                else
                {
                    ftp_server = s;
                    s = "";
                }
            }
            // With no "//", the whole string becomes the path. With "//" but no later "/", the
            // server is everything after "//" and the path is empty.
            ftp_path = s;
        }

        /// <summary>
        /// Returns the first loaded upload set whose name matches ignoring case, or null when none
        /// does.
        /// </summary>
        public UploadInfo UploadSetByName(string UploadSetName)
        {
            for (int i = 0; i < UploadSettings.Count; i++)
            {
                if (UploadSetName.ToLower() == UploadSettings[i].Name.ToLower()) return UploadSettings[i];
            }
            return null;
        }
    }
    /// <summary>
    /// One component_set panel, holding its items in document order; ScrollBarType keeps the
    /// attribute text as given.
    /// </summary>
    public class MetadataContainer
    {
        public string Name = "";
        public List<MetadataItem> MetadataItems = new List<MetadataItem>();
        public bool MultipleColumn = false;
        public string ScrollBarType = "3";
        public MetadataContainer()
        {
        }
    }
    public class AttachFileInfo
    {
        public string SourceFileName = "";
        public string GUIDFileName = "";
        public string OriginalFileName = "";
        public AttachFileInfo()
        {
        }
    }
    /// <summary>
    /// One panel item: the properties Load copied from the file, the lists parsed from parameter,
    /// and slots for the panel, control and label tied to it.
    /// </summary>
    public class MetadataItem
    {
        public string name = "";
        public string text = "";
        public string dictionary_name = "";
        public string auxiliary_type = "TextBox";
        public string ControlAttributes = "";
        public string multi_value = "1";
        public bool requisite = false;
        public string defaultValue = "";
        public bool user_keyin = true;
        public string parameter = "";
        /// <summary>
        /// These three lists stay index-aligned: entry n of each belongs to the same parameter.
        /// </summary>
        public List<string> ParamNameList = new List<string>();
        public List<string> ParamMatchValueList = new List<string>();
        public List<string> ParamMismatchValueList = new List<string>();
        public Panel ContainerPanel = null;
        public Control DataControl = null;
        public Label DataLabel = null;
        public string temp_value = "";
        public string field = "";
        public string compare = "";
        public string InvalidGreater = "";
        public string InvalidEqual = "";
        public string InvalidLesser = "";
        public string AutoUpdate = "";
        public List<AttachFileInfo> AttachedFileList = new List<AttachFileInfo>();

        /// <summary>
        /// Splits parameter into entries separated by ;, each of the form name=match|mismatch,
        /// where =match and |mismatch are optional. Example: a=1|0;b=2 adds names a and b, match
        /// values 1 and 2, and mismatch values 0 and empty. Results are appended to the lists.
        /// </summary>
        public void ParseMedataItemParameter()
        {
            string s = this.parameter;
            string TempString = "";
            string ParamName = "";//屬性名稱
            string ParamMatchValue = "";//屬性符合值
            string ParamMismatchValue = "";//屬性不符合值
            int i = -1;

            // An empty parameter adds nothing.
            if (parameter == "") return;

            s = this.parameter;
            TempString = "";
            ParamName = "";
            ParamMatchValue = "";
            ParamMismatchValue = "";
            i = -1;
            // The do-while handles a single entry with no ; once, and stops when the remainder is
            // empty, so a trailing ; adds no blank entry.
            do
            {
                ParamName = "";
                ParamMatchValue = "";
                ParamMismatchValue = "";

                i = s.IndexOf(";");
                if (i == -1)
                {
                    TempString = s;
                    s = "";
                }
                else
                {
                    TempString = s.Substring(0, i);
                    s = s.Substring(i + 1);
                }
                // Empty segments, as from ;;, are skipped.
                if (TempString != "")
                {
                    i = TempString.IndexOf("=");
                    if (i == -1)
                    {
                        ParamName = TempString;
                        TempString = "";
                    }
                    else
                    {
                        ParamName = TempString.Substring(0, i);
                        TempString = TempString.Substring(i + 1);
                    }
                    // Only the first | splits, so a=1|2|3 gives match 1 and mismatch 2|3.
                    i = TempString.IndexOf("|");
                    if (i == -1)
                    {
                        ParamMatchValue = TempString;
                        TempString = "";
                    }
                    else
                    {
                        ParamMatchValue = TempString.Substring(0, i);
                        TempString = TempString.Substring(i + 1);
                    }
                    ParamMismatchValue = TempString;
                    // An entry with an empty name, such as =x, is dropped entirely; otherwise all
                    // three values are added together.
                    if (ParamName != "")
                    {
                        ParamNameList.Add(ParamName);
                        ParamMatchValueList.Add(ParamMatchValue);
                        ParamMismatchValueList.Add(ParamMismatchValue);
                    }
                }
            } while (s != "");
        }
    }
}
