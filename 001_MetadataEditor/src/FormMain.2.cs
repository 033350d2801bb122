/*
 * Handles the main window's toolbar and panel events for managing image files and their XML
 * metadata in folders under configData.assets_folder. The folder selected in treeViewFolders is
 * the working folder for import, delete, upload and empty. Importing copies each chosen file next
 * to a sidecar XML, passed through the configured import XSL when it exists, and a worker thread
 * then creates the thumbnails. Uploading collects each selected file and its attachments into a
 * list that another worker thread hands to formUploadStatus. Control values go through
 * SaveMetaControlDataToBuffer before every SaveBufferToFile call, and proving marks list items
 * with state image 4, which the upload check requires. EditingFileList, SelectedFileList and
 * UploadFileQueueList are shared across these handlers.
 */
namespace MetadataEditor
{
    #region Using directives
    using Microsoft.Win32;
    using dalverex.dams.plugins;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Xsl;
    using XMLService;
    using System.Drawing.Imaging;
    using System.Threading;
    using System.Security.Cryptography;
    #endregion

    public partial class FormMain : Form
    {
        /// <summary>
        /// Resets the filter drop-down to the Show-all entry's image and text, turns on all four
        /// status filters (new, editing, saved, proved) and calls RefreshFileListInFolder so the
        /// list is built with them.
        /// </summary>
        private void ToolStripMenuItemShowAll_Click(object sender, EventArgs e)
        {
            toolStripDropDownButtonShowFilter.Image = ToolStripMenuItemShowAll.Image;
            toolStripDropDownButtonShowFilter.Text = ToolStripMenuItemShowAll.Text;
            toolStripButtonFilterFileNew.Checked = true;
            toolStripButtonFilterFileEditing.Checked = true;
            toolStripButtonFilterFileSaved.Checked = true;
            toolStripButtonFilterFileProved.Checked = true;
            RefreshFileListInFolder();
        }

        private void toolStripButtonAbout_Click(object sender, EventArgs e)
        {
            FormAboutBox f = new FormAboutBox();
            f.ShowDialog();
        }

        /// <summary>
        /// Toggles the folder panel between collapsed (width 0) and wide enough to reach the right
        /// edge of buttonFolderFind plus 9 pixels. The cursor points the way the next click moves
        /// the edge, and RearrangeMetadataControls is called after either change.
        /// </summary>
        private void panelFolderThumbnail_Click(object sender, EventArgs e)
        {
            if (panelFolders.Width == 0)
            {
                panelFolders.Width = buttonFolderFind.Left + buttonFolderFind.Width + 9;
                panelFolderThumbnail.Cursor = Cursors.PanWest;
            }
            else
            {
                panelFolders.Width = 0;
                panelFolderThumbnail.Cursor = Cursors.PanEast;
            }            
            RearrangeMetadataControls();
        }

        /// <summary>
        /// Same toggle for the large photo panel, switching between 0 and a fixed 160 pixels.
        /// </summary>
        private void panelShowHideLargePhoto_Click(object sender, EventArgs e)
        {
            if (panelLargePhoto.Width == 0)
            {
                panelLargePhoto.Width = 160;
                panelShowHideLargePhoto.Cursor = Cursors.PanWest;
            }
            else
            {
                panelLargePhoto.Width = 0;
                panelShowHideLargePhoto.Cursor = Cursors.PanEast;
            }
            RearrangeMetadataControls();
        }

        /// <summary>
        /// Reloads the dictionary for the item named in labelDictID and labelDictName. The filter
        /// text is passed only when the filter button is checked and the text is not blank after
        /// trimming; otherwise an empty filter is passed, so unchecking the button or clearing the
        /// box gives the unfiltered list.
        /// </summary>
        private void toolStripButtonDictFilter_Click(object sender, EventArgs e)
        {
            if (toolStripButtonDictFilter.Checked && toolStripTextBoxDictFilter.Text.Trim()!="")
                LoadMetadataDictionary(labelDictID.Text, labelDictName.Text ,toolStripTextBoxDictFilter.Text.Trim());
            else
                LoadMetadataDictionary(labelDictID.Text, labelDictName.Text, "");
        }

