/*
 * Runs the main window of a Windows Forms metadata editor for asset files kept in per-folder
 * directories, covering startup, window layout, the folder tree and the thumbnail list. The
 * constructor loads settings, creates the working directories and shows a login dialog; only a
 * verified user gets the upload and template helpers wired up, and FormMain_Load closes the window
 * otherwise before it loads the dictionary or the folder tree. Picking a folder fills the
 * thumbnail list, and each selection change first writes the edit controls back to a buffer, then
 * loads the new selection's metadata and large previews. Pending edits tracked in EditingFileList
 * trigger a save prompt whenever the folder changes or the window closes. Panel widths are read
 * from the configuration on load and written back on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using dalverex.dams.asset;

namespace MetadataEditor
{
    public partial class FormMain : Form
    {
        #region controls
        private StatusStrip statusStripProgressUpload;
        private ToolStrip toolStripMain;
        private ToolStripButton tSButtonAdd;
        private ToolStripButton tSButtonSave;
        private ToolStripButton tSButtonProve;
        private ToolStripButton tSButtonRemove;
        private ToolStripButton tSButtonEmpty;
        private ToolStripButton tSButtonUpload;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tSButtonLoadTemplate;
        private ToolStripButton tSButtonSaveAsTemplate;
        private ToolStripButton tSButtonApplyTemplate;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tSButtonExit;
        private Panel panelTopSplitter;
        private ToolStripProgressBar tSProgressBarUpload;
        private ToolStripStatusLabel tSStatusLabelUpload;
        private Panel panelFolders;
        private Panel panelFolderAction;
        private Button buttonFolderRename;
        private Button buttonFolderRemove;
        private Button buttonFolderAdd;
        private TextBox textBoxFolderName;
        private Label label1;
        private Button buttonFolderFind;
        private Panel panelFolderThumbnail;
        private Panel panelThumbnail;
        private Panel panelDictionary;
        private Panel panelDictionaryFilter;
        private Label labelDictName;
        private ListView listViewDictionary;
        private Panel panelMetadataDictionary;
        private Splitter splitterThumbnailMetadata;
        private ImageList imageListLargeThumbnails;
        private ImageList imageListSmallThumbnails;
        private ImageList imageListMetaStatus;
        private ImageList imageListFolders;
        private ToolStrip toolStripThumbControl;
        private ToolStripButton toolStripButtonLargeIcon;
        private ToolStripButton toolStripButtonSmallIcon;
        private StatusStrip statusStripThumbnails;
        private ToolStripStatusLabel toolStripStatusLabelFileTotal;
        private ToolStripStatusLabel toolStripStatusLabelFileSelected;
        private Panel panelThumbList;
        private ListView listViewThumbnails;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButtonSelectAll;
        private Label labelDictID;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButtonFilterFileNew;
        private ToolStripButton toolStripButtonFilterFileEditing;
        private ToolStripButton toolStripButtonFilterFileSaved;
        private ToolStripButton toolStripButtonFilterFileProved;
        private ImageList imageListDictHotkeys;
        private ToolStrip toolStripDictFilter;
        private ToolStripTextBox toolStripTextBoxDictFilter;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButtonDictFilter;
        private StatusStrip statusStripDictionary;
        private ToolStripStatusLabel toolStripStatusLabelDictionary;
        private ToolStripStatusLabel toolStripStatusLabelEditing;
        private ToolStripProgressBar toolStripProgressBarLoadingFolder;
        private OpenFileDialog openFileDialogAdd;
        private OpenFileDialog openFileDialogImportTemplate;
        private ToolStripDropDownButton toolStripDropDownButtonShowFilter;
        private ToolStripMenuItem toolStripMenuItemOnlyNew;
        private ToolStripMenuItem toolStripMenuItemOnlyEditing;
        private ToolStripMenuItem toolStripMenuItemOnlySaved;
        private ToolStripMenuItem ToolStripMenuItemOnlyProved;
        private ToolStripMenuItem ToolStripMenuItemShowAll;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButtonAbout;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripDropDownButton toolStripDropDownButtonDisplayMode;
        private ToolStripMenuItem ToolStripMenuItemDisplaySmall;
        private ToolStripMenuItem ToolStripMenuItemDisplayLarge;
        private Panel panelLargePhoto;
        private Panel panelShowHideLargePhoto;
        private ToolStripStatusLabel toolStripStatusLabelInfo;
        private ToolStripStatusLabel StatusLabelEditingCount;
        private ToolStripButton toolStripButtonConfig;
        private ToolStripSeparator toolStripSeparator10;
        private ColumnHeader columnHeader1;
        private Panel panelMultipleFolderFound;
        private Splitter splitterMultiFolderFound;
        private Panel panelFolderSearchResult;
        private Label labelCloseFolderSearch;
        private ListView listViewListFolderSearchResult;
        private Label labelSearchFolder;
        private ColumnHeader columnHeader2;
        private Panel panelFolderList;
        private TreeView treeViewFolders;
        private Panel panelAttachFile;
        private Panel panelAttachActions;
        private Label labelAttachFile;
        private ToolStrip toolStripAttachFile;
        private ToolStripButton ButtonAttachAdd;
        private ToolStripButton ButtonAttachRemove;
        private ToolStripButton ButtonAttachRename;
        private ToolStripButton ButtonAttachOpen;
        private ListView listViewAttachFileList;
        private Splitter splitterMeta_Dictionary;
        private Panel panelMetadata;
        private Panel panelPageContainer;
        private TabControl tabControlMetadataControls;
        private TabPage tabPage1;
        private ColumnHeader columnHeaderAttachFileList;
        private IContainer components = null;
        #endregion

        /// <summary>
        /// Opens files that cannot be previewed with the program Windows associates with them; the
        /// double-click handler reads its integer result to choose an error message.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute", CharSet = CharSet.Auto)]
        public static extern int ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        #region define variable
        private bool UserVerified = false;
        private string UserID = "";
        private string UserName = "";
        private bool isLoadingDataToControl = false;
        private bool isInAddingProcess = false;

        /// <summary>
        /// Extensions are matched by substring search in this semicolon-separated string, so ".png"
        /// is found at index 21 and counts as an image; the match is case-insensitive only because
        /// the caller lowercases the extension first.
        /// </summary>
        private string ValidImageFileExt = ".bmp;.gif;.jpg;.jpeg;.png;.ico";

        /// <summary>
        /// Filled from dictionary.xml in FormMain_Load when that file exists; otherwise it stays as
        /// constructed.
        /// </summary>
        public Dictionary dictionaryObj = new Dictionary();
        /// <summary>
        /// Loaded from config.xml in the constructor when the file exists, and written back to the
        /// same file on every FormClosing, including closes that end up cancelled.
        /// </summary>
        public ConfigData configData = new ConfigData();

        /// <summary>
        /// Aborted in FormMain_FormClosing if it is still running when the close is allowed to go
        /// ahead.
        /// </summary>
        private Thread LoadMeataFileThread = null;
        /// <summary>
        /// Keyed by the text of each item's SubItems[3]; entries are added and removed one at a
        /// time as ListView selection events arrive.
        /// </summary>
        private List<string> SelectedFileList = new List<string>();
        /// <summary>
        /// Its count decides whether folder changes and closing ask to save; each entry carries
        /// NewlyAddedAttachFileList, whose files are deleted when the user declines to save.
        /// </summary>
        private List<MetadataEditingItem> EditingFileList = new List<MetadataEditingItem>();
        private List<string> MetadataControlList = new List<string>();
        /// <summary>
        /// Checked after a selection change: when it holds an AttachFileList control and exactly
        /// one thumbnail is selected, the attachment panel is shown and reloaded.
        /// </summary>
        private MetadataItem CurrentMetadataControl = null;
        /// <summary>
        /// The same list instance is handed to formTemplate in the constructor, so items added to
        /// or removed from it are seen by the template form too.
        /// </summary>
        private List<MetadataItem> MetadataItemList = new List<MetadataItem>();
        /// <summary>
        /// Cleared together with MidThumbFileList and panelLargePhoto's controls whenever the
        /// folder changes or the selection becomes empty, so the three stay in step.
        /// </summary>
        private List<Panel> MidThumbPanelList = new List<Panel>();
        private List<string> MidThumbFileList = new List<string>();
        /// <summary>
        /// Holds item texts deselected while other items remain selected; their large previews are
        /// removed in one pass at the next selection.
        /// </summary>
        private List<string> WaitForRemoveList = new List<string>();

        /// <summary>
        /// Public and passed as the same list to each FormFileInfo, so a file, keyed as folder name
        /// plus item text, is not opened in a second window from here.
        /// </summary>
        public List<string> OpenedFileList = new List<string>();

        private List<string> UploadFileQueueList = new List<string>();
        /// <summary>
        /// Created with the form; the constructor connects it to the main status bar's progress bar
        /// and label, and a non-zero UploadTaskList count blocks closing.
        /// </summary>
        private FormUploadStatus formUploadStatus = new FormUploadStatus();

        /// <summary>
        /// These four directories sit under the application's startup folder and are created by the
        /// constructor if missing.
        /// </summary>
        public string UploadFolder = Application.StartupPath + "\\Upload";
        public string TemplateFolder = Application.StartupPath + "\\Templates";
        public string TempThumbFolder = Application.StartupPath + "\\temp";
        public string XSLFolder = Application.StartupPath + "\\XSL";

        private FormTemplate formTemplate = new FormTemplate();

        /// <summary>
        /// Stays null when login fails, because the constructor returns before reaching the plugin
        /// setup.
        /// </summary>
        private PluginCollection Plugins = null;     //建構子中實體化
        #endregion

        #region class event procedures
       
        // Constructor
        public FormMain()
        {
            // Must run first, since the upload setup below hands status bar controls to
            // formUploadStatus.
            InitializeComponent();
            String Temp;
            FormLogin loginform;

            // 載入組態設定資料
            if (File.Exists(Application.StartupPath + "\\config.xml"))
            {
                // Without config.xml the freshly constructed ConfigData is used as is and the
                // online dictionary update is skipped.
                configData.Load(Application.StartupPath + "\\config.xml");
                UpdateDictionaryFromWeb(configData.dictionary_update_location);
            }

            // 檢查必要目錄是否存在
            Temp = Application.StartupPath + "\\User_Verify";
            if (! Directory.Exists(Temp)) Directory.CreateDirectory(Temp);
            // The assets folder path comes from the configuration, so it can only be created after
            // config.xml has been read.
            if (! Directory.Exists(configData.assets_folder)) 
                Directory.CreateDirectory(configData.assets_folder);
            
            if (!Directory.Exists(UploadFolder)) 
                Directory.CreateDirectory(UploadFolder);
            if (!Directory.Exists(TemplateFolder)) 
                Directory.CreateDirectory(TemplateFolder);
            if (!Directory.Exists(TempThumbFolder)) 
                Directory.CreateDirectory(TempThumbFolder);
            if (!Directory.Exists(XSLFolder)) 
                Directory.CreateDirectory(XSLFolder);

            // 顯示身份驗證視窗
            loginform = new FormLogin();
            // ShowDialog blocks until the login form closes, and its UserVerified flag alone
            // decides whether the rest of the setup runs.
            loginform.ShowDialog();
            UserVerified = loginform.UserVerified;
            if (UserVerified == true)
            {
                // 取得使用者資料
                UserID = loginform.UserID;
                UserName = loginform.UserName;

                // 初始化上傳相關設定
                formUploadStatus.MainProgressBar = tSProgressBarUpload;
                formUploadStatus.MainProgressLabel = tSStatusLabelUpload;
                formUploadStatus.SetUploadInfo(configData.ftp_server, configData.upload_userid,
                    configData.upload_password, configData.ftp_path);
                formUploadStatus.CancelAllUploadtask(this.UploadFolder);

                // 初始化模板設定
                formTemplate.TemplateFolder = TemplateFolder;
                formTemplate.MetadataItemList = MetadataItemList;

                // initial UploadStatus form
                formUploadStatus.Show();
                formUploadStatus.Hide();
            }
            else
            {
                this.Close();
                return;
            }

            Plugins = new PluginCollection(Application.StartupPath + "\\Plugins");
            formTemplate.configData = configData;   //pass configData to formTemplate
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Display metadata controls and Dictionary
            if (!UserVerified)          //檢查使用者驗證
            {
                // A failed login reaches here with UserVerified still false, so the window closes
                // before any dictionary or folder is loaded.
                this.Close();
            }
            else
            {
                // load metadata dictionary
                if (File.Exists(Application.StartupPath + "\\dictionary.xml"))
                    dictionaryObj.Load(Application.StartupPath + "\\dictionary.xml");
                
                // initial asset folders
                LoadAssetFolders(configData.assets_folder);

                // initial layout
                panelDictionary.Visible = false;
                panelAttachFile.Visible = false;
                // The large-photo panel and its show/hide strip follow the DisplaySelectedThumb
                // setting together.
                panelLargePhoto.Visible = configData.DisplaySelectedThumb;
                panelShowHideLargePhoto.Visible = configData.DisplaySelectedThumb;

                // initial meta and dictionary width
                panelDictionary.Width = configData.meta_dictionary_width;
                panelAttachFile.Width = configData.meta_attachfile_width;
                
                // recalucate metadata controls
                RearrangeMetadataControls();
            }
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            // Resizing the window and moving the thumbnail/metadata splitter both re-run the same
            // layout routine.
            RearrangeMetadataControls();
        }

        private void splitterThumbnailMetadata_SplitterMoved(object sender, SplitterEventArgs e)
        {
            RearrangeMetadataControls();
        }

        private void statusStripProgressUpload_DoubleClick(object sender, EventArgs e)
        {
            // The upload window is brought up only when at least one upload task exists; with
            // none, the double-click does nothing.
            if (formUploadStatus.UploadTaskList.Count>0)
            {
                formUploadStatus.Show();
                formUploadStatus.BringToFront();
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult UserSelect;
            int i, j;

            // The same save prompt as for a folder change. After a No, the close goes ahead with
            // the newly added attachment files deleted and all other edits discarded, unless
            // pending uploads keep the form open.
            if (EditingFileList.Count > 0)
            {
                UserSelect = DialogResult.Cancel;
                UserSelect = MessageBox.Show(EditingFileList.Count.ToString() + " 個檔案修改,是否儲存?", 
                    "檔案已修改", MessageBoxButtons.YesNoCancel);
                if (UserSelect == DialogResult.Yes)
                {
                    SaveMetaControlDataToBuffer();
                    // A failed save cancels the close so the unsaved edits stay in memory.
                    if (!SaveBufferToFile(true))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                if (UserSelect == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // With uploads still pending, a No skips deleting the newly added attachments,
                // since the check below cancels the close in that case anyway.
                if (UserSelect == DialogResult.No && formUploadStatus.UploadTaskList.Count == 0)      // remove new added file cach
                {
                    for (i = 0; i < EditingFileList.Count; i++)
                    {
                        for (j = 0; j < EditingFileList[i].NewlyAddedAttachFileList.Count; j++)
                        {
                            try { File.Delete(EditingFileList[i].NewlyAddedAttachFileList[j]); }
                            catch { }
                        }
                    }
                }
            }
            // Pending uploads cancel the close on every path, even after a successful save, and
            // the upload window is shown instead.
            if (formUploadStatus.UploadTaskList.Count > 0)
            {
                e.Cancel = true;
                formUploadStatus.Show();
                formUploadStatus.BringToFront();
            }
            // The background metadata loading thread is aborted so it cannot touch controls after
            // the form is gone; a form that stays open keeps it.
            if (LoadMeataFileThread != null && !e.Cancel)
            {
                if (LoadMeataFileThread.IsAlive) LoadMeataFileThread.Abort();
            }

            // 儲存視窗相關設定到組態設定
            configData.meta_dictionary_width = panelDictionary.Width;
            configData.meta_attachfile_width = panelAttachFile.Width;
            configData.Save(Application.StartupPath + "\\config.xml");

        }

        #endregion

        #region Folder TreeView Event Procedure

        private void buttonFolderAdd_Click(object sender, EventArgs e)
        {
            // The name becomes a path segment under assets_folder; an empty name after trimming
            // does nothing.
            string FolderName = textBoxFolderName.Text.Trim();
            if (FolderName == "") return;
            try
            {
                // An existing folder is not an error: the tree is simply reloaded with that name
                // passed along.
                if (!Directory.Exists(configData.assets_folder + "\\" + FolderName))
                    Directory.CreateDirectory(configData.assets_folder + "\\" + FolderName);
                LoadAssetFolders(configData.assets_folder,FolderName);
            }
            catch
            {

                // Any failure while creating the directory or reloading the tree ends in this
                // single message.
                MessageBox.Show("無法建立" + FolderName + "資料夾!");
            }
        }

        private void buttonFolderRemove_Click(object sender, EventArgs e)
        {
            string FolderName;
            if (treeViewFolders.SelectedNode == null) return;
            FolderName = treeViewFolders.SelectedNode.Text;
            if (FolderName == "") return;

            if (MessageBox.Show(FolderName + "下的所有相關資料/圖片也會一併被刪除\n是否確定刪除?", "確認刪除",
                MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            // Runs only after the user confirms, because the folder's data and images are deleted
            // with it.
            RemoveFolder(FolderName, false);

        }

        private void buttonFolderRename_Click(object sender, EventArgs e)
        {
            string FolderName;
            string NewFolderName;
            if (treeViewFolders.SelectedNode == null) return;
            FolderName = treeViewFolders.SelectedNode.Text;
            NewFolderName = textBoxFolderName.Text.Trim();
            if (FolderName == "" || NewFolderName == "") return;
            // An existing target gets its own message here; any other failure of the move is
            // reported by the generic message in the catch below.
            if (Directory.Exists(configData.assets_folder + "\\" + NewFolderName))
            {
                MessageBox.Show("資料夾 \"" + NewFolderName + "\" 已經存在!");
                return;
            }
            try
            {
                Directory.Move(configData.assets_folder + "\\" + FolderName, configData.assets_folder + "\\" + NewFolderName);
                // The node text is updated in place instead of reloading the tree, and the
                // selection count and previews are reset before the file list is rebuilt under the
                // new name.
                treeViewFolders.SelectedNode.Text = NewFolderName;
                toolStripStatusLabelFileSelected.Text = "選取:0";
                panelLargePhoto.Controls.Clear();
                MidThumbFileList.Clear();
                MidThumbPanelList.Clear();
                RefreshFileListInFolder(NewFolderName);
            }
            catch
            {
                MessageBox.Show("無法將資料夾 \"" + FolderName + "\" 改名為 \"" + NewFolderName + "\"!");
            }
        }

        private void buttonFolderFind_Click(object sender, EventArgs e)
        {
            string SearchFolder = textBoxFolderName.Text.Trim();
            bool FoundValue = false;
            List<string> ValueList = new List<string>();
            if (SearchFolder == "") return;
            int i;
            // First pass looks for a case-insensitive exact match among top-level nodes only;
            // searching "ab" with folders "AB", "abc" and "x" selects "AB".
            for (i = 0; i < treeViewFolders.Nodes.Count; i++)
            {
                if (treeViewFolders.Nodes[i].Text.ToLower() == SearchFolder.ToLower())
                {
                    treeViewFolders.SelectedNode = treeViewFolders.Nodes[i];
                    FoundValue = true;
                    break;
                }
            }
            // Second pass collects every node containing the text and selects the first hit only
            // when no exact match was found; in the example above both "AB" and "abc" are
            // collected.
            for (i = 0; i < treeViewFolders.Nodes.Count; i++)
            {
                if (treeViewFolders.Nodes[i].Text.ToLower().IndexOf(SearchFolder.ToLower()) >= 0)
                {
                    if (!FoundValue)
                    {
                        treeViewFolders.SelectedNode = treeViewFolders.Nodes[i];
                        FoundValue = true;
                    }
                    ValueList.Add(treeViewFolders.Nodes[i].Text);
                }
            }

            panelMultipleFolderFound.Visible = false;
            splitterMultiFolderFound.Visible = false;
            // The result panel appears only when two or more folders match; a single match is just
            // selected, and no match shows a message.
            if (ValueList.Count > 1)
            {
                labelSearchFolder.Text = "查詢符合\"" + SearchFolder + "\"";
                ListViewItem itemdata = null;
                listViewListFolderSearchResult.Items.Clear();
                for (i = 0; i < ValueList.Count; i++)
                {
                    itemdata = new ListViewItem();
                    itemdata.Text = ValueList[i];
                    listViewListFolderSearchResult.Items.Add(itemdata);
                }
                // Sizes the only column to the list width minus 24 pixels.
                listViewListFolderSearchResult.Columns[0].Width = listViewListFolderSearchResult.Width - 24;
                splitterMultiFolderFound.Visible = true;
                panelMultipleFolderFound.Visible = true;
            }

            if (ValueList.Count == 0) MessageBox.Show("沒有符合\"" + SearchFolder + "\"的檔案夾!");

        }

        #endregion
        
        #region Thumbnail List Event Procedure
        private void toolStripButtonFilterFileNew_Click(object sender, EventArgs e)
        {
            // Rebuilds the thumbnail list without a folder argument, the same call the filter menu
            // items make after changing which filter button is checked.
            RefreshFileListInFolder();
        }

        private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Per-folder view state is reset before anything else, so no previews or selection
            // count from the previous folder remain even when no node ends up selected.
            textBoxFolderName.Text = "";
            toolStripStatusLabelFileSelected.Text = "選取:0";
            panelLargePhoto.Controls.Clear();
            MidThumbFileList.Clear();
            MidThumbPanelList.Clear();
            if (treeViewFolders.SelectedNode == null) return;
            RefreshFileListInFolder(treeViewFolders.SelectedNode.Text);
            // Paints the selected top-level node with highlight colors and resets the others to
            // the tree's own colors; child nodes are not touched.
            for (int i = 0; i < treeViewFolders.Nodes.Count; i++)
            {
                if (treeViewFolders.Nodes[i].IsSelected)
                {
                    treeViewFolders.Nodes[i].BackColor = SystemColors.Highlight;
                    treeViewFolders.Nodes[i].ForeColor = SystemColors.HighlightText;
                }
                else
                {
                    treeViewFolders.Nodes[i].BackColor = treeViewFolders.BackColor;
                    treeViewFolders.Nodes[i].ForeColor = treeViewFolders.ForeColor;
                }
            }

            // The attachment panel is hidden on a folder change and the layout recalculated so the
            // metadata area takes back its space.
            if (panelAttachFile.Visible)
            {
                panelAttachFile.Visible = false;
                RearrangeMetadataControls();
            }

        }

        private void treeViewFolders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            DialogResult UserSelect;
            int i, j;

            // Nodes showing image index 2 can never be selected; the selection is cancelled before
            // any save prompt.
            if (e.Node.ImageIndex == 2)
            {
                e.Cancel = true;
                return;
            }

            // The same save prompt as on closing; a failed save or Cancel keeps the current folder
            // selected.
            if (EditingFileList.Count > 0)
            {
                UserSelect = DialogResult.Cancel;
                UserSelect = MessageBox.Show(EditingFileList.Count.ToString() + " 個檔案修改,是否儲存?",
                    "檔案已修改", MessageBoxButtons.YesNoCancel);
                if (UserSelect == DialogResult.Yes)
                {
                    SaveMetaControlDataToBuffer();
                    if (SaveBufferToFile(true) == false)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                if (UserSelect == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // Unlike closing, the newly added attachment files are deleted here regardless of
                // pending uploads.
                if (UserSelect == DialogResult.No)      // remove new added file cach
                {
                    for (i = 0; i < EditingFileList.Count; i++)
                    {
                        for (j = 0; j < EditingFileList[i].NewlyAddedAttachFileList.Count; j++)
                        {
                            try { File.Delete(EditingFileList[i].NewlyAddedAttachFileList[j]); }
                            catch { }
                        }
                    }
                }
                // Cleared after Yes or No, so the next folder starts with no tracked edits.
                EditingFileList.Clear();
            }
        }

        private void listViewThumbnails_DoubleClick(object sender, EventArgs e)
        {
            string FileName;
            string FileExt;
            bool IsImageFile;
            FileStream objFileStream = null;
            Image objImage = null;
            string LoadedFile;
            FormFileInfo NewWindow;
            int OpenResult;

            if (listViewThumbnails.SelectedItems.Count < 1) return;

            // The path opened here comes from SubItems[1], while the window title and
            // OpenedFileList key use the folder name plus the item text.
            FileName = listViewThumbnails.SelectedItems[0].SubItems[1].Text;
            FileExt = GetFileExt(FileName);
            // For a file named "a.PNG", lowercasing gives ".png", which is found in
            // ValidImageFileExt, so an image load is tried.
            IsImageFile = (ValidImageFileExt.IndexOf(FileExt.ToLower()) >= 0);
            objFileStream = null;
            objImage = null;

            if (IsImageFile)
            {
                try
                {
                    // Any failure opening or decoding is swallowed and leaves objImage null so the
                    // plugin fallback runs next; the stream is closed right after decoding because
                    // the image is only used as a probe.
                    objFileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                    try { objImage = Image.FromStream(objFileStream); }
                    catch { }
                    objFileStream.Close();
                }
                catch { }
            }

            if (objImage == null)
            {
                // Non-image files, and images that failed to decode, get a chance to be previewed
                // through the plugins.
                objImage = GenerateThumbnailWithPlugins(FileName,0,0);
            }
            
            // An image from either source only proves the file can be displayed; it is disposed at
            // once and FormFileInfo is given the path instead.
            if (objImage!= null)
            {
                objImage.Dispose();
                LoadedFile = treeViewFolders.SelectedNode.Text + "\\" + listViewThumbnails.SelectedItems[0].Text;

                // The window opens only when this key is not already in OpenedFileList;
                // double-clicking an already open file does nothing.
                if (OpenedFileList.IndexOf(LoadedFile) < 0)
                {
                    NewWindow = new FormFileInfo();
                    NewWindow.Text = LoadedFile;
                    OpenedFileList.Add(LoadedFile);
                    NewWindow.AssetFile = FileName;
                    NewWindow.AssetFileExt = GetFileExt(FileName).ToLower();
                    NewWindow.OpenedFileList = OpenedFileList;
                    NewWindow.Show();
                }
            }
            else
            {
                OpenResult = 0;
                try
                {
                    // Files that nothing can preview are handed to the shell's Open verb; an
                    // exception leaves OpenResult at 0, which shows no message.
                    OpenResult = ShellExecute(this.Handle, "Open", FileName, null, null, 5);
                }
                catch { }
                // Only the results 5 and 31 produce a message, worded by whether the file has an
                // extension; other failures stay silent.
                if ((OpenResult == 5)||(OpenResult == 31))
                {
                    if ((FileExt == "") || (FileExt == "."))
                    {
                        MessageBox.Show("無副檔名檔案類型\n,無法開啟");
                    }
                    else
                    {
                        MessageBox.Show(FileExt + " 檔案類型\n未設定檔案關連,無法開啟");
                    }
                }
            }
        }


        private void listViewThumbnails_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects every thumbnail, the same as the select-all button.
            if (e.Control)
                if (e.KeyCode.ToString().ToLower() == "a")
                {
                    SelectAllFiles();
                }
        }

        private void toolStripButtonLargeIcon_Click(object sender, EventArgs e)
        {
            // The two view buttons act as a pair: exactly one is checked, and the drop-down shows
            // its icon.
            listViewThumbnails.View = View.LargeIcon;
            toolStripButtonLargeIcon.Checked = true;
            toolStripButtonSmallIcon.Checked = false;
            toolStripDropDownButtonDisplayMode.Image = toolStripButtonLargeIcon.Image;
        }

        private void toolStripButtonSmallIcon_Click(object sender, EventArgs e)
        {
            listViewThumbnails.View = View.SmallIcon;
            toolStripButtonLargeIcon.Checked = false;
            toolStripButtonSmallIcon.Checked = true;
            toolStripDropDownButtonDisplayMode.Image = toolStripButtonSmallIcon.Image;
        }

        private void listViewThumbnails_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            string FileName = e.Item.SubItems[3].Text;
            int i;

            // Runs before SelectedFileList is updated, for both selection and deselection events.
            SaveMetaControlDataToBuffer();

            // A deselection that leaves other items selected is only queued in WaitForRemoveList,
            // while losing the last selected item clears every preview and the queue at once.
            if (!e.IsSelected)
            {
                SelectedFileList.Remove(FileName);
                if (listViewThumbnails.SelectedItems.Count == 0)
                {
                    panelLargePhoto.Controls.Clear();
                    MidThumbFileList.Clear();
                    MidThumbPanelList.Clear();
                    WaitForRemoveList.Clear();
                }
                else
                {
                    WaitForRemoveList.Add(e.Item.Text);
                }
                e.Item.BackColor = listViewThumbnails.BackColor;
                e.Item.ForeColor = listViewThumbnails.ForeColor;
            }
            else
            {
                // Queued previews are removed before the new file is added and displayed, so the
                // preview panel ends up matching the current selection.
                if (WaitForRemoveList.Count > 0)
                {
                    for (i = 0; i < WaitForRemoveList.Count; i++)
                    {
                        RemoveSelectLargePhoto(WaitForRemoveList[i]);
                    }
                    WaitForRemoveList.Clear();
                }
                SelectedFileList.Add(FileName);
                LoadMetadataToControls(FileName);
                DisplaySelectLargePhoto();
                e.Item.BackColor = SystemColors.Highlight;
                e.Item.ForeColor = SystemColors.HighlightText;
            }

            // With nothing selected the controls are emptied and the whole tab control disabled,
            // so nothing can be typed without a target file.
            if (listViewThumbnails.SelectedItems.Count == 0)
            {
                LoadMetadataToControls("");          //if all unselected, clear controls.
                tabControlMetadataControls.Enabled = false;
            }
            else tabControlMetadataControls.Enabled = true;

            // Attachment lists are edited for one file only: with several files selected each
            // AttachFileList shows a notice prefixed to the item's text, with none it is blanked,
            // and the attachment panel is disabled in both cases.
            if (listViewThumbnails.SelectedItems.Count != 1)      //you can't edit multiple links in Attach file list
            {
                for (i = 0; i < MetadataItemList.Count; i++)
                {
                    if (MetadataItemList[i].DataControl is AttachFileList)
                    {                      
                        if (listViewThumbnails.SelectedItems.Count > 1)
                        {
                            ((AttachFileList)MetadataItemList[i].DataControl).Text = "無法多筆處理" + MetadataItemList[i].text;
                        }
                        else
                        {
                            ((AttachFileList)MetadataItemList[i].DataControl).Text = "";
                        }
                        
                    }
                }
                panelAttachFile.Enabled = false;
            }
            else
            {
                // Exactly one selected file enables the panel again, and it is shown and reloaded
                // only when the current metadata control is an attachment list.
                panelAttachFile.Enabled = true;
                if (CurrentMetadataControl != null)
                {
                    if (CurrentMetadataControl.DataControl is AttachFileList)
                    {
                        panelAttachFile.Visible = true;
                        LoadAttachFileList();
                    }
                }
            }
            // The count shown is taken from the ListView itself, not from SelectedFileList.
            toolStripStatusLabelFileSelected.Text = "選取:" + Convert.ToString(listViewThumbnails.SelectedItems.Count);

        }

        private void toolStripButtonSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllFiles();
        }

        private void toolStripMenuItemOnlyNew_Click(object sender, EventArgs e)
        {
            // Each filter menu item copies its icon and text to the drop-down and leaves exactly
            // one of the four filter buttons checked before the thumbnail list is rebuilt.
            toolStripDropDownButtonShowFilter.Image = toolStripMenuItemOnlyNew.Image;
            toolStripDropDownButtonShowFilter.Text = toolStripMenuItemOnlyNew.Text;
            toolStripButtonFilterFileNew.Checked = true;
            toolStripButtonFilterFileEditing.Checked = false;
            toolStripButtonFilterFileSaved.Checked = false;
            toolStripButtonFilterFileProved.Checked = false;
            RefreshFileListInFolder();
        }

        private void toolStripMenuItemOnlyEditing_Click(object sender, EventArgs e)
        {
            toolStripDropDownButtonShowFilter.Image = toolStripMenuItemOnlyEditing.Image;
            toolStripDropDownButtonShowFilter.Text = toolStripMenuItemOnlyEditing.Text;
            toolStripButtonFilterFileNew.Checked = false;
            toolStripButtonFilterFileEditing.Checked = true;
            toolStripButtonFilterFileSaved.Checked = false;
            toolStripButtonFilterFileProved.Checked = false;
            RefreshFileListInFolder();
        }

        private void toolStripMenuItemOnlySaved_Click(object sender, EventArgs e)
        {
            toolStripDropDownButtonShowFilter.Image = toolStripMenuItemOnlySaved.Image;
            toolStripDropDownButtonShowFilter.Text = toolStripMenuItemOnlySaved.Text;
            toolStripButtonFilterFileNew.Checked = false;
            toolStripButtonFilterFileEditing.Checked = false;
            toolStripButtonFilterFileSaved.Checked = true;
            toolStripButtonFilterFileProved.Checked = false;
            RefreshFileListInFolder();
        }

        private void ToolStripMenuItemOnlyProved_Click(object sender, EventArgs e)
        {
            toolStripDropDownButtonShowFilter.Image = ToolStripMenuItemOnlyProved.Image;
            toolStripDropDownButtonShowFilter.Text = ToolStripMenuItemOnlyProved.Text;
            toolStripButtonFilterFileNew.Checked = false;
            toolStripButtonFilterFileEditing.Checked = false;
            toolStripButtonFilterFileSaved.Checked = false;
            toolStripButtonFilterFileProved.Checked = true;
            RefreshFileListInFolder();
        }

        #endregion
    }
}
