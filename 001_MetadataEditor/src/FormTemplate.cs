/*
 * Lets the user save the current metadata field values as a named XML template file, or apply,
 * rename and delete saved templates. Before showing the form, the caller sets TemplateFolder,
 * MetadataItemList and configData and calls SetTemplateMode: mode 1 saves, and any other mode
 * applies. On Shown, save mode previews the values it is about to store, and then ListTemplates
 * fills the list with each DALVEREX_ file in the folder, keeping the full path in the item's
 * second subitem. Preview, apply, delete and rename all reach the file through that subitem, and
 * save and apply both close the form when they finish.
 */
namespace MetadataEditor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using TAS_Services;
    using XMLService;

    public partial class FormTemplate : Form
    {
        /// <summary>
        /// 1 selects save mode and any other value selects apply mode. SetTemplateMode must be
        /// called so the panels and label editing match, because this field alone changes only what
        /// Shown, the preview and the selection handler do.
        /// </summary>
        public int TemplateMode = 2;
        /// <summary>
        /// Folder holding the template files, joined to each file name with a backslash; if the
        /// folder does not exist, the list stays empty.
        /// </summary>
        public string TemplateFolder = "";
        /// <summary>
        /// Fields the form reads and writes: each item's name is the key in the template file, its
        /// text is the label shown in the preview, and its DataControl holds the value.
        /// </summary>
        public List<MetadataItem> MetadataItemList = new List<MetadataItem>();
        /// <summary>
        /// Must be set before any nonempty value reaches a date check in save, preview or apply;
        /// its template_date_data flag decides whether date-picker values take part in templates.
        /// </summary>
        public ConfigData configData = null;
        private IContainer components = null;
        private Panel panelLeft;
        private Panel panelApply;
        private Panel panelSaveTemplate;
        private Button buttonCancel;
        private Button buttonSave;
        private TextBox textBoxTemplateName;
        private Panel panelRight;
        private ListView listViewTemplateList;
        private ColumnHeader columnHeader1;
        private Button buttonCancelApply;
        private Button buttonApply;
        private Panel panelRightHeader;
        private RichTextBox richTextBoxTemplateContent;
        private Label labelTemplateContent;
        private Button buttonRemove;

        public FormTemplate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Refuses an empty name and asks before overwriting an existing one. It then writes each
        /// nonempty field value under the metadata section, leaving out attached-file lists and,
        /// unless allowed, dates, and saves the document to the template path.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            var tname = this.textBoxTemplateName.Text.Trim();
            if (tname == "")
            {
                MessageBox.Show("請輸入新增儲存範本名稱!!");
                return;
            }

            // The duplicate check ignores letter case, as renaming does: names that differ only
            // in case name the same file where file names ignore case.
            for (int i = 0; i < this.listViewTemplateList.Items.Count; i++)
            {
                if (tname.ToUpper() == this.listViewTemplateList.Items[i].Text.ToUpper())
                {
                    // Any answer but Yes leaves the form open and writes nothing.
                    var rr = MessageBox.Show("是否覆蓋舊的範本?", "此範本名稱已存在", MessageBoxButtons.YesNo);
                    if (rr != DialogResult.Yes)
                    {
                        return;
                    }

                    break;
                }
            }

            // Templates are stored as "DALVEREX_<name>.xml" in TemplateFolder; ListTemplates and the
            // rename handler rely on this same prefix and extension, so all three must change
            // together.
            var fullname = this.TemplateFolder + "\\DALVEREX_" + tname + ".xml";
            var metaname = "";
            var metavalue = "";
            var doc = new AXMDocument();
            // A fresh document for each save means the file holds only the values gathered below,
            // so a field left empty is not written and drops out of a template saved over an old
            // one.
            doc.CreateNew();
            for (int i = 0; i < this.MetadataItemList.Count; i++)
            {
                metaname = this.MetadataItemList[i].name;
                // Date-picker values are stored as their displayed text, and apply sets them back
                // through Text, so the two stay in the same form.
                if ((this.MetadataItemList[i].DataControl as TAS_DateTimePicker) != null)
                {
                    metavalue = ((TAS_DateTimePicker)(this.MetadataItemList[i].DataControl)).Text.Trim();
                }
                else
                {
                    metavalue = this.MetadataItemList[i].DataControl.Text.Trim();
                }

                if (metavalue != "")
                {
                    // 判斷型態
                    if (this.MetadataItemList[i].DataControl as AttachFileList != null)
                    {
                        continue;
                    }

                    // Date fields are kept out unless template_date_data is true; the preview and
                    // apply run the same test, so all three stay in step.
                    if (!configData.template_date_data && (this.MetadataItemList[i].DataControl as DateTimePicker != null || this.MetadataItemList[i].DataControl as TAS_DateTimePicker != null))
                    {
                        continue;
                    }

                    doc.SetItem("metadata", metaname, metavalue);
                }
            }

            doc.SaveFile(fullname);
            MessageBox.Show("範本已儲存:" + tname);
            // The form closes right after saving, so the list is not refreshed here.
            this.Close();
        }

        /// <summary>
        /// Sets the title, the preview caption, which button panel shows and whether list labels
        /// can be edited; renaming is allowed only in apply mode.
        /// </summary>
        public void SetTemplateMode(int templateMode)
        {
            this.TemplateMode = templateMode;
            if (this.TemplateMode == 1)
            {
                this.Text = "請輸入要儲存的範本名稱";
                this.labelTemplateContent.Text = "新增範本內容";
                this.panelSaveTemplate.Visible = true;
                this.panelApply.Visible = false;
                this.listViewTemplateList.LabelEdit = false;
            }
            else
            {
                this.Text = "請選擇要套用的範本";
                this.labelTemplateContent.Text = "已選取範本內容";
                this.panelSaveTemplate.Visible = false;
                this.panelApply.Visible = true;
                this.listViewTemplateList.LabelEdit = true;
            }
        }

        /// <summary>
        /// Runs when the form first appears. Save mode previews the live values before the list is
        /// filled; apply mode shows nothing until a template is selected.
        /// </summary>
        private void FormTemplate_Shown(object sender, EventArgs e)
        {
            if (this.TemplateMode == 1)
            {
                this.DisplayTemplateContent(); // 新增範本需顯示目前metadata資訊
            }

            this.ListTemplates();
        }

        /// <summary>
        /// Rebuilds the preview as label=value lines with each label in blue. Save mode takes the
        /// values from the live controls and other modes from the selected template file; both
        /// apply the same attachment and date filters as saving.
        /// </summary>
        private void DisplayTemplateContent()
        {
            this.richTextBoxTemplateContent.Clear();
            var metaname = "";
            var metatext = "";
            var metavalue = "";
            if (this.TemplateMode == 1)
            {
                for (int i = 0; i < this.MetadataItemList.Count; i++)
                {
                    metaname = this.MetadataItemList[i].name;
                    metatext = this.MetadataItemList[i].text;
                    if ((this.MetadataItemList[i].DataControl as TAS_DateTimePicker) != null)
                    {
                        metavalue = ((TAS_DateTimePicker)(this.MetadataItemList[i].DataControl)).Text.Trim();
                    }
                    else
                    {
                        metavalue = this.MetadataItemList[i].DataControl.Text.Trim();
                    }

                    if (metavalue != "")
                    {
                        // 判斷型態
                        if (this.MetadataItemList[i].DataControl as AttachFileList != null)
                        {
                            continue;
                        }

                        if (!configData.template_date_data && (this.MetadataItemList[i].DataControl as DateTimePicker != null || this.MetadataItemList[i].DataControl as TAS_DateTimePicker != null))
                        {
                            continue;
                        }

                        // For example, with 10 characters already present, label "Title" and value
                        // "A1" append "Title=A1\n", and Find selects characters 10 to 14, which
                        // SelectionColor then turns blue.
                        var start = this.richTextBoxTemplateContent.TextLength;
                        this.richTextBoxTemplateContent.AppendText(metatext);
                        this.richTextBoxTemplateContent.AppendText("=" + metavalue + "\n");
                        // Find starts at the label just appended, so a label repeated earlier in
                        // the text leaves that earlier copy as it is.
                        this.richTextBoxTemplateContent.Find(metatext, start, RichTextBoxFinds.MatchCase);
                        this.richTextBoxTemplateContent.SelectionColor = Color.Blue;
                    }
                }
            }
            else
            {
                var doc = new AXMDocument();
                try
                {
                    doc.CreateNew();
                    // Opens the path kept in the selected item's second subitem. When the
                    // selection has just been cleared, SelectedItems is empty, the indexer throws,
                    // and the empty catch leaves the preview blank.
                    doc.OpenFile(this.listViewTemplateList.SelectedItems[0].SubItems[1].Text);
                    for (int i = 0; i < this.MetadataItemList.Count; i++)
                    {
                        metaname = this.MetadataItemList[i].name;
                        metatext = this.MetadataItemList[i].text;
                        // Only fields listed in MetadataItemList are shown; other entries in the
                        // file are ignored.
                        metavalue = doc.GetItem("metadata", metaname);
                        if (metavalue != "")
                        {
                            // 判斷型態
                            if (this.MetadataItemList[i].DataControl as AttachFileList != null)
                            {
                                continue;
                            }

                            if (!configData.template_date_data && (this.MetadataItemList[i].DataControl as DateTimePicker != null || this.MetadataItemList[i].DataControl as TAS_DateTimePicker != null))
                            {
                                continue;
                            }

                            var start = this.richTextBoxTemplateContent.TextLength;
                            this.richTextBoxTemplateContent.AppendText(metatext);
                            this.richTextBoxTemplateContent.AppendText("=" + metavalue + "\n");
                            this.richTextBoxTemplateContent.Find(metatext, start, RichTextBoxFinds.MatchCase);
                            this.richTextBoxTemplateContent.SelectionColor = Color.Blue;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Refills the list from the folder, keeping files whose name starts with DALVEREX_ in any
        /// letter case. Each row shows the name without prefix and extension, and the full path
        /// goes in the second subitem for opening, deleting and renaming.
        /// </summary>
        private void ListTemplates()
        {
            this.listViewTemplateList.Items.Clear();
            if (!Directory.Exists(this.TemplateFolder))
            {
                return;
            }

            string[] fnames = Directory.GetFiles(this.TemplateFolder);
            ListViewItem lvi = null;
            string fname = "";
            string shortName = "";
            for (int i = 0; i < fnames.Length; i++)
            {
                fname = fnames[i];
                shortName = this.ExtractFileName(fname);
                if (shortName.ToUpper().StartsWith("DALVEREX_"))
                {
                    // Removes the extension and then the nine-character prefix; for example
                    // "DALVEREX_Report.xml" is listed as "Report".
                    shortName = this.ChangeFileExt(shortName, "");
                    shortName = shortName.Substring(9);
                    lvi = new ListViewItem();
                    lvi.Text = shortName;
                    lvi.SubItems.Add(fname);
                    this.listViewTemplateList.Items.Add(lvi);
                }
            }
        }

        public string ExtractFilePath(string FileName)
        {
            // Returns the text before the last backslash, without the backslash itself:
            // "C:\t\a.xml" gives "C:\t".
            return FileName.Substring(0, FileName.LastIndexOf("\\"));
        }

        public string ExtractFileName(string FileName)
        {
            // Takes the text after the last backslash or slash. With no separator, the index -1
            // plus one gives 0 and the whole string is returned; "a\b.xml" gives "b.xml".
            return FileName.Substring(FileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        public string ExtractFileExt(string FileName)
        {
            // Keeps the last dot and what follows: "a.b.xml" gives ".xml".
            return FileName.Substring(FileName.LastIndexOf("."));
        }

        public string ChangeFileExt(string FileName, string NewExt)
        {
            // Replaces everything from the last dot on, so an empty NewExt strips the extension:
            // "DALVEREX_a.b.xml" gives "DALVEREX_a.b".
            return FileName.Substring(0, FileName.LastIndexOf(".")) + NewExt;
        }

        private void listViewTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In save mode the preview shows the live values, so a list selection must not replace
            // it.
            if (this.TemplateMode == 1)
            {
                return;
            }

            this.DisplayTemplateContent();
        }

        /// <summary>
        /// Copies each nonempty value from the selected template into the matching field's control,
        /// skipping dates unless allowed, and then closes. If the file cannot be read, the copy
        /// stops where it failed, fields already set keep their new values, and the form still
        /// closes.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (this.listViewTemplateList.SelectedItems.Count < 1)
            {
                MessageBox.Show("請選擇要套用的範本!!");
                return;
            }

            var doc = new AXMDocument();
            string metaname = "";
            string metavalue = "";
            try
            {
                doc.CreateNew();
                doc.OpenFile(this.listViewTemplateList.SelectedItems[0].SubItems[1].Text);

                for (int i = 0; i < this.MetadataItemList.Count; i++)
                {
                    metaname = this.MetadataItemList[i].name;
                    metavalue = doc.GetItem("metadata", metaname);

                    // A value read as empty leaves the field as it is, so applying fills fields in
                    // but does not clear them.
                    if (metavalue != "")
                    {
                        if (!configData.template_date_data && (this.MetadataItemList[i].DataControl as DateTimePicker != null || this.MetadataItemList[i].DataControl as TAS_DateTimePicker != null))
                        {
                            continue;
                        }

                        if (this.MetadataItemList[i].DataControl as TAS_DateTimePicker != null)
                        {
                            ((TAS_DateTimePicker)(this.MetadataItemList[i].DataControl)).Text = metavalue;
                        }
                        else
                        {
                            this.MetadataItemList[i].DataControl.Text = metavalue;
                        }
                    }
                }
            }
            catch
            {
            }

            this.Close();
        }

        /// <summary>
        /// Asks before deleting the selected template's file and then drops its row; if the delete
        /// throws, the catch skips the removal and the row stays.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (this.listViewTemplateList.SelectedItems.Count < 1)
            {
                MessageBox.Show("請選擇要刪除的範本!!");
                return;
            }

            var rr = MessageBox.Show("是否刪除範本:" + this.listViewTemplateList.SelectedItems[0].Text, "確認刪除", MessageBoxButtons.YesNo);
            if (rr != DialogResult.Yes)
            {
                return;
            }

            try
            {
                System.IO.File.Delete(this.listViewTemplateList.SelectedItems[0].SubItems[1].Text);
                this.listViewTemplateList.SelectedItems[0].Remove();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renames the template file to match an edited label. Setting CancelEdit puts the old
        /// label back, so rows and files stay matched whenever the rename does not happen.
        /// </summary>
        private void listViewTemplateList_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            var s = e.Label;
            // Label is null when the edit ends without a change, so nothing is renamed.
            if (s == null)
            {
                return;
            }

            var oldname = this.listViewTemplateList.Items[e.Item].SubItems[1].Text;
            var newname = this.TemplateFolder + "\\DALVEREX_" + s + ".xml";
            // A change only in letter case is cancelled, as the file is not renamed.
            if (s.ToUpper() == this.listViewTemplateList.Items[e.Item].Text.ToUpper())
            {
                e.CancelEdit = true;
                return;
            }

            // Compares against every other row, ignoring case, which is the same uniqueness rule
            // that saving uses.
            for (int i = 0; i < this.listViewTemplateList.Items.Count; i++)
            {
                if (i != e.Item && s.ToUpper() == this.listViewTemplateList.Items[i].Text.ToUpper())
                {
                    MessageBox.Show("範本名稱不可重覆!!");
                    e.CancelEdit = true;
                    return;
                }
            }

            // An invalid or taken file name is reported and the edit cancelled.
            try
            {
                System.IO.File.Move(oldname, newname);
            }
            catch (Exception ex)
            {
                MessageBox.Show("範本更名失敗!\n" + ex.Message);
                e.CancelEdit = true;
                return;
            }
            // The stored path changes only after a successful move, so later previews, applies,
            // deletes and renames use the new file.
            this.listViewTemplateList.Items[e.Item].SubItems[1].Text = newname;
        }
    }
}