        /// <summary>
        /// Copies the first selected dictionary entry into the metadata control whose item name
        /// equals labelDictID.Text. Only the first matching item is changed before the method
        /// returns, and with no selection nothing happens.
        /// </summary>
        private void listViewDictionary_DoubleClick(object sender, EventArgs e)
        {
            if (listViewDictionary.SelectedItems.Count < 1)
                return;
            for (int i = 0; i < MetadataItemList.Count; i++)
            {
                if (MetadataItemList[i].name == labelDictID.Text)
                {
                    // Items marked "*" take several values. The entry is appended after a comma
                    // unless the control is empty, and it is skipped when its text already occurs
                    // anywhere in the control's text. This is a substring test, so "ab" counts as
                    // present in "abc". Example: "red" plus "blue" gives "red,blue".
                    if (MetadataItemList[i].multi_value == "*")
                    {
                        if (((Control)MetadataItemList[i].DataControl).Text.IndexOf(listViewDictionary.SelectedItems[0].Text) == -1)
                        {
                            if (((Control)MetadataItemList[i].DataControl).Text != "")
                                ((Control)MetadataItemList[i].DataControl).Text += ",";
                            ((Control)MetadataItemList[i].DataControl).Text += listViewDictionary.SelectedItems[0].Text;
                            // Moves the caret to the end so the added value is in view. A control
                            // that is not a TextBoxBase makes the cast throw; that is ignored and
                            // the text stays set.
                            try
                            {
                                ((TextBoxBase)MetadataItemList[i].DataControl).SelectionStart = ((Control)MetadataItemList[i].DataControl).Text.Length;
                                ((TextBoxBase)MetadataItemList[i].DataControl).ScrollToCaret();
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        ((Control)MetadataItemList[i].DataControl).Text = listViewDictionary.SelectedItems[0].Text;
                    }
                    return;
                }
            }
        }

        private void tSButtonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Imports the files chosen in openFileDialogAdd into the selected folder. Each non-XML
        /// file is copied under a free name. Its metadata comes from a same-named XML beside the
        /// source, through the import XSL if present or copied as is, or else from a new default
        /// document. Only pairs that end up complete get a thumbnail node and a queued thumbnail
        /// job.
        /// </summary>
        private void tSButtonAdd_Click(object sender, EventArgs e)
        {
            string FileExt;
            string XMLFile, ImportedFile, ImportedXMLFile;
            string ImportedFolder, FileNumber;
            string sFileName;
            int CopyCount = 0;
            int CloneFileIndexNumber = 0;
            string[] FileNames = null;
            
            // 沒有選資料夾時離開
            if (treeViewFolders.SelectedNode == null) return;

            FileExt = "";
            sFileName = "";
            FileNumber = "";
            ImportedFolder = configData.assets_folder + "\\" + treeViewFolders.SelectedNode.Text;
            CopyCount = 0;
            CloneFileIndexNumber = 0;
            FileNames = null;
            openFileDialogAdd.FileName = "";

            // The transform is loaded once for the whole batch. A failed load is swallowed, so
            // each later Transform call throws and is caught in turn, and the plain copy below
            // takes over.
            System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
            if(File.Exists(XSLFolder + "\\" + configData.import_xsl))
            {
                try
                {
                    transform.Load(XSLFolder + "\\" + configData.import_xsl);
                }catch{}
            }

            if (openFileDialogAdd.ShowDialog() == DialogResult.OK)
            {
                // The flag stays true through the copy loop and is cleared before
                // DisplaySelectLargePhoto. The large-photo panel, thumbnail lists and list
                // selection are cleared first.
                isInAddingProcess = true;
                panelLargePhoto.Controls.Clear();
                MidThumbFileList.Clear();
                MidThumbPanelList.Clear();
                WaitForRemoveList.Clear();
                listViewThumbnails.SelectedItems.Clear();

                List<ThumbThreadData> GenerateImageFileList = new List<ThumbThreadData>();
                ThumbThreadData NewData = null;
                Thread GenThumbThread = null;
                // One default metadata document is created up front and saved as the sidecar for
                // every imported file that has no XML of its own.
                AXMDocument DefaultMetadataFile = new AXMDocument();
                DefaultMetadataFile.CreateNew();

                FileNames = openFileDialogAdd.FileNames;
                NumericComparer VBCompare = new NumericComparer();
                // Files are sorted with NumericComparer before copying, so CopyCount and the
                // thumbnail jobs follow that order rather than the dialog's.
                Array.Sort(FileNames, VBCompare);
                for (int i = 0; i < FileNames.Length; i++)
                {
                    sFileName = FileNames[i];
                    FileExt = GetFileExt(sFileName);
                    // A chosen XML is never imported as a file of its own. It is read only as the
                    // sidecar of a chosen file with the same base name.
                    if (FileExt.ToLower() == ".xml")
                    {
                        continue;
                    }
                    XMLFile = ChangeFileExt(sFileName, ".xml");
                    // Starts with a backslash, so the folder path and this name join without
                    // adding another separator. The dialog may hand back either separator.
                    FileNumber = "\\" + sFileName.Substring(sFileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    // The comparison is done in upper case, so Thumbs.db is skipped in any casing.
                    if (FileNumber.ToUpper() == "\\THUMBS.DB") continue;
                    ImportedFile = ImportedFolder + FileNumber;                    
                    ImportedXMLFile = ChangeFileExt(ImportedFile, ".xml");
                    CloneFileIndexNumber = 0;
                    // Picks the first free name for the imported metadata and image: "a.xml" or
                    // "a.jpg" is taken, so try "a_1", then "a_2", until both are free. The counter
                    // is per source file and restarts at zero each time.
                    while (File.Exists(ImportedXMLFile) || File.Exists(ChangeFileExt(ImportedXMLFile, FileExt)))
                    {
                        CloneFileIndexNumber++;
                        ImportedXMLFile = ChangeFileExt(ImportedFile, "_" + CloneFileIndexNumber.ToString() + ".xml");
                    }
                    // Once a suffix was needed, the image name gets the same suffix and the XML
                    // name is rebuilt from it, so both files keep one base name. With no suffix,
                    // both names stay as first built.
                    if (CloneFileIndexNumber > 0)
                    {
                        ImportedFile = ChangeFileExt(ImportedFile, "_" + CloneFileIndexNumber.ToString() + FileExt);
                        ImportedXMLFile = ChangeFileExt(ImportedFile, ".xml");
                    }
                    // Any failure while copying or writing metadata is swallowed here. The
                    // existence check below decides whether the file counts as imported.
                    try
                    {
                        File.Copy(sFileName, ImportedFile);
                        // The XSL output is tried first. The raw sidecar copy runs only when the
                        // transform left no file at ImportedXMLFile.
                        if (File.Exists(XMLFile))
                        {
                            if (File.Exists(XSLFolder + "\\" + configData.import_xsl))
                            {
                                try
                                {
                                    transform.Transform(XMLFile, ImportedXMLFile);
                                }catch { }
                            }
                            if (!File.Exists(ImportedXMLFile))
                                File.Copy(XMLFile, ImportedXMLFile);
                        }
                        else
                        {
                            DefaultMetadataFile.SaveFile(ImportedXMLFile);
                        }
                    }catch{}
                    // Only a complete pair counts. Attributes are reset to Normal so read-only or
                    // hidden flags from the source don't carry over, the node is added with the
                    // running CopyCount, and the thumbnail job is queued with ItemIndex -1 and a
                    // path in the folder's thumbs subfolder. When either file is missing, both are
                    // deleted so no half-imported entry remains.
                    if (File.Exists(ImportedFile) && File.Exists(ImportedXMLFile))
                    {
                        try { File.SetAttributes(ImportedFile, FileAttributes.Normal); }catch { }
                        try { File.SetAttributes(ImportedXMLFile, FileAttributes.Normal); }catch { }
                        AddNewThumbNodeFromFile(ImportedFile, CopyCount, true);
                        NewData = new ThumbThreadData();
                        NewData.ItemIndex = -1;
                        NewData.MetadataFile = ImportedXMLFile;
                        NewData.SourceImageFile = ImportedFile;
                        NewData.ThumbnailFile = ImportedFolder + "\\thumbs\\" + ExtractFileName(ImportedFile) + ".jpg";
                        GenerateImageFileList.Add(NewData);
                        CopyCount += 1;
                    }
                    else
                    {
                        File.Delete(ImportedXMLFile);
                        File.Delete(ImportedFile);
                    }
                }
                // With no successful copy, a failure message is shown and no thumbnail thread
                // starts.
                if (CopyCount == 0)
                {
                    MessageBox.Show("新增檔案失敗!!");
                }
                else
                {
                    // Setting View to Details and back leaves the mode unchanged while making the
                    // list view apply a view change after the new nodes were added.
                    View MyView = listViewThumbnails.View;
                    listViewThumbnails.View = View.Details;
                    listViewThumbnails.View = MyView;
                    toolStripStatusLabelInfo.Text = "已成功新增 " + CopyCount.ToString() + " 個檔案至 "+treeViewFolders.SelectedNode.Text+" 資料夾";
                    // Thumbnails are built on a separate thread that is not marked as background,
                    // so it keeps the process alive until every job is done.
                    GenThumbThread = new Thread(GenerateNewFileThumbnail);
                    GenThumbThread.Start(GenerateImageFileList);
                }
                isInAddingProcess = false;
                DisplaySelectLargePhoto();
            }
        }

        /// <summary>
        /// Runs on the thumbnail thread and calls GenerateThumbnailFile for each job in list order.
        /// The list is built on the UI thread before the thread starts and is not touched there
        /// afterwards.
        /// </summary>
        private void GenerateNewFileThumbnail(object NewFileInfoList)
        {
            List<ThumbThreadData> ListData = (List<ThumbThreadData>)NewFileInfoList;
            for (int i = 0; i < ListData.Count; i++)
            {
                GenerateThumbnailFile(ListData[i]);
            }
        }

        /// <summary>
        /// Control values go into the buffer before SaveBufferToFile, the same order the prove and
        /// upload handlers use.
        /// </summary>
        private void tSButtonSave_Click(object sender, EventArgs e)
        {
            SaveMetaControlDataToBuffer();
            SaveBufferToFile();
        }

        /// <summary>
        /// Proving calls StartEditing(..., false) on every selected file and then
        /// SaveBufferToFile("10", 1). Only when that returns true do the selected items get state
        /// image 4, the marker tSButtonUpload_Click requires on every selected item.
        /// </summary>
        private void tSButtonProve_Click(object sender, EventArgs e)
        {
            SaveMetaControlDataToBuffer();
            for (int i = 0; i < SelectedFileList.Count; i++)
            {
                StartEditing(SelectedFileList[i],false);
            }
            if (SaveBufferToFile("10", 1))
            {
                for (int i = 0; i < listViewThumbnails.SelectedItems.Count; i++)
                {                    
                    listViewThumbnails.SelectedItems[i].StateImageIndex = 4;
                }
            }
        }

        /// <summary>
        /// Deletes the selected files after a Yes on the confirmation, which names the file when
        /// one is selected and gives the count otherwise. Nothing happens when SelectedFileList is
        /// empty.
        /// </summary>
        private void tSButtonRemove_Click(object sender, EventArgs e)
        {
            string MsgStr = "";
            string XMLFileName = "";
            string ThumbFileName = "";
            List<int> ListViewItemIndxs = new List<int>();

            if (SelectedFileList.Count <= 0) return;

            if (listViewThumbnails.SelectedItems.Count == 1)
            {
                MsgStr = "是否確定刪除檔案:"+listViewThumbnails.SelectedItems[0].Text +"?";
            }
            else
            {
                MsgStr = "是否確定刪除選取的 " + listViewThumbnails.SelectedItems.Count.ToString() + " 個檔案?";
            }
            if (MessageBox.Show(MsgStr, "刪除確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Unsaved edit entries for the selected files are dropped first, and any
                // attachment files newly added during those edits are deleted. For each file the
                // search stops at its first matching entry.
                for (int i = 0; i < SelectedFileList.Count; i++)
                {
                    for (int j = 0; j < EditingFileList.Count; j++)
                    {
                        if (EditingFileList[j].XMLFileName == SelectedFileList[i])
                        {
                            for (int k = 0; k < EditingFileList[j].NewlyAddedAttachFileList.Count; k++)
                            {
                                try
                                {
                                    File.Delete(EditingFileList[j].NewlyAddedAttachFileList[k]);
                                }catch{}
                            }
                            EditingFileList.RemoveAt(j);
                            break;
                        }
                    }                    
                }
                List<string> PathData = new List<string>();
                string AttachFileStr = "";
                AXMDocument DelXML = new AXMDocument();
                try
                {
                    // SubItems[1] holds the image path, [3] the metadata XML and [6] the
                    // thumbnail. The image is made writable before deletion. A failure deleting it
                    // throws out of the loop into the outer catch, which reports the error and
                    // skips the refresh.
                    for (int i = listViewThumbnails.SelectedItems.Count - 1; i >= 0; i--)
                    {                        
                        XMLFileName = listViewThumbnails.SelectedItems[i].SubItems[3].Text;
                        ThumbFileName = listViewThumbnails.SelectedItems[i].SubItems[6].Text;
                        try
                        {
                            File.SetAttributes(listViewThumbnails.SelectedItems[i].SubItems[1].Text, FileAttributes.Normal);
                        }
                        catch { }
                        File.Delete(listViewThumbnails.SelectedItems[i].SubItems[1].Text);
                        if (File.Exists(ThumbFileName)) File.Delete(ThumbFileName);
                        
                        // 附件資料夾路徑: "資料夾名稱\附件檔案夾名稱\附件顯示在檔案編輯區該欄位的檔名"
                        // 例: "\\20120826\\attach_file\\35624_2351758.jpg"

                        // 刪除附件檔
                        if (File.Exists(XMLFileName))
                        {
                            // The XML is deleted only after every attachment delete succeeded. Any
                            // exception leaves it in place, and the loop moves on to the next
                            // selected item.
                            try
                            {
                                DelXML.OpenFile(XMLFileName);
                                for (int j = 0; j < MetadataItemList.Count; j++)
                                {
                                    if (MetadataItemList[j].DataControl is AttachFileList)
                                    {     
                                        // 用附件欄位的名稱, 去metadata file找出該欄位的所有資料
                                        PathData = DelXML.GetItemList(MetadataItemList[j].name);
                                        for(int k=0; k<PathData.Count; k++)
                                        { 
                                            // 取得讀取附件路徑
                                            AttachFileStr = DelXML.GetItem(MetadataItemList[j].name,PathData[k]);
                                            File.Delete(configData.assets_folder+"\\"+treeViewFolders.SelectedNode.Text+"\\attach_file\\"+AttachFileStr);
                                        }
                                    }
                                }
                                File.Delete(XMLFileName);
                            }catch
                            { }
                        }

                        // The entry is removed from SelectedFileList whether or not the XML and
                        // attachment deletes above succeeded.
                        SelectedFileList.Remove(XMLFileName);
                        ListViewItemIndxs.Add(listViewThumbnails.SelectedIndices[i]);
                    }

                    RefreshFileListInFolder();
                    toolStripStatusLabelInfo.Text ="已成功刪除檔案";
                }catch(Exception ex)
                {
                    MessageBox.Show("刪除過程發生錯誤!\n"+ex.Message);
                }
            }
            // After a delete or a No, both status labels show the unsaved-edit count. When none
            // remain, only StatusLabelEditingCount is blanked. An open attachment panel is hidden
            // and the layout redone.
            if (EditingFileList.Count > 0)
            {
                StatusLabelEditingCount.Text = "編輯未儲存:" + EditingFileList.Count.ToString();
                toolStripStatusLabelEditing.Text = "編輯未儲存:" + EditingFileList.Count.ToString();
            }
            else
                StatusLabelEditingCount.Text = " ";
            if (panelAttachFile.Visible)
            {
                panelAttachFile.Visible = false;
                RearrangeMetadataControls();
            }
        }

        /// <summary>
        /// Empties the selected folder after confirmation by calling RemoveFolder with recreate
        /// true, which keeps the folder itself.
        /// </summary>
        private void tSButtonEmpty_Click(object sender, EventArgs e)
        {
            string FolderName;
            if (treeViewFolders.SelectedNode == null) return;
            FolderName = treeViewFolders.SelectedNode.Text;
            if (MessageBox.Show("是否確認清空檔案夾:"+FolderName, "清空檔案夾", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            RemoveFolder(FolderName, true);
        }

        /// <summary>
        /// Uploads the selected files only when every one carries state image 4 from proving.
        /// Control values are buffered first, and SaveBufferToFile must succeed before the user is
        /// asked to confirm.
        /// </summary>
        private void tSButtonUpload_Click(object sender, EventArgs e)
        {
            bool AllProved = true;
            if (listViewThumbnails.SelectedItems.Count < 1) return;
            SaveMetaControlDataToBuffer();
            for (int i = 0; i < listViewThumbnails.SelectedItems.Count; i++)
            {
                if (listViewThumbnails.SelectedItems[i].StateImageIndex != 4)
                {
                    AllProved = false;
                    break;
                }
            }
            if (!AllProved)
            {
                if(listViewThumbnails.SelectedItems.Count ==1)
                    MessageBox.Show("選取檔案未標示為已完成無法上傳!");
                else
                    MessageBox.Show("部分選取檔案未標示為已完成無法上傳!");
            }
            else
            {
                if(!SaveBufferToFile()) return;
                if (MessageBox.Show("是否確定上傳選取檔案?", "檔案上傳", MessageBoxButtons.YesNo) != DialogResult.Yes) return;

                toolStripStatusLabelInfo.Text =" ";
                UploadFileData UploadInfo = null;
                List<UploadFileData> UploadFileList = new List<UploadFileData>();
                AXMDocument UploadXMLFile = new AXMDocument();
                List<string> AttachFileList = new List<string>();
                string AttachFileName = "";
                AttachFileInfo LinkedAttachFile=null;
                Thread UploadThread = null;

                // Each item's queue key is the assets folder, folder name and item text joined
                // with backslashes. UploadFileProcessThread rebuilds the same string from FilePath
                // and FileName to remove it. The metadata XML from column 3 is opened to list the
                // attachments.
                for (int i = 0; i < listViewThumbnails.SelectedItems.Count; i++)
                {
                    UploadFileQueueList.Add(configData.assets_folder + "\\" + treeViewFolders.SelectedNode.Text + "\\" + listViewThumbnails.SelectedItems[i].Text);
                    UploadInfo = new UploadFileData();
                    UploadInfo.UploadTempFolder = UploadFolder;
                    UploadInfo.FilePath = configData.assets_folder + "\\" + treeViewFolders.SelectedNode.Text;
                    UploadInfo.ClassFolder = treeViewFolders.SelectedNode.Text;
                    UploadInfo.FileName = listViewThumbnails.SelectedItems[i].Text;
                    UploadInfo.RemoveSourceFile = true;
                    UploadInfo.XSLFile = XSLFolder + "\\" + configData.export_xsl;
                    UploadXMLFile.OpenFile(listViewThumbnails.SelectedItems[i].SubItems[3].Text);

                    // Attachments are collected for every item name in
                    // configData.AttachFileItemList. Each list entry gives OriginalFileName and
                    // SourceFileName in attach_file, and the value stored under it gives
                    // GUIDFileName in the same folder.
                    for (int j = 0; j < configData.AttachFileItemList.Count; j++)
                    {
                        AttachFileList = UploadXMLFile.GetItemList(configData.AttachFileItemList[j]);
                        for (int t = 0; t < AttachFileList.Count; t++)
                        {
                            LinkedAttachFile = new AttachFileInfo();
                            AttachFileName = UploadXMLFile.GetItem(configData.AttachFileItemList[j], AttachFileList[t]);
                            LinkedAttachFile.OriginalFileName = configData.assets_folder + "\\" + treeViewFolders.SelectedNode.Text + "\\attach_file\\"+AttachFileList[t];
                            LinkedAttachFile.SourceFileName = LinkedAttachFile.OriginalFileName;
                            LinkedAttachFile.GUIDFileName = configData.assets_folder + "\\" + treeViewFolders.SelectedNode.Text + "\\attach_file\\"+AttachFileName;
                            UploadInfo.AttachedFileList.Add(LinkedAttachFile);
                        }                        
                    }
                    UploadFileList.Add(UploadInfo);
                }
                // The label text is set only when the label is hidden, so a label already showing
                // earlier progress keeps its text. The status window appears only when
                // configData.DisplayUploadStatus is set.
                if (!formUploadStatus.MainProgressLabel.Visible) formUploadStatus.MainProgressLabel.Text = "檔案上傳前置作業處理中..";
                formUploadStatus.MainProgressBar.Visible = true;
                formUploadStatus.MainProgressLabel.Visible = true;
                if (configData.DisplayUploadStatus)
                {
                    formUploadStatus.Show();
                    formUploadStatus.BringToFront();
                }
                // The upload thread is a background thread at lowest priority, so it does not keep
                // the process alive. The file list refreshes right away without waiting for it,
                // and an open attachment panel is closed and the controls reloaded with an empty
                // name.
                UploadThread = new Thread(UploadFileProcessThread);
                UploadThread.IsBackground = true;
                UploadThread.Priority = ThreadPriority.Lowest;
                UploadThread.Start(UploadFileList);
                RefreshFileListInFolder();
                if (panelAttachFile.Visible)
                {
                    panelAttachFile.Visible = false;
                    RearrangeMetadataControls();
                    LoadMetadataToControls("");
                }
            }
        }

        /// <summary>
        /// Runs on the upload thread. It hands every file to formUploadStatus.AppendUploadTask and
        /// then removes the files' queue keys. When the status form lists no tasks, the progress
        /// bar is hidden on the UI thread through Invoke, and a failing Invoke, such as one after
        /// the form is closed, is ignored.
        /// </summary>
        private void UploadFileProcessThread(object objUploadFileDataList)
        {
            List<UploadFileData> ListData = (List<UploadFileData>)objUploadFileDataList;
            UploadFileData FileData = null;
            for (int i = 0; i < ListData.Count; i++)
            {
                FileData = ListData[i];
                formUploadStatus.AppendUploadTask(FileData.UploadTempFolder, FileData.FilePath, FileData.ClassFolder,FileData.FileName, FileData.RemoveSourceFile,
                    FileData.XSLFile, FileData.AttachedFileList);
            }
            for (int i = 0; i < ListData.Count; i++)
            {
                UploadFileQueueList.Remove(ListData[i].FilePath + "\\" + ListData[i].FileName);
            }
            if (formUploadStatus.UploadTaskList.Count <= 0)
            {
                NoneUploadingQueueInThreadDelegate CloseProgressBar = new NoneUploadingQueueInThreadDelegate(NoneUploadingQueueInThread);
                try
                {
                    this.Invoke(CloseProgressBar);
                }catch{}
            }
        }

        /// <summary>
        /// Hides the upload progress bar and label. When called off the UI thread, it re-invokes
        /// itself through Invoke so the controls are touched only on the thread that owns them.
        /// </summary>
        private void NoneUploadingQueueInThread()
        {
            if (!statusStripProgressUpload.InvokeRequired)
            {
                tSProgressBarUpload.Visible = false;
                tSStatusLabelUpload.Visible = false;
            }
            else
            {
                NoneUploadingQueueInThreadDelegate VisibleBarThread = new NoneUploadingQueueInThreadDelegate(NoneUploadingQueueInThread);
                try
                {
                    this.Invoke(VisibleBarThread);
                }
                catch { }
            }
        }

        /// <summary>
        /// Passes one upload task to formUploadStatus, re-invoking itself on the UI thread when the
        /// upload list control requires it. Unlike NoneUploadingQueueInThread, an exception from
        /// Invoke here is not caught.
        /// </summary>
        private void AppendUploadTask(object objUploadFileData)
        {
            UploadFileData UploadInfo = (UploadFileData)objUploadFileData;
            if (!formUploadStatus.ListViewUploadList.InvokeRequired)
            {
                formUploadStatus.AppendUploadTask(UploadInfo.UploadTempFolder, UploadInfo.FilePath, UploadInfo.ClassFolder,UploadInfo.FileName, 
                    UploadInfo.RemoveSourceFile, UploadInfo.XSLFile, UploadInfo.AttachedFileList);
            }
            else
            {
                AppendUploadTaskInThreadDelegate VisibleBarThread = new AppendUploadTaskInThreadDelegate(AppendUploadTask);
                this.Invoke(VisibleBarThread, new object[] { objUploadFileData });
            }
        }

        /// <summary>
        /// Imports the chosen files as templates into TemplateFolder. Each file is converted
        /// through the import XSL when that file exists and copied otherwise, and at the end one
        /// message lists the loaded names and the failed ones.
        /// </summary>
        private void tSButtonLoadTemplate_Click(object sender, EventArgs e)
        {
            string newnamestr = "";
            string namestr = "";
            string importname = "";
            string exportname = "";

            System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
            if (File.Exists(XSLFolder + "\\" + configData.import_xsl))
            {
                try
                {
                    transform.Load(XSLFolder + "\\" + configData.import_xsl);
                }catch{}
            }
            if (openFileDialogImportTemplate.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < openFileDialogImportTemplate.FileNames.Length; i++)
                {
                    newnamestr = formUploadStatus.ExtractFileName(openFileDialogImportTemplate.FileNames[i]);
                    // Template files always carry an "DALVEREX_" prefix. The display name drops it
                    // along with the extension.
                    if (!newnamestr.ToUpper().StartsWith("DALVEREX_")) newnamestr = "DALVEREX_" + newnamestr;
                    namestr = ChangeFileExt(newnamestr, "");
                    // Example: "report.xml" becomes "DALVEREX_report.xml", and namestr drops the
                    // extension and the 9-character prefix to leave "report".
                    namestr = namestr.Substring(9);
                    // A file chosen from TemplateFolder itself under its prefixed name is skipped.
                    // The comparison is an exact, case-sensitive string match.
                    if (TemplateFolder + "\\" + newnamestr == openFileDialogImportTemplate.FileNames[i]) continue;
                    // An existing template is deleted once the user agrees to overwrite. This
                    // matters because the checks below treat any file at the target as success.
                    // Answering No skips the file, which is then listed neither as loaded nor as
                    // failed.
                    if (File.Exists(TemplateFolder + "\\" + newnamestr))
                    {
                        if (MessageBox.Show("範本: " + namestr + " 已存在,是否覆蓋?", "檔案已存在", MessageBoxButtons.YesNo)==DialogResult.No)
                            continue;
                        File.Delete(TemplateFolder + "\\" + newnamestr);
                    }
                    if(File.Exists(XSLFolder + "\\" + configData.import_xsl))
                    {
                        try
                        {
                            transform.Transform(openFileDialogImportTemplate.FileNames[i],TemplateFolder + "\\" + newnamestr);
                        }catch { }
                    }
                    // The raw copy runs only when the transform left no target file. Success is
                    // judged by the target existing afterwards, so a failed transform and a failed
                    // copy are both listed by name as load failures.
                    try
                    {
                        if (!File.Exists(TemplateFolder + "\\" + newnamestr)) File.Copy(openFileDialogImportTemplate.FileNames[i], TemplateFolder + "\\" + newnamestr);
                    }catch{}
                    if (File.Exists(TemplateFolder + "\\" + newnamestr))
                    {
                        if (importname == "")
                        {
                            importname = "已成功載入範本:" + namestr;
                        }
                        else
                        {
                            importname = importname + "," + namestr;
                        }
                    }
                    else
                    {
                        if (exportname == "")
                        {
                            exportname = "載入失敗:" + namestr;
                        }
                        else
                        {
                            exportname = exportname + "," + namestr;
                        }
                    }
                }

                // Success and failure lists are combined into one message. With neither, as when
                // every file was skipped, no message appears.
                if (importname != "")
                {
                    if (exportname != "")
                        MessageBox.Show(importname + "\n" + exportname);
                    else
                        MessageBox.Show(importname);
                }
                else
                {
                    if (exportname != "")
                        MessageBox.Show(exportname);
                }
            }
        }

        private void tSButtonSaveAsTemplate_Click(object sender, EventArgs e)
        {
            // 沒有可編輯欄位時沒作用
            if (!tabControlMetadataControls.Enabled) return;

            // The mode is set before ShowDialog because the same dialog also serves applying a
            // template, with mode 2.
            formTemplate.SetTemplateMode(1);
            formTemplate.ShowDialog();
        }

        private void tSButtonApplyTemplate_Click(object sender, EventArgs e)
        {
            // 沒有可編輯欄位時沒作用
            if (!tabControlMetadataControls.Enabled) return;

            // Same dialog as saving a template, opened in mode 2. Both handlers do nothing while
            // tabControlMetadataControls is disabled.
            formTemplate.SetTemplateMode(2);
            formTemplate.ShowDialog();
        }

        #region 私有副程式

        /// <summary>
        /// Reloads the folder tree with nothing selected.
        /// </summary>
        private void LoadAssetFolders(string asset_folder)
        {
            LoadAssetFolders(asset_folder, "");
        }

        /// <summary>
        /// Rebuilds the folder tree from the subdirectories of asset_folder, sorted with
        /// NumericComparer. SelectedFolder is selected by case-insensitive name match, and with no
        /// match nothing is selected. A missing asset_folder leaves the tree empty.
        /// </summary>
        private void LoadAssetFolders(string asset_folder, string SelectedFolder)
        {
            // Cleared first: Mono's TreeView selects the next node as each one is removed, which
            // would prompt to save and list every folder on the way.
            treeViewFolders.SelectedNode = null;
            treeViewFolders.Nodes.Clear();
            TreeNode NewNode=null;
            int ParentNode = -1;
            
            if (!Directory.Exists(asset_folder)) return;
            string[] AssetFolders = Directory.GetDirectories(asset_folder);
            string FolderName = "";
            NumericComparer VBCompare = new NumericComparer();
            Array.Sort(AssetFolders, VBCompare);
            for (int i = 0; i < AssetFolders.Length; i++)
            {
                // Cuts off the path prefix plus one separator: with asset_folder "C:\assets", the
                // path "C:\assets\20120826" gives "20120826". asset_folder is expected without a
                // trailing separator.
                FolderName = AssetFolders[i].Substring(asset_folder.Length + 1);
                NewNode = new TreeNode(FolderName,0,1);
                ParentNode = treeViewFolders.Nodes.Add(NewNode);
            }
            // An empty SelectedFolder also clears textBoxFolderName.
            if (SelectedFolder == "")
            {
                treeViewFolders.SelectedNode = null;
                textBoxFolderName.Text = "";
            }
            else
            {
                for (int i = 0; i < treeViewFolders.Nodes.Count; i++)
                {
                    if (treeViewFolders.Nodes[i].Text.ToLower() == SelectedFolder.ToLower())
                    {
                        treeViewFolders.SelectedNode = treeViewFolders.Nodes[i];
                        break;
                    }
                }
            }
            // An extra node with empty text and image index 2 is always added last, after all
            // folder nodes.
            treeViewFolders.ShowRootLines = false;
            NewNode = new TreeNode("",2,2);
            treeViewFolders.Nodes.Add(NewNode);
        }

        /// <summary>
        /// Removes a folder's content, or the whole folder when recreate is false. Unsaved edits
        /// for all files are discarded first. Deletion runs in stages, each in its own try, so a
        /// failure in one stage still lets the next run.
        /// </summary>
        private void RemoveFolder(string FolderName, bool recreate)
        {
            EditingFileList.Clear();
            StatusLabelEditingCount.Text = " ";

            string[] Files = null;
            string[] allFiles;
            int i;
            // Cancel file attributes between 'Read-Only' and 'Hidden'

            #region [exception] remove thumbs + attach file + xml files + dir
            try
            {
                // First stage deletes Thumbs.db in the folder and in its thumbs subfolder, then
                // attach_file and thumbs, then the folder itself, all recursively. An exception
                // stops this stage at that point.
                if (File.Exists(configData.assets_folder + "\\" + FolderName + "\\thumbs\\Thumbs.db")) File.Delete(configData.assets_folder + "\\" + FolderName + "\\thumbs\\Thumbs.db");
                if (File.Exists(configData.assets_folder + "\\" + FolderName + "\\Thumbs.db")) File.Delete(configData.assets_folder + "\\" + FolderName + "\\Thumbs.db");
                
                if (Directory.Exists(configData.assets_folder + "\\" + FolderName + "\\attach_file"))
                    Directory.Delete(configData.assets_folder + "\\" + FolderName + "\\attach_file", true);
                if (Directory.Exists(configData.assets_folder + "\\" + FolderName + "\\thumbs"))
                    Directory.Delete(configData.assets_folder + "\\" + FolderName + "\\thumbs", true);
                Directory.Delete(configData.assets_folder + "\\" + FolderName, true);
            }
            catch { }
            #endregion

            #region remove thumbs + xml files + dir
            // Second stage retries the thumbs folder and the folder, in case the first stage
            // stopped early.
            try
            {
                if (Directory.Exists(configData.assets_folder + "\\" + FolderName + "\\thumbs"))
                    Directory.Delete(configData.assets_folder + "\\" + FolderName + "\\thumbs", true);
                Directory.Delete(configData.assets_folder + "\\" + FolderName, true);
            }
            catch { }
            #endregion

            #region [exception] remove dir
            // Third stage is a non-recursive delete, which succeeds only if the folder is empty by
            // now.
            try
            {
                // 嘗試刪除這個空資料夾
                Directory.Delete(configData.assets_folder + "\\" + FolderName, false);
            }
            catch { }
            #endregion

            #region [exception] remove read-only files && dir
            // Last stage, run only when the folder still exists. Attributes of the files in thumbs
            // and in the folder itself are reset to Normal, since read-only files make the
            // recursive delete fail, and each directory delete is retried.
            if (Directory.Exists(configData.assets_folder + "\\" + FolderName))
            {
                #region copy filename in folder \thumbs to memory
                string[] allFilesInThumbs = null;
                if (Directory.Exists(configData.assets_folder + "\\" + FolderName + "\\thumbs"))
                {
                    allFilesInThumbs = Directory.GetFiles(configData.assets_folder + "\\" + FolderName + "\\thumbs");
                    for( i = 0; i < allFilesInThumbs.Length; i++ )
                    {
                        try { File.SetAttributes(allFilesInThumbs[i], FileAttributes.Normal); }catch { }
                    }
                    try { Directory.Delete(configData.assets_folder + "\\" + FolderName + "\\thumbs", true); } catch { }
                }
                #endregion

                #region copy filename in folder <FolderName> to memory
                allFiles = Directory.GetFiles(configData.assets_folder + "\\" + FolderName);
                for (i = 0; i < allFiles.Length; i++)
                {
                    try { File.SetAttributes(allFiles[i], FileAttributes.Normal); }catch{}
                }
                try { Directory.Delete(configData.assets_folder + "\\" + FolderName, true); } catch { }
                #endregion

            #endregion
            }
            // 清空檔案, 檔案夾還在
            if (recreate) 
            {
                // With recreate, a folder that still holds files is reported as not fully emptied,
                // and a folder that was deleted is created again empty. Either way, the file list
                // is refreshed for FolderName.
                if (Directory.Exists(configData.assets_folder + "\\" + FolderName))
                {
                    Files = Directory.GetFiles(configData.assets_folder + "\\" + FolderName);
                    if (Files.Length > 0)
                        MessageBox.Show("清空" + FolderName + "資料夾時發生錯誤!\n部分檔案無法刪除.");
                }
                else
                    Directory.CreateDirectory(configData.assets_folder + "\\" + FolderName);
                RefreshFileListInFolder(FolderName);
            }
            // 連資料夾也一併刪除
            else
            {
                // Without recreate, a folder that still exists is reported as a failed delete.
                // Otherwise the selected tree node is removed, so that folder's node must be the
                // one selected.
                if (Directory.Exists(configData.assets_folder + "\\" + FolderName))
                    MessageBox.Show("刪除" + FolderName + "資料夾時發生錯誤!\n部分檔案無法刪除,資料夾不是空的");
                else
                    treeViewFolders.SelectedNode.Remove();
            }
            // Both paths hide the attachment panel and reload the metadata controls with an empty
            // name before the layout is redone.
            panelAttachFile.Visible = false;
            LoadMetadataToControls("");
            RearrangeMetadataControls();
        }
        #endregion
    }
}
