namespace MetadataEditor
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        private void toolStripTextBoxDictFilter_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == (int)System.Windows.Forms.Keys.Enter)
            {
                toolStripButtonDictFilter.Checked = !toolStripButtonDictFilter.Checked;
                if (toolStripButtonDictFilter.Checked && toolStripTextBoxDictFilter.Text.Trim() != "")
                    LoadMetadataDictionary(labelDictID.Text, labelDictName.Text, toolStripTextBoxDictFilter.Text.Trim());
                else
                    LoadMetadataDictionary(labelDictID.Text, labelDictName.Text, "");
                ((System.Windows.Forms.ToolStripTextBox)sender).Focus();
                CurrentMetadataControl.DataControl.Focus();
            }
        }

        public System.Drawing.Image GetThumbNail(string fileName, int imgWidth, int imgHeight, System.Drawing.Color penColor)
        {
            int SourceWidth = 0, SourceHeight = 0;
            return GetThumbNail(fileName, imgWidth, imgHeight, penColor, ref SourceWidth, ref SourceHeight, true);
        }

        public System.Drawing.Image GetThumbNail(string fileName, int imgWidth, int imgHeight, System.Drawing.Color penColor, bool ResizeScaled)
        {
            int SourceWidth = 0, SourceHeight = 0;
            return GetThumbNail(fileName, imgWidth, imgHeight, penColor, ref SourceWidth, ref SourceHeight, ResizeScaled);
        }

        public System.Drawing.Image GetThumbNail(string fileName, int imgWidth, int imgHeight, System.Drawing.Color penColor, ref int SourceWidth, ref int SourceHeight)
        {
            return GetThumbNail(fileName, imgWidth, imgHeight, penColor, ref SourceWidth, ref SourceHeight, true);
        }

        public System.Drawing.Image GetThumbNail(string fileName, int imgWidth, int imgHeight, System.Drawing.Color penColor, ref int SourceWidth, ref int SourceHeight, bool ResizeScaled)
        {
            SourceWidth = 0;
            SourceHeight = 0;
            System.Drawing.Bitmap originalImg;
            System.IO.FileStream fs = null;
            fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try
            {
                using (System.Drawing.Image streamImg = System.Drawing.Image.FromStream(fs))
                    originalImg = new System.Drawing.Bitmap(streamImg);
            }
            catch
            {
                originalImg = new System.Drawing.Bitmap(imgWidth, imgHeight);
            }
            fs.Close();
            SourceWidth = originalImg.Width;
            SourceHeight = originalImg.Height;
            if (!ResizeScaled)
            {
                return originalImg;
            }
            else
            {
                imgWidth = originalImg.Width > imgWidth ? imgWidth : originalImg.Width;
                imgHeight = originalImg.Height > imgHeight ? imgHeight : originalImg.Height;


                System.Drawing.Bitmap img = new System.Drawing.Bitmap(imgWidth, imgHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img);

                int W = imgWidth;
                int H = imgHeight;
                if (originalImg.Width > originalImg.Height)
                    H = (int)((float)originalImg.Height / (float)originalImg.Width * W);
                else if (originalImg.Width < originalImg.Height)
                    W = (int)((float)originalImg.Width / (float)originalImg.Height * H);

                int xRePos = imgWidth / 2 - W / 2;
                int yRePos = imgHeight / 2 - H / 2;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(originalImg, xRePos, yRePos, W, H);

                System.Drawing.Pen drawColor = new System.Drawing.Pen(penColor, 1);
                g.DrawRectangle(drawColor, 0, 0, img.Width - 1, img.Height - 1);
                drawColor.Dispose();
                g.Dispose();
                originalImg.Dispose();
                return img;
            }
        }

        private void listViewThumbnails_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (WaitForRemoveList.Count > 0)
                {
                    for (int i = 0; i < WaitForRemoveList.Count; i++)
                    {
                        RemoveSelectLargePhoto(WaitForRemoveList[i]);
                    }
                    WaitForRemoveList.Clear();
                }
            }
            catch
            {
            }
        }

        private void labelCloseFolderSearch_Click(object sender, System.EventArgs e)
        {
            panelMultipleFolderFound.Visible = false;
            splitterMultiFolderFound.Visible = false;
        }

        private void listViewListFolderSearchResult_Click(object sender, System.EventArgs e)
        {
            if (listViewListFolderSearchResult.SelectedItems.Count == 0)
                return;
            for (int i = 0; i < treeViewFolders.Nodes.Count; i++)
            {
                if (treeViewFolders.Nodes[i].Text == listViewListFolderSearchResult.SelectedItems[0].Text)
                {
                    treeViewFolders.SelectedNode = treeViewFolders.Nodes[i];
                    break;
                }
            }
        }

        private void listViewDictionary_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (listViewDictionary.Items.Count > 0)
            {
                if (listViewDictionary.Items.Count > 10)
                {
                    int j = 0;
                    if (listViewDictionary.SelectedIndices.Count > 0)
                        j = listViewDictionary.SelectedIndices[0];

                    if (e.KeyCode == System.Windows.Forms.Keys.Next)
                    {
                        j = j + 10;
                    }

                    if (e.KeyCode == System.Windows.Forms.Keys.Prior)
                    {
                        j = j - 10;
                    }

                    if (e.KeyCode == System.Windows.Forms.Keys.Down)
                    {
                        j = j + 1;
                    }

                    if (e.KeyCode == System.Windows.Forms.Keys.Up)
                    {
                        j = j - 1;
                    }

                    if (j < 0)
                        j = 0;
                    if (j > listViewDictionary.Items.Count - 1)
                        j = listViewDictionary.Items.Count - 1;

                    if (listViewDictionary.SelectedIndices.Count <= 0 || listViewDictionary.SelectedIndices[0] != j)
                    {
                        listViewDictionary.SelectedIndices.Clear();
                        listViewDictionary.SelectedIndices.Add(j);
                    }
                }
            }
            // A list of ten or fewer entries moves its selection with the keys by itself.
            e.Handled = listViewDictionary.Items.Count > 10;
        }

        private void listViewDictionary_Enter(object sender, System.EventArgs e)
        {
            CurrentMetadataControl.DataControl.Focus();
            try { ((System.Windows.Forms.TextBoxBase)CurrentMetadataControl.DataControl).SelectionStart = CurrentMetadataControl.DataControl.Text.Length; } catch { }
        }
        public string ParseValue(string ValuePattern)
        {
            string output = ValuePattern;
            if (ValuePattern.ToUpper() == "[SYSDATE]")
                output = System.DateTime.Now.ToString("yyyy/MM/dd");
            if (ValuePattern.ToUpper() == "[SYSTIME]")
                output = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            if (ValuePattern.ToUpper() == "[USERID]")
                output = UserID;
            if (ValuePattern.ToUpper() == "[USERNAME]")
                output = UserName;
            return output;
        }
        public void SetActiveFile(string XMLFile)
        {
            try
            {
                for (int i = 0; i < listViewThumbnails.Items.Count; i++)
                {
                    if (listViewThumbnails.Items[i].SubItems[3].Text == XMLFile)
                    {
                        listViewThumbnails.SelectedItems.Clear();
                        if (!listViewThumbnails.Items[i].Selected)
                            listViewThumbnails.Items[i].Selected = true;
                        break;
                    }
                }
            }
            catch
            { }
        }

        private void toolStripAttachFile_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            string assetpath = configData.assets_folder + "\\" + treeViewFolders.SelectedNode.Text + "\\attach_file";
            int r;
            if (!System.IO.Directory.Exists(assetpath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(assetpath);
                }
                catch
                {
                }
            }
            if (!System.IO.Directory.Exists(assetpath))
            {
                System.Windows.Forms.MessageBox.Show("無法建立附加檔案目錄!");
                return;
            }


            #region 附加檔案
            if (e.ClickedItem == ButtonAttachAdd)
            {
                r = 0;
                string[] files = null;
                bool hasSameName = false;
                AttachFileInfo info = null;
                System.Windows.Forms.ListViewItem vi = null;
                string targetGUIDFileName;
                openFileDialogAdd.FileName = "";
                if (openFileDialogAdd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                StartEditing(listViewThumbnails.SelectedItems[0].SubItems[3].Text, true);
                listViewThumbnails.SelectedItems[0].StateImageIndex = 2;
                int idx = -1;
                for (int j = 0; j < EditingFileList.Count; j++)
                {
                    if (EditingFileList[j].XMLFileName == listViewThumbnails.SelectedItems[0].SubItems[3].Text)
                    {
                        idx = j;
                        break;
                    }
                }
                files = openFileDialogAdd.FileNames;
                NumericComparer nc = new NumericComparer();
                System.Array.Sort(files, nc);
                for (int i = 0; i < files.Length; i++)
                {
                    string filename = files[i];
                    string ext = GetFileExt(filename);
                    string justFileName = filename.Substring(filename.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    if (justFileName.ToUpper() == "THUMBS.DB")
                    {
                        continue;
                    }
                    string GUIDFileName = System.Guid.NewGuid().ToString() + ext;
                    string targetFileName = justFileName;
                    targetGUIDFileName = assetpath + "\\" + GUIDFileName;
                    r = 0;
                    while (true)
                    {
                        hasSameName = false;
                        if (r > 0)
                            targetFileName = ChangeFileExt(justFileName, "-" + r.ToString() + ext);

                        for (int j = 0; j < listViewAttachFileList.Items.Count; j++)
                        {
                            if (targetFileName.ToUpper() == listViewAttachFileList.Items[j].Text.ToUpper())
                            {
                                r++;
                                hasSameName = true;
                                break;
                            }
                        }
                        if (hasSameName)
                            continue;
                        break;
                    }

                    try
                    {
                        System.IO.File.Copy(filename, targetGUIDFileName);
                        try
                        {
                            System.IO.File.SetAttributes(targetGUIDFileName, System.IO.FileAttributes.Normal);
                        }
                        catch
                        {
                        }
                        info = new AttachFileInfo();
                        info.SourceFileName = targetFileName;
                        info.OriginalFileName = targetFileName;
                        info.GUIDFileName = GUIDFileName;
                        CurrentMetadataControl.AttachedFileList.Add(info);

                        vi = new System.Windows.Forms.ListViewItem();
                        vi.Text = targetFileName;
                        vi.SubItems.Add(GUIDFileName);
                        vi.SubItems.Add(targetFileName);
                        listViewAttachFileList.Items.Add(vi);
                        if (idx >= 0)
                        {
                            EditingFileList[idx].MetadataItems.SetItem(CurrentMetadataControl.name, targetFileName, GUIDFileName);
                            EditingFileList[idx].NewlyAddedAttachFileList.Add(assetpath + "\\" + GUIDFileName);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("附加檔案失敗!\n" + ex.Message);
                        break;
                    }
                }
            }
            #endregion

            #region 移除附加檔案
            if (e.ClickedItem == ButtonAttachRemove)
            {
                if (listViewAttachFileList.SelectedItems.Count <= 0)
                    return;
                if (System.Windows.Forms.MessageBox.Show("是否確定刪除選取的附加檔案?", "確認刪除", System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                    return;

                StartEditing(listViewThumbnails.SelectedItems[0].SubItems[3].Text, true);
                listViewThumbnails.SelectedItems[0].StateImageIndex = 2;
                int idx = -1;
                for (int j = 0; j < EditingFileList.Count; j++)
                {
                    if (EditingFileList[j].XMLFileName == listViewThumbnails.SelectedItems[0].SubItems[3].Text)
                    {
                        idx = j;
                        break;
                    }
                }

                for (int i = 0; i < listViewAttachFileList.SelectedItems.Count; i++)
                {
                    for (int j = 0; j < CurrentMetadataControl.AttachedFileList.Count; j++)
                    {
                        if (listViewAttachFileList.SelectedItems[i].SubItems[2].Text == CurrentMetadataControl.AttachedFileList[j].OriginalFileName)
                        {
                            CurrentMetadataControl.AttachedFileList.RemoveAt(j);
                            break;
                        }
                    }
                    if (idx >= 0)
                    {
                        EditingFileList[idx].MetadataItems.RemoveItem(CurrentMetadataControl.name, listViewAttachFileList.SelectedItems[i].Text);
                        EditingFileList[idx].RemovedAttachFileList.Add(assetpath + "\\" + listViewAttachFileList.SelectedItems[i].SubItems[1].Text);
                    }
                }
                while (listViewAttachFileList.SelectedItems.Count > 0)
                {
                    listViewAttachFileList.Items.RemoveAt(listViewAttachFileList.SelectedIndices[0]);
                }
            }
            #endregion

            #region 改附加檔名
            if (e.ClickedItem == ButtonAttachRename)
            {
                if (listViewAttachFileList.SelectedItems.Count <= 0)
                    return;
                FormRenameAttach dlg = new FormRenameAttach();
                dlg.NewFileName = ChangeFileExt(listViewAttachFileList.SelectedItems[0].Text, "");
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    StartEditing(listViewThumbnails.SelectedItems[0].SubItems[3].Text, true);
                    listViewThumbnails.SelectedItems[0].StateImageIndex = 2;

                    int idx = -1;
                    for (int j = 0; j < EditingFileList.Count; j++)
                    {
                        if (EditingFileList[j].XMLFileName == listViewThumbnails.SelectedItems[0].SubItems[3].Text)
                        {
                            idx = j;
                            break;
                        }
                    }

                    r = 0;
                    bool hasSameName = false;
                    System.Collections.Generic.List<string> CheckSameList = new System.Collections.Generic.List<string>();
                    string NewFilename = dlg.NewFileName;

                    for (int i = 0; i < listViewAttachFileList.SelectedItems.Count; i++)
                    {
                        r = 0;
                        string ext = GetFileExt(listViewAttachFileList.SelectedItems[i].Text);
                        string NewItemName = NewFilename + ext;
                        while (true)
                        {
                            hasSameName = false;
                            if (r > 0)
                                NewItemName = NewFilename + "-" + r.ToString() + ext;

                            if (CheckSameList.IndexOf(NewItemName) >= 0)
                            {
                                r++;
                                continue;
                            }

                            for (int j = 0; j < listViewAttachFileList.Items.Count; j++)
                            {
                                if (listViewAttachFileList.Items[j].Selected)
                                    continue;
                                if (NewItemName.ToUpper() == listViewAttachFileList.Items[j].Text.ToUpper())
                                {
                                    r++;
                                    hasSameName = true;
                                    break;
                                }
                            }
                            if (hasSameName)
                                continue;
                            break;
                        }
                        if (idx >= 0)
                        {
                            EditingFileList[idx].MetadataItems.RemoveItem(CurrentMetadataControl.name, listViewAttachFileList.SelectedItems[i].Text);
                            EditingFileList[idx].MetadataItems.SetItem(CurrentMetadataControl.name, NewItemName, listViewAttachFileList.SelectedItems[i].SubItems[1].Text);
                        }
                        listViewAttachFileList.SelectedItems[i].Text = NewItemName;
                        CheckSameList.Add(NewItemName);
                        for (int j = 0; j < CurrentMetadataControl.AttachedFileList.Count; j++)
                        {
                            if (CurrentMetadataControl.AttachedFileList[j].OriginalFileName == listViewAttachFileList.SelectedItems[i].SubItems[2].Text)
                            {
                                CurrentMetadataControl.AttachedFileList[j].SourceFileName = NewItemName;
                            }
                        }
                    }
                }
            }
            #endregion

            #region 開啟附加檔案
            if (e.ClickedItem == ButtonAttachOpen)
            {
                if (listViewAttachFileList.SelectedItems.Count <= 0)
                    return;
                OpenAttachedFile();
            }
            #endregion

            if (listViewAttachFileList.Items.Count > 0)
            {
                CurrentMetadataControl.temp_value = "共" + listViewAttachFileList.Items.Count.ToString() + "筆";
                ((AttachFileList)CurrentMetadataControl.DataControl).Text = "共" + listViewAttachFileList.Items.Count.ToString() + "筆";
            }
            else
            {
                CurrentMetadataControl.temp_value = "無";
                ((AttachFileList)CurrentMetadataControl.DataControl).Text = "無";
            }

        }
        private void OpenAttachedFile()
        {
            if (listViewAttachFileList.SelectedItems.Count <= 0)
                return;
            string assetpath = configData.assets_folder + "\\" + treeViewFolders.SelectedNode.Text + "\\attach_file";
            string filename;
            string ext, unknownExtList = "";
            int r = 0;
            System.Collections.Generic.List<string> unknownExtFileList = new System.Collections.Generic.List<string>();
            for (int i = 0; i < listViewAttachFileList.SelectedItems.Count; i++)
            {
                filename = assetpath + "\\" + listViewAttachFileList.SelectedItems[i].SubItems[1].Text;
                ext = GetFileExt(filename);
                if (System.IO.File.Exists(filename))
                {
                    try
                    {
                        r = ShellExecute(this.Handle, "Open", filename, null, null, 5); // SW_SHOW=5
                    }
                    catch { }
                    if (r == 5 || r == 31)
                    {
                        string extName;
                        if (ext == "" || ext == ".")
                            extName = "無副檔名";
                        else
                            extName = ext;
                        if (unknownExtFileList.IndexOf(extName) < 0)
                            unknownExtFileList.Add(extName);
                    }
                }
            }
            if (unknownExtFileList.Count > 0)
            {
                for (int i = 0; i < unknownExtFileList.Count; i++)
                {
                    if (unknownExtList != "")
                        unknownExtList += ",";
                    unknownExtList += unknownExtFileList[i];
                }
                System.Windows.Forms.MessageBox.Show(unknownExtList + " 檔案類型\n未設定檔案關連,無法開啟");
            }
        }
        private void listViewAttachFileList_DoubleClick(object sender, System.EventArgs e)
        {
            OpenAttachedFile();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
