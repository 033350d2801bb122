using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using dalverex.dams.plugins;

namespace MetadataEditor
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.statusStripProgressUpload = new System.Windows.Forms.StatusStrip();
            this.tSProgressBarUpload = new System.Windows.Forms.ToolStripProgressBar();
            this.tSStatusLabelUpload = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabelEditingCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.tSButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.tSButtonSave = new System.Windows.Forms.ToolStripButton();
            this.tSButtonProve = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tSButtonRemove = new System.Windows.Forms.ToolStripButton();
            this.tSButtonEmpty = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tSButtonUpload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tSButtonLoadTemplate = new System.Windows.Forms.ToolStripButton();
            this.tSButtonSaveAsTemplate = new System.Windows.Forms.ToolStripButton();
            this.tSButtonApplyTemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
            this.tSButtonExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.panelTopSplitter = new System.Windows.Forms.Panel();
            this.panelFolders = new System.Windows.Forms.Panel();
            this.panelFolderList = new System.Windows.Forms.Panel();
            this.treeViewFolders = new System.Windows.Forms.TreeView();
            this.imageListFolders = new System.Windows.Forms.ImageList(this.components);
            this.splitterMultiFolderFound = new System.Windows.Forms.Splitter();
            this.panelMultipleFolderFound = new System.Windows.Forms.Panel();
            this.listViewListFolderSearchResult = new System.Windows.Forms.ListView();
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.panelFolderSearchResult = new System.Windows.Forms.Panel();
            this.labelSearchFolder = new System.Windows.Forms.Label();
            this.labelCloseFolderSearch = new System.Windows.Forms.Label();
            this.panelFolderAction = new System.Windows.Forms.Panel();
            this.buttonFolderFind = new System.Windows.Forms.Button();
            this.buttonFolderRename = new System.Windows.Forms.Button();
            this.buttonFolderRemove = new System.Windows.Forms.Button();
            this.buttonFolderAdd = new System.Windows.Forms.Button();
            this.textBoxFolderName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelFolderThumbnail = new System.Windows.Forms.Panel();
            this.panelThumbnail = new System.Windows.Forms.Panel();
            this.panelThumbList = new System.Windows.Forms.Panel();
            this.listViewThumbnails = new System.Windows.Forms.ListView();
            this.imageListLargeThumbnails = new System.Windows.Forms.ImageList(this.components);
            this.imageListSmallThumbnails = new System.Windows.Forms.ImageList(this.components);
            this.imageListMetaStatus = new System.Windows.Forms.ImageList(this.components);
            this.statusStripThumbnails = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelFileTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelFileSelected = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarLoadingFolder = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabelEditing = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripThumbControl = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonDisplayMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemDisplaySmall = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDisplayLarge = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonShowFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemOnlyNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOnlyEditing = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOnlySaved = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOnlyProved = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonSelectAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonFilterFileNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFilterFileEditing = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFilterFileSaved = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFilterFileProved = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLargeIcon = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSmallIcon = new System.Windows.Forms.ToolStripButton();
            this.panelDictionary = new System.Windows.Forms.Panel();
            this.statusStripDictionary = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelDictionary = new System.Windows.Forms.ToolStripStatusLabel();
            this.listViewDictionary = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageListDictHotkeys = new System.Windows.Forms.ImageList(this.components);
            this.panelDictionaryFilter = new System.Windows.Forms.Panel();
            this.toolStripDictFilter = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonDictFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextBoxDictFilter = new System.Windows.Forms.ToolStripTextBox();
            this.labelDictID = new System.Windows.Forms.Label();
            this.labelDictName = new System.Windows.Forms.Label();
            this.panelMetadataDictionary = new System.Windows.Forms.Panel();
            this.splitterThumbnailMetadata = new System.Windows.Forms.Splitter();
            this.openFileDialogAdd = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogImportTemplate = new System.Windows.Forms.OpenFileDialog();
            this.panelLargePhoto = new System.Windows.Forms.Panel();
            this.panelShowHideLargePhoto = new System.Windows.Forms.Panel();
            this.panelAttachFile = new System.Windows.Forms.Panel();
            this.listViewAttachFileList = new System.Windows.Forms.ListView();
            this.columnHeaderAttachFileList = new System.Windows.Forms.ColumnHeader();
            this.panelAttachActions = new System.Windows.Forms.Panel();
            this.toolStripAttachFile = new System.Windows.Forms.ToolStrip();
            this.ButtonAttachAdd = new System.Windows.Forms.ToolStripButton();
            this.ButtonAttachRemove = new System.Windows.Forms.ToolStripButton();
            this.ButtonAttachRename = new System.Windows.Forms.ToolStripButton();
            this.ButtonAttachOpen = new System.Windows.Forms.ToolStripButton();
            this.labelAttachFile = new System.Windows.Forms.Label();
            this.splitterMeta_Dictionary = new System.Windows.Forms.Splitter();
            this.panelMetadata = new System.Windows.Forms.Panel();
            this.panelPageContainer = new System.Windows.Forms.Panel();
            this.tabControlMetadataControls = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.statusStripProgressUpload.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.panelFolders.SuspendLayout();
            this.panelFolderList.SuspendLayout();
            this.panelMultipleFolderFound.SuspendLayout();
            this.panelFolderSearchResult.SuspendLayout();
            this.panelFolderAction.SuspendLayout();
            this.panelThumbnail.SuspendLayout();
            this.panelThumbList.SuspendLayout();
            this.statusStripThumbnails.SuspendLayout();
            this.toolStripThumbControl.SuspendLayout();
            this.panelDictionary.SuspendLayout();
            this.statusStripDictionary.SuspendLayout();
            this.panelDictionaryFilter.SuspendLayout();
            this.toolStripDictFilter.SuspendLayout();
            this.panelAttachFile.SuspendLayout();
            this.panelAttachActions.SuspendLayout();
            this.toolStripAttachFile.SuspendLayout();
            this.panelMetadata.SuspendLayout();
            this.panelPageContainer.SuspendLayout();
            this.tabControlMetadataControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripProgressUpload
            // 
            this.statusStripProgressUpload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.statusStripProgressUpload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSProgressBarUpload,
            this.tSStatusLabelUpload,
            this.toolStripStatusLabelInfo,
            this.StatusLabelEditingCount});
            this.statusStripProgressUpload.Location = new System.Drawing.Point(0, 334);
            this.statusStripProgressUpload.Name = "statusStripProgressUpload";
            this.statusStripProgressUpload.Size = new System.Drawing.Size(1028, 22);
            this.statusStripProgressUpload.TabIndex = 0;
            this.statusStripProgressUpload.Text = "statusStrip1";
            this.statusStripProgressUpload.DoubleClick += new System.EventHandler(this.statusStripProgressUpload_DoubleClick);
            // 
            // tSProgressBarUpload
            // 
            this.tSProgressBarUpload.Name = "tSProgressBarUpload";
            this.tSProgressBarUpload.Size = new System.Drawing.Size(100, 16);
            this.tSProgressBarUpload.Visible = false;
            // 
            // tSStatusLabelUpload
            // 
            this.tSStatusLabelUpload.Name = "tSStatusLabelUpload";
            this.tSStatusLabelUpload.Size = new System.Drawing.Size(104, 17);
            this.tSStatusLabelUpload.Text = "toolStripStatusLabel1";
            this.tSStatusLabelUpload.Visible = false;
            // 
            // toolStripStatusLabelInfo
            // 
            this.toolStripStatusLabelInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelInfo.Name = "toolStripStatusLabelInfo";
            this.toolStripStatusLabelInfo.Size = new System.Drawing.Size(768, 17);
            this.toolStripStatusLabelInfo.Spring = true;
            this.toolStripStatusLabelInfo.Text = " ";
            this.toolStripStatusLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StatusLabelEditingCount
            // 
            this.StatusLabelEditingCount.BackColor = System.Drawing.Color.Silver;
            this.StatusLabelEditingCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.StatusLabelEditingCount.ForeColor = System.Drawing.Color.Red;
            this.StatusLabelEditingCount.Name = "StatusLabelEditingCount";
            this.StatusLabelEditingCount.Size = new System.Drawing.Size(8, 17);
            this.StatusLabelEditingCount.Text = " ";
            this.StatusLabelEditingCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripMain
            // 
            this.toolStripMain.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMain.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSButtonAdd,
            this.tSButtonSave,
            this.tSButtonProve,
            this.toolStripSeparator1,
            this.tSButtonRemove,
            this.tSButtonEmpty,
            this.toolStripSeparator2,
            this.tSButtonUpload,
            this.toolStripSeparator3,
            this.tSButtonLoadTemplate,
            this.tSButtonSaveAsTemplate,
            this.tSButtonApplyTemplate,
            this.toolStripSeparator4,
            this.toolStripButtonConfig,
            this.toolStripSeparator9,
            this.toolStripButtonAbout,
            this.tSButtonExit,
            this.toolStripSeparator10});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1028, 25);
            this.toolStripMain.TabIndex = 2;
            this.toolStripMain.Text = "toolStrip2";
            // 
            // tSButtonAdd
            // 
            this.tSButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonAdd.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tSButtonAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonAdd.Name = "tSButtonAdd";
            this.tSButtonAdd.Size = new System.Drawing.Size(48, 22);
            this.tSButtonAdd.Text = "&A 新增";
            this.tSButtonAdd.ToolTipText = "新增";
            this.tSButtonAdd.Click += new System.EventHandler(this.tSButtonAdd_Click);
            // 
            // tSButtonSave
            // 
            this.tSButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonSave.Name = "tSButtonSave";
            this.tSButtonSave.Size = new System.Drawing.Size(46, 22);
            this.tSButtonSave.Text = "&S 暫存";
            this.tSButtonSave.ToolTipText = "暫存";
            this.tSButtonSave.Click += new System.EventHandler(this.tSButtonSave_Click);
            // 
            // tSButtonProve
            // 
            this.tSButtonProve.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonProve.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonProve.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonProve.Name = "tSButtonProve";
            this.tSButtonProve.Size = new System.Drawing.Size(48, 22);
            this.tSButtonProve.Text = "&C 完成";
            this.tSButtonProve.ToolTipText = "完成";
            this.tSButtonProve.Click += new System.EventHandler(this.tSButtonProve_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tSButtonRemove
            // 
            this.tSButtonRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonRemove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonRemove.Name = "tSButtonRemove";
            this.tSButtonRemove.Size = new System.Drawing.Size(48, 22);
            this.tSButtonRemove.Text = "&D 刪除";
            this.tSButtonRemove.ToolTipText = " 刪除";
            this.tSButtonRemove.Click += new System.EventHandler(this.tSButtonRemove_Click);
            // 
            // tSButtonEmpty
            // 
            this.tSButtonEmpty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonEmpty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonEmpty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonEmpty.Name = "tSButtonEmpty";
            this.tSButtonEmpty.Size = new System.Drawing.Size(47, 22);
            this.tSButtonEmpty.Text = "&E 清空";
            this.tSButtonEmpty.ToolTipText = "清空";
            this.tSButtonEmpty.Click += new System.EventHandler(this.tSButtonEmpty_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tSButtonUpload
            // 
            this.tSButtonUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonUpload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonUpload.Name = "tSButtonUpload";
            this.tSButtonUpload.Size = new System.Drawing.Size(48, 22);
            this.tSButtonUpload.Text = "&U 上傳";
            this.tSButtonUpload.ToolTipText = "上傳";
            this.tSButtonUpload.Click += new System.EventHandler(this.tSButtonUpload_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tSButtonLoadTemplate
            // 
            this.tSButtonLoadTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonLoadTemplate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonLoadTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonLoadTemplate.Name = "tSButtonLoadTemplate";
            this.tSButtonLoadTemplate.Size = new System.Drawing.Size(70, 22);
            this.tSButtonLoadTemplate.Text = "&I 載入範本";
            this.tSButtonLoadTemplate.ToolTipText = "載入範本";
            this.tSButtonLoadTemplate.Click += new System.EventHandler(this.tSButtonLoadTemplate_Click);
            // 
            // tSButtonSaveAsTemplate
            // 
            this.tSButtonSaveAsTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonSaveAsTemplate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonSaveAsTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonSaveAsTemplate.Name = "tSButtonSaveAsTemplate";
            this.tSButtonSaveAsTemplate.Size = new System.Drawing.Size(86, 22);
            this.tSButtonSaveAsTemplate.Text = "&T 儲存成範本";
            this.tSButtonSaveAsTemplate.ToolTipText = "儲存成範本";
            this.tSButtonSaveAsTemplate.Click += new System.EventHandler(this.tSButtonSaveAsTemplate_Click);
            // 
            // tSButtonApplyTemplate
            // 
            this.tSButtonApplyTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonApplyTemplate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonApplyTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonApplyTemplate.Name = "tSButtonApplyTemplate";
            this.tSButtonApplyTemplate.Size = new System.Drawing.Size(72, 22);
            this.tSButtonApplyTemplate.Text = "&P 套用範本";
            this.tSButtonApplyTemplate.ToolTipText = "套用範本";
            this.tSButtonApplyTemplate.Click += new System.EventHandler(this.tSButtonApplyTemplate_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonConfig
            // 
            this.toolStripButtonConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.toolStripButtonConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConfig.Image")));
            this.toolStripButtonConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConfig.Name = "toolStripButtonConfig";
            this.toolStripButtonConfig.Size = new System.Drawing.Size(35, 22);
            this.toolStripButtonConfig.Text = "設定";
            this.toolStripButtonConfig.Click += new System.EventHandler(this.toolStripButtonConfig_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonAbout
            // 
            this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAbout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.toolStripButtonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAbout.Name = "toolStripButtonAbout";
            this.toolStripButtonAbout.Size = new System.Drawing.Size(128, 22);
            this.toolStripButtonAbout.Text = "關於 Metadata Editor";
            this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
            // 
            // tSButtonExit
            // 
            this.tSButtonExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tSButtonExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.tSButtonExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSButtonExit.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tSButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSButtonExit.Name = "tSButtonExit";
            this.tSButtonExit.Size = new System.Drawing.Size(35, 22);
            this.tSButtonExit.Text = "離開";
            this.tSButtonExit.Click += new System.EventHandler(this.tSButtonExit_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // panelTopSplitter
            // 
            this.panelTopSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.panelTopSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopSplitter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.panelTopSplitter.Location = new System.Drawing.Point(0, 25);
            this.panelTopSplitter.Name = "panelTopSplitter";
            this.panelTopSplitter.Size = new System.Drawing.Size(1028, 6);
            this.panelTopSplitter.TabIndex = 3;
            // 
            // panelFolders
            // 
            this.panelFolders.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelFolders.Controls.Add(this.panelFolderList);
            this.panelFolders.Controls.Add(this.splitterMultiFolderFound);
            this.panelFolders.Controls.Add(this.panelMultipleFolderFound);
            this.panelFolders.Controls.Add(this.panelFolderAction);
            this.panelFolders.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFolders.Location = new System.Drawing.Point(0, 31);
            this.panelFolders.Name = "panelFolders";
            this.panelFolders.Size = new System.Drawing.Size(181, 303);
            this.panelFolders.TabIndex = 4;
            // 
            // panelFolderList
            // 
            this.panelFolderList.Controls.Add(this.treeViewFolders);
            this.panelFolderList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFolderList.Location = new System.Drawing.Point(0, 180);
            this.panelFolderList.Name = "panelFolderList";
            this.panelFolderList.Size = new System.Drawing.Size(177, 119);
            this.panelFolderList.TabIndex = 6;
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFolders.FullRowSelect = true;
            this.treeViewFolders.ImageIndex = 0;
            this.treeViewFolders.ImageList = this.imageListFolders;
            this.treeViewFolders.Location = new System.Drawing.Point(0, 0);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.SelectedImageIndex = 1;
            this.treeViewFolders.Size = new System.Drawing.Size(177, 119);
            this.treeViewFolders.TabIndex = 4;
            this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolders_AfterSelect);
            this.treeViewFolders.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFolders_BeforeSelect);
            // 
            // imageListFolders
            // 
            this.imageListFolders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFolders.ImageStream")));
            this.imageListFolders.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFolders.Images.SetKeyName(0, "");
            this.imageListFolders.Images.SetKeyName(1, "");
            this.imageListFolders.Images.SetKeyName(2, "DumpFolder.bmp");
            // 
            // splitterMultiFolderFound
            // 
            this.splitterMultiFolderFound.BackColor = System.Drawing.Color.LightSeaGreen;
            this.splitterMultiFolderFound.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterMultiFolderFound.Location = new System.Drawing.Point(0, 175);
            this.splitterMultiFolderFound.Name = "splitterMultiFolderFound";
            this.splitterMultiFolderFound.Size = new System.Drawing.Size(177, 5);
            this.splitterMultiFolderFound.TabIndex = 5;
            this.splitterMultiFolderFound.TabStop = false;
            this.splitterMultiFolderFound.Visible = false;
            // 
            // panelMultipleFolderFound
            // 
            this.panelMultipleFolderFound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelMultipleFolderFound.Controls.Add(this.listViewListFolderSearchResult);
            this.panelMultipleFolderFound.Controls.Add(this.panelFolderSearchResult);
            this.panelMultipleFolderFound.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMultipleFolderFound.Location = new System.Drawing.Point(0, 75);
            this.panelMultipleFolderFound.Name = "panelMultipleFolderFound";
            this.panelMultipleFolderFound.Size = new System.Drawing.Size(177, 100);
            this.panelMultipleFolderFound.TabIndex = 4;
            this.panelMultipleFolderFound.Visible = false;
            // 
            // listViewListFolderSearchResult
            // 
            this.listViewListFolderSearchResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listViewListFolderSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewListFolderSearchResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewListFolderSearchResult.Location = new System.Drawing.Point(0, 24);
            this.listViewListFolderSearchResult.Name = "listViewListFolderSearchResult";
            this.listViewListFolderSearchResult.Size = new System.Drawing.Size(177, 76);
            this.listViewListFolderSearchResult.TabIndex = 2;
            this.listViewListFolderSearchResult.UseCompatibleStateImageBehavior = false;
            this.listViewListFolderSearchResult.View = System.Windows.Forms.View.Details;
            this.listViewListFolderSearchResult.Click += new System.EventHandler(this.listViewListFolderSearchResult_Click);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 200;
            // 
            // panelFolderSearchResult
            // 
            this.panelFolderSearchResult.Controls.Add(this.labelSearchFolder);
            this.panelFolderSearchResult.Controls.Add(this.labelCloseFolderSearch);
            this.panelFolderSearchResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFolderSearchResult.Location = new System.Drawing.Point(0, 0);
            this.panelFolderSearchResult.Name = "panelFolderSearchResult";
            this.panelFolderSearchResult.Size = new System.Drawing.Size(177, 24);
            this.panelFolderSearchResult.TabIndex = 1;
            // 
            // labelSearchFolder
            // 
            this.labelSearchFolder.AutoSize = true;
            this.labelSearchFolder.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.labelSearchFolder.Location = new System.Drawing.Point(3, 6);
            this.labelSearchFolder.Name = "labelSearchFolder";
            this.labelSearchFolder.Size = new System.Drawing.Size(83, 12);
            this.labelSearchFolder.TabIndex = 2;
            this.labelSearchFolder.Text = "0個資料夾符合";
            // 
            // labelCloseFolderSearch
            // 
            this.labelCloseFolderSearch.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCloseFolderSearch.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCloseFolderSearch.Location = new System.Drawing.Point(160, 3);
            this.labelCloseFolderSearch.Name = "labelCloseFolderSearch";
            this.labelCloseFolderSearch.Size = new System.Drawing.Size(13, 18);
            this.labelCloseFolderSearch.TabIndex = 1;
            this.labelCloseFolderSearch.Text = "x";
            this.labelCloseFolderSearch.Click += new System.EventHandler(this.labelCloseFolderSearch_Click);
            // 
            // panelFolderAction
            // 
            this.panelFolderAction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelFolderAction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelFolderAction.Controls.Add(this.buttonFolderFind);
            this.panelFolderAction.Controls.Add(this.buttonFolderRename);
            this.panelFolderAction.Controls.Add(this.buttonFolderRemove);
            this.panelFolderAction.Controls.Add(this.buttonFolderAdd);
            this.panelFolderAction.Controls.Add(this.textBoxFolderName);
            this.panelFolderAction.Controls.Add(this.label1);
            this.panelFolderAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFolderAction.Location = new System.Drawing.Point(0, 0);
            this.panelFolderAction.Name = "panelFolderAction";
            this.panelFolderAction.Size = new System.Drawing.Size(177, 75);
            this.panelFolderAction.TabIndex = 0;
            // 
            // buttonFolderFind
            // 
            this.buttonFolderFind.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonFolderFind.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.buttonFolderFind.Location = new System.Drawing.Point(132, 45);
            this.buttonFolderFind.Name = "buttonFolderFind";
            this.buttonFolderFind.Size = new System.Drawing.Size(40, 23);
            this.buttonFolderFind.TabIndex = 5;
            this.buttonFolderFind.Text = "查詢";
            this.buttonFolderFind.UseVisualStyleBackColor = true;
            this.buttonFolderFind.Click += new System.EventHandler(this.buttonFolderFind_Click);
            // 
            // buttonFolderRename
            // 
            this.buttonFolderRename.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonFolderRename.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.buttonFolderRename.Location = new System.Drawing.Point(90, 45);
            this.buttonFolderRename.Name = "buttonFolderRename";
            this.buttonFolderRename.Size = new System.Drawing.Size(40, 23);
            this.buttonFolderRename.TabIndex = 4;
            this.buttonFolderRename.Text = "修改";
            this.buttonFolderRename.UseVisualStyleBackColor = true;
            this.buttonFolderRename.Click += new System.EventHandler(this.buttonFolderRename_Click);
            // 
            // buttonFolderRemove
            // 
            this.buttonFolderRemove.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonFolderRemove.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonFolderRemove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.buttonFolderRemove.Location = new System.Drawing.Point(48, 45);
            this.buttonFolderRemove.Name = "buttonFolderRemove";
            this.buttonFolderRemove.Size = new System.Drawing.Size(40, 23);
            this.buttonFolderRemove.TabIndex = 3;
            this.buttonFolderRemove.Text = "刪除";
            this.buttonFolderRemove.UseVisualStyleBackColor = false;
            this.buttonFolderRemove.Click += new System.EventHandler(this.buttonFolderRemove_Click);
            // 
            // buttonFolderAdd
            // 
            this.buttonFolderAdd.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonFolderAdd.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonFolderAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.buttonFolderAdd.Location = new System.Drawing.Point(6, 45);
            this.buttonFolderAdd.Name = "buttonFolderAdd";
            this.buttonFolderAdd.Size = new System.Drawing.Size(40, 23);
            this.buttonFolderAdd.TabIndex = 2;
            this.buttonFolderAdd.Text = "新增";
            this.buttonFolderAdd.UseVisualStyleBackColor = false;
            this.buttonFolderAdd.Click += new System.EventHandler(this.buttonFolderAdd_Click);
            // 
            // textBoxFolderName
            // 
            this.textBoxFolderName.Location = new System.Drawing.Point(5, 17);
            this.textBoxFolderName.Name = "textBoxFolderName";
            this.textBoxFolderName.Size = new System.Drawing.Size(165, 22);
            this.textBoxFolderName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.label1.Location = new System.Drawing.Point(6, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "檔案夾名稱";
            // 
            // panelFolderThumbnail
            // 
            this.panelFolderThumbnail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(203)))), ((int)(((byte)(0)))));
            this.panelFolderThumbnail.Cursor = System.Windows.Forms.Cursors.PanWest;
            this.panelFolderThumbnail.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFolderThumbnail.Location = new System.Drawing.Point(181, 31);
            this.panelFolderThumbnail.Name = "panelFolderThumbnail";
            this.panelFolderThumbnail.Size = new System.Drawing.Size(4, 303);
            this.panelFolderThumbnail.TabIndex = 5;
            this.panelFolderThumbnail.Click += new System.EventHandler(this.panelFolderThumbnail_Click);
            // 
            // panelThumbnail
            // 
            this.panelThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelThumbnail.Controls.Add(this.panelThumbList);
            this.panelThumbnail.Controls.Add(this.statusStripThumbnails);
            this.panelThumbnail.Controls.Add(this.toolStripThumbControl);
            this.panelThumbnail.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelThumbnail.Location = new System.Drawing.Point(185, 31);
            this.panelThumbnail.Name = "panelThumbnail";
            this.panelThumbnail.Size = new System.Drawing.Size(190, 303);
            this.panelThumbnail.TabIndex = 6;
            // 
            // panelThumbList
            // 
            this.panelThumbList.Controls.Add(this.listViewThumbnails);
            this.panelThumbList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelThumbList.Location = new System.Drawing.Point(0, 31);
            this.panelThumbList.Name = "panelThumbList";
            this.panelThumbList.Size = new System.Drawing.Size(186, 246);
            this.panelThumbList.TabIndex = 4;
            // 
            // listViewThumbnails
            // 
            this.listViewThumbnails.BackColor = System.Drawing.SystemColors.Window;
            this.listViewThumbnails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewThumbnails.LargeImageList = this.imageListLargeThumbnails;
            this.listViewThumbnails.Location = new System.Drawing.Point(0, 0);
            this.listViewThumbnails.Name = "listViewThumbnails";
            this.listViewThumbnails.ShowItemToolTips = true;
            this.listViewThumbnails.Size = new System.Drawing.Size(186, 246);
            this.listViewThumbnails.SmallImageList = this.imageListSmallThumbnails;
            this.listViewThumbnails.StateImageList = this.imageListMetaStatus;
            this.listViewThumbnails.TabIndex = 1;
            this.listViewThumbnails.UseCompatibleStateImageBehavior = false;
            this.listViewThumbnails.View = System.Windows.Forms.View.SmallIcon;
            this.listViewThumbnails.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewThumbnails_ItemSelectionChanged);
            this.listViewThumbnails.DoubleClick += new System.EventHandler(this.listViewThumbnails_DoubleClick);
            this.listViewThumbnails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewThumbnails_KeyDown);
            this.listViewThumbnails.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewThumbnails_MouseMove);
            // 
            // imageListLargeThumbnails
            // 
            this.imageListLargeThumbnails.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListLargeThumbnails.ImageSize = new System.Drawing.Size(100, 100);
            this.imageListLargeThumbnails.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListSmallThumbnails
            // 
            this.imageListSmallThumbnails.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListSmallThumbnails.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListSmallThumbnails.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListMetaStatus
            // 
            this.imageListMetaStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMetaStatus.ImageStream")));
            this.imageListMetaStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMetaStatus.Images.SetKeyName(0, "未編輯.bmp");
            this.imageListMetaStatus.Images.SetKeyName(1, "新增.gif");
            this.imageListMetaStatus.Images.SetKeyName(2, "編輯中.gif");
            this.imageListMetaStatus.Images.SetKeyName(3, "已暫存.gif");
            this.imageListMetaStatus.Images.SetKeyName(4, "編輯完成.gif");
            // 
            // statusStripThumbnails
            // 
            this.statusStripThumbnails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelFileTotal,
            this.toolStripStatusLabelFileSelected,
            this.toolStripProgressBarLoadingFolder,
            this.toolStripStatusLabelEditing});
            this.statusStripThumbnails.Location = new System.Drawing.Point(0, 277);
            this.statusStripThumbnails.Name = "statusStripThumbnails";
            this.statusStripThumbnails.Size = new System.Drawing.Size(186, 22);
            this.statusStripThumbnails.TabIndex = 3;
            this.statusStripThumbnails.Text = "statusStrip2";
            // 
            // toolStripStatusLabelFileTotal
            // 
            this.toolStripStatusLabelFileTotal.Name = "toolStripStatusLabelFileTotal";
            this.toolStripStatusLabelFileTotal.Size = new System.Drawing.Size(50, 17);
            this.toolStripStatusLabelFileTotal.Text = "0 個檔案";
            // 
            // toolStripStatusLabelFileSelected
            // 
            this.toolStripStatusLabelFileSelected.Name = "toolStripStatusLabelFileSelected";
            this.toolStripStatusLabelFileSelected.Size = new System.Drawing.Size(50, 17);
            this.toolStripStatusLabelFileSelected.Text = "0 個選取";
            // 
            // toolStripProgressBarLoadingFolder
            // 
            this.toolStripProgressBarLoadingFolder.Name = "toolStripProgressBarLoadingFolder";
            this.toolStripProgressBarLoadingFolder.Size = new System.Drawing.Size(50, 16);
            this.toolStripProgressBarLoadingFolder.Visible = false;
            // 
            // toolStripStatusLabelEditing
            // 
            this.toolStripStatusLabelEditing.Name = "toolStripStatusLabelEditing";
            this.toolStripStatusLabelEditing.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripStatusLabelEditing.Size = new System.Drawing.Size(62, 17);
            this.toolStripStatusLabelEditing.Text = "1 個編輯中";
            this.toolStripStatusLabelEditing.Visible = false;
            // 
            // toolStripThumbControl
            // 
            this.toolStripThumbControl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.toolStripThumbControl.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripThumbControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonDisplayMode,
            this.toolStripDropDownButtonShowFilter,
            this.toolStripLabel1,
            this.toolStripButtonSelectAll,
            this.toolStripSeparator5,
            this.toolStripSeparator6,
            this.toolStripButtonFilterFileNew,
            this.toolStripButtonFilterFileEditing,
            this.toolStripButtonFilterFileSaved,
            this.toolStripButtonFilterFileProved,
            this.toolStripButtonLargeIcon,
            this.toolStripButtonSmallIcon});
            this.toolStripThumbControl.Location = new System.Drawing.Point(0, 0);
            this.toolStripThumbControl.Name = "toolStripThumbControl";
            this.toolStripThumbControl.Size = new System.Drawing.Size(186, 31);
            this.toolStripThumbControl.TabIndex = 2;
            this.toolStripThumbControl.Text = "toolStrip1";
            // 
            // toolStripDropDownButtonDisplayMode
            // 
            this.toolStripDropDownButtonDisplayMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonDisplayMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDisplaySmall,
            this.ToolStripMenuItemDisplayLarge});
            this.toolStripDropDownButtonDisplayMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonDisplayMode.Image")));
            this.toolStripDropDownButtonDisplayMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonDisplayMode.Name = "toolStripDropDownButtonDisplayMode";
            this.toolStripDropDownButtonDisplayMode.Size = new System.Drawing.Size(37, 28);
            this.toolStripDropDownButtonDisplayMode.Text = "顯示模式";
            // 
            // ToolStripMenuItemDisplaySmall
            // 
            this.ToolStripMenuItemDisplaySmall.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemDisplaySmall.Image")));
            this.ToolStripMenuItemDisplaySmall.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.ToolStripMenuItemDisplaySmall.Name = "ToolStripMenuItemDisplaySmall";
            this.ToolStripMenuItemDisplaySmall.Size = new System.Drawing.Size(118, 22);
            this.ToolStripMenuItemDisplaySmall.Text = "顯示小圖";
            this.ToolStripMenuItemDisplaySmall.Click += new System.EventHandler(this.toolStripButtonSmallIcon_Click);
            // 
            // ToolStripMenuItemDisplayLarge
            // 
            this.ToolStripMenuItemDisplayLarge.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemDisplayLarge.Image")));
            this.ToolStripMenuItemDisplayLarge.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.ToolStripMenuItemDisplayLarge.Name = "ToolStripMenuItemDisplayLarge";
            this.ToolStripMenuItemDisplayLarge.Size = new System.Drawing.Size(118, 22);
            this.ToolStripMenuItemDisplayLarge.Text = "顯示大圖";
            this.ToolStripMenuItemDisplayLarge.Click += new System.EventHandler(this.toolStripButtonLargeIcon_Click);
            // 
            // toolStripDropDownButtonShowFilter
            // 
            this.toolStripDropDownButtonShowFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButtonShowFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonShowFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOnlyNew,
            this.toolStripMenuItemOnlyEditing,
            this.toolStripMenuItemOnlySaved,
            this.ToolStripMenuItemOnlyProved,
            this.ToolStripMenuItemShowAll});
            this.toolStripDropDownButtonShowFilter.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonShowFilter.Image")));
            this.toolStripDropDownButtonShowFilter.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripDropDownButtonShowFilter.Name = "toolStripDropDownButtonShowFilter";
            this.toolStripDropDownButtonShowFilter.Size = new System.Drawing.Size(37, 28);
            this.toolStripDropDownButtonShowFilter.Text = "過濾顯示檔案";
            // 
            // toolStripMenuItemOnlyNew
            // 
            this.toolStripMenuItemOnlyNew.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemOnlyNew.Image")));
            this.toolStripMenuItemOnlyNew.Name = "toolStripMenuItemOnlyNew";
            this.toolStripMenuItemOnlyNew.Size = new System.Drawing.Size(154, 22);
            this.toolStripMenuItemOnlyNew.Text = "顯示新增檔案";
            this.toolStripMenuItemOnlyNew.Click += new System.EventHandler(this.toolStripMenuItemOnlyNew_Click);
            // 
            // toolStripMenuItemOnlyEditing
            // 
            this.toolStripMenuItemOnlyEditing.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemOnlyEditing.Image")));
            this.toolStripMenuItemOnlyEditing.Name = "toolStripMenuItemOnlyEditing";
            this.toolStripMenuItemOnlyEditing.Size = new System.Drawing.Size(154, 22);
            this.toolStripMenuItemOnlyEditing.Text = "顯示編輯中檔案";
            this.toolStripMenuItemOnlyEditing.Click += new System.EventHandler(this.toolStripMenuItemOnlyEditing_Click);
            // 
            // toolStripMenuItemOnlySaved
            // 
            this.toolStripMenuItemOnlySaved.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemOnlySaved.Image")));
            this.toolStripMenuItemOnlySaved.Name = "toolStripMenuItemOnlySaved";
            this.toolStripMenuItemOnlySaved.Size = new System.Drawing.Size(154, 22);
            this.toolStripMenuItemOnlySaved.Text = "顯示已暫存檔案";
            this.toolStripMenuItemOnlySaved.Click += new System.EventHandler(this.toolStripMenuItemOnlySaved_Click);
            // 
            // ToolStripMenuItemOnlyProved
            // 
            this.ToolStripMenuItemOnlyProved.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemOnlyProved.Image")));
            this.ToolStripMenuItemOnlyProved.ImageTransparentColor = System.Drawing.Color.Silver;
            this.ToolStripMenuItemOnlyProved.Name = "ToolStripMenuItemOnlyProved";
            this.ToolStripMenuItemOnlyProved.Size = new System.Drawing.Size(154, 22);
            this.ToolStripMenuItemOnlyProved.Text = "顯示已完成檔案";
            this.ToolStripMenuItemOnlyProved.Click += new System.EventHandler(this.ToolStripMenuItemOnlyProved_Click);
            // 
            // ToolStripMenuItemShowAll
            // 
            this.ToolStripMenuItemShowAll.Checked = true;
            this.ToolStripMenuItemShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolStripMenuItemShowAll.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemShowAll.Image")));
            this.ToolStripMenuItemShowAll.ImageTransparentColor = System.Drawing.Color.Silver;
            this.ToolStripMenuItemShowAll.Name = "ToolStripMenuItemShowAll";
            this.ToolStripMenuItemShowAll.Size = new System.Drawing.Size(154, 22);
            this.ToolStripMenuItemShowAll.Text = "顯示全部檔案";
            this.ToolStripMenuItemShowAll.Click += new System.EventHandler(this.ToolStripMenuItemShowAll_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(85, 28);
            this.toolStripLabel1.Text = "顯示檔案類型";
            // 
            // toolStripButtonSelectAll
            // 
            this.toolStripButtonSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelectAll.Image")));
            this.toolStripButtonSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectAll.Name = "toolStripButtonSelectAll";
            this.toolStripButtonSelectAll.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonSelectAll.Text = "全選";
            this.toolStripButtonSelectAll.Visible = false;
            this.toolStripButtonSelectAll.Click += new System.EventHandler(this.toolStripButtonSelectAll_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
            this.toolStripSeparator5.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripButtonFilterFileNew
            // 
            this.toolStripButtonFilterFileNew.Checked = true;
            this.toolStripButtonFilterFileNew.CheckOnClick = true;
            this.toolStripButtonFilterFileNew.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonFilterFileNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFilterFileNew.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFilterFileNew.Image")));
            this.toolStripButtonFilterFileNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFilterFileNew.Name = "toolStripButtonFilterFileNew";
            this.toolStripButtonFilterFileNew.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonFilterFileNew.Text = "過濾/顯示 新增檔案";
            this.toolStripButtonFilterFileNew.Visible = false;
            this.toolStripButtonFilterFileNew.Click += new System.EventHandler(this.toolStripButtonFilterFileNew_Click);
            // 
            // toolStripButtonFilterFileEditing
            // 
            this.toolStripButtonFilterFileEditing.Checked = true;
            this.toolStripButtonFilterFileEditing.CheckOnClick = true;
            this.toolStripButtonFilterFileEditing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonFilterFileEditing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFilterFileEditing.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFilterFileEditing.Image")));
            this.toolStripButtonFilterFileEditing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFilterFileEditing.Name = "toolStripButtonFilterFileEditing";
            this.toolStripButtonFilterFileEditing.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonFilterFileEditing.Text = "過濾/顯示 編輯中檔案";
            this.toolStripButtonFilterFileEditing.Visible = false;
            this.toolStripButtonFilterFileEditing.Click += new System.EventHandler(this.toolStripButtonFilterFileNew_Click);
            // 
            // toolStripButtonFilterFileSaved
            // 
            this.toolStripButtonFilterFileSaved.Checked = true;
            this.toolStripButtonFilterFileSaved.CheckOnClick = true;
            this.toolStripButtonFilterFileSaved.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonFilterFileSaved.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFilterFileSaved.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFilterFileSaved.Image")));
            this.toolStripButtonFilterFileSaved.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFilterFileSaved.Name = "toolStripButtonFilterFileSaved";
            this.toolStripButtonFilterFileSaved.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonFilterFileSaved.Text = "過濾/顯示 已暫存檔案";
            this.toolStripButtonFilterFileSaved.Visible = false;
            this.toolStripButtonFilterFileSaved.Click += new System.EventHandler(this.toolStripButtonFilterFileNew_Click);
            // 
            // toolStripButtonFilterFileProved
            // 
            this.toolStripButtonFilterFileProved.Checked = true;
            this.toolStripButtonFilterFileProved.CheckOnClick = true;
            this.toolStripButtonFilterFileProved.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonFilterFileProved.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFilterFileProved.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFilterFileProved.Image")));
            this.toolStripButtonFilterFileProved.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFilterFileProved.Name = "toolStripButtonFilterFileProved";
            this.toolStripButtonFilterFileProved.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonFilterFileProved.Text = "過濾/顯示 已完成檔案";
            this.toolStripButtonFilterFileProved.Visible = false;
            this.toolStripButtonFilterFileProved.Click += new System.EventHandler(this.toolStripButtonFilterFileNew_Click);
            // 
            // toolStripButtonLargeIcon
            // 
            this.toolStripButtonLargeIcon.Checked = true;
            this.toolStripButtonLargeIcon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonLargeIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLargeIcon.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLargeIcon.Image")));
            this.toolStripButtonLargeIcon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLargeIcon.Name = "toolStripButtonLargeIcon";
            this.toolStripButtonLargeIcon.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonLargeIcon.Text = "大圖示";
            this.toolStripButtonLargeIcon.Visible = false;
            this.toolStripButtonLargeIcon.Click += new System.EventHandler(this.toolStripButtonLargeIcon_Click);
            // 
            // toolStripButtonSmallIcon
            // 
            this.toolStripButtonSmallIcon.Checked = true;
            this.toolStripButtonSmallIcon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonSmallIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSmallIcon.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSmallIcon.Image")));
            this.toolStripButtonSmallIcon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSmallIcon.Name = "toolStripButtonSmallIcon";
            this.toolStripButtonSmallIcon.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonSmallIcon.Text = "小圖示";
            this.toolStripButtonSmallIcon.Visible = false;
            this.toolStripButtonSmallIcon.Click += new System.EventHandler(this.toolStripButtonSmallIcon_Click);
            // 
            // panelDictionary
            // 
            this.panelDictionary.Controls.Add(this.statusStripDictionary);
            this.panelDictionary.Controls.Add(this.listViewDictionary);
            this.panelDictionary.Controls.Add(this.panelDictionaryFilter);
            this.panelDictionary.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelDictionary.Location = new System.Drawing.Point(847, 31);
            this.panelDictionary.Name = "panelDictionary";
            this.panelDictionary.Size = new System.Drawing.Size(181, 303);
            this.panelDictionary.TabIndex = 7;
            // 
            // statusStripDictionary
            // 
            this.statusStripDictionary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelDictionary});
            this.statusStripDictionary.Location = new System.Drawing.Point(0, 281);
            this.statusStripDictionary.Name = "statusStripDictionary";
            this.statusStripDictionary.Size = new System.Drawing.Size(181, 22);
            this.statusStripDictionary.TabIndex = 2;
            this.statusStripDictionary.Text = "statusStrip3";
            // 
            // toolStripStatusLabelDictionary
            // 
            this.toolStripStatusLabelDictionary.Name = "toolStripStatusLabelDictionary";
            this.toolStripStatusLabelDictionary.Size = new System.Drawing.Size(104, 17);
            this.toolStripStatusLabelDictionary.Text = "toolStripStatusLabel1";
            // 
            // listViewDictionary
            // 
            this.listViewDictionary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDictionary.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.listViewDictionary.FullRowSelect = true;
            this.listViewDictionary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDictionary.HideSelection = false;
            this.listViewDictionary.Location = new System.Drawing.Point(0, 75);
            this.listViewDictionary.MultiSelect = false;
            this.listViewDictionary.Name = "listViewDictionary";
            this.listViewDictionary.ShowItemToolTips = true;
            this.listViewDictionary.Size = new System.Drawing.Size(181, 228);
            this.listViewDictionary.StateImageList = this.imageListDictHotkeys;
            this.listViewDictionary.TabIndex = 1;
            this.listViewDictionary.UseCompatibleStateImageBehavior = false;
            this.listViewDictionary.View = System.Windows.Forms.View.Details;
            this.listViewDictionary.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewDictionary_ItemSelectionChanged);
            this.listViewDictionary.DoubleClick += new System.EventHandler(this.listViewDictionary_DoubleClick);
            this.listViewDictionary.Enter += new System.EventHandler(this.listViewDictionary_Enter);
            this.listViewDictionary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewDictionary_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 1024;
            // 
            // imageListDictHotkeys
            // 
            this.imageListDictHotkeys.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDictHotkeys.ImageStream")));
            this.imageListDictHotkeys.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListDictHotkeys.Images.SetKeyName(0, "NIMENU0.bmp");
            this.imageListDictHotkeys.Images.SetKeyName(1, "NIMENU1.bmp");
            this.imageListDictHotkeys.Images.SetKeyName(2, "NIMENU2.bmp");
            this.imageListDictHotkeys.Images.SetKeyName(3, "NIMENU3.bmp");
            this.imageListDictHotkeys.Images.SetKeyName(4, "NIMENU4.bmp");
            this.imageListDictHotkeys.Images.SetKeyName(5, "NIMENU5.bmp");
            this.imageListDictHotkeys.Images.SetKeyName(6, "NIMENU6.bmp");
            this.imageListDictHotkeys.Images.SetKeyName(7, "NIMENU7.bmp");
            this.imageListDictHotkeys.Images.SetKeyName(8, "NIMENU8.bmp");
            this.imageListDictHotkeys.Images.SetKeyName(9, "NIMENU9.bmp");
            // 
            // panelDictionaryFilter
            // 
            this.panelDictionaryFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelDictionaryFilter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDictionaryFilter.Controls.Add(this.toolStripDictFilter);
            this.panelDictionaryFilter.Controls.Add(this.labelDictID);
            this.panelDictionaryFilter.Controls.Add(this.labelDictName);
            this.panelDictionaryFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDictionaryFilter.Location = new System.Drawing.Point(0, 0);
            this.panelDictionaryFilter.Name = "panelDictionaryFilter";
            this.panelDictionaryFilter.Size = new System.Drawing.Size(181, 75);
            this.panelDictionaryFilter.TabIndex = 0;
            // 
            // toolStripDictFilter
            // 
            this.toolStripDictFilter.BackColor = System.Drawing.SystemColors.ControlLight;
            this.toolStripDictFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripDictFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDictFilter,
            this.toolStripSeparator7,
            this.toolStripTextBoxDictFilter});
            this.toolStripDictFilter.Location = new System.Drawing.Point(0, 46);
            this.toolStripDictFilter.Name = "toolStripDictFilter";
            this.toolStripDictFilter.Size = new System.Drawing.Size(177, 25);
            this.toolStripDictFilter.TabIndex = 4;
            this.toolStripDictFilter.Text = "toolStrip1";
            // 
            // toolStripButtonDictFilter
            // 
            this.toolStripButtonDictFilter.CheckOnClick = true;
            this.toolStripButtonDictFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonDictFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDictFilter.Name = "toolStripButtonDictFilter";
            this.toolStripButtonDictFilter.Size = new System.Drawing.Size(33, 22);
            this.toolStripButtonDictFilter.Text = "查詢";
            this.toolStripButtonDictFilter.Click += new System.EventHandler(this.toolStripButtonDictFilter_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripTextBoxDictFilter
            // 
            this.toolStripTextBoxDictFilter.Name = "toolStripTextBoxDictFilter";
            this.toolStripTextBoxDictFilter.Size = new System.Drawing.Size(110, 25);
            this.toolStripTextBoxDictFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxDictFilter_KeyUp);
            // 
            // labelDictID
            // 
            this.labelDictID.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.labelDictID.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelDictID.Location = new System.Drawing.Point(3, 2);
            this.labelDictID.Name = "labelDictID";
            this.labelDictID.Size = new System.Drawing.Size(172, 15);
            this.labelDictID.TabIndex = 3;
            this.labelDictID.Text = "發生地點";
            this.labelDictID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDictID.Visible = false;
            // 
            // labelDictName
            // 
            this.labelDictName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.labelDictName.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelDictName.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelDictName.Location = new System.Drawing.Point(3, 19);
            this.labelDictName.Name = "labelDictName";
            this.labelDictName.Size = new System.Drawing.Size(172, 20);
            this.labelDictName.TabIndex = 2;
            this.labelDictName.Text = "發生地點 ";
            this.labelDictName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelMetadataDictionary
            // 
            this.panelMetadataDictionary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.panelMetadataDictionary.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelMetadataDictionary.Location = new System.Drawing.Point(843, 31);
            this.panelMetadataDictionary.Name = "panelMetadataDictionary";
            this.panelMetadataDictionary.Size = new System.Drawing.Size(4, 303);
            this.panelMetadataDictionary.TabIndex = 8;
            this.panelMetadataDictionary.Visible = false;
            // 
            // splitterThumbnailMetadata
            // 
            this.splitterThumbnailMetadata.BackColor = System.Drawing.Color.LightSeaGreen;
            this.splitterThumbnailMetadata.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.splitterThumbnailMetadata.Location = new System.Drawing.Point(375, 31);
            this.splitterThumbnailMetadata.Name = "splitterThumbnailMetadata";
            this.splitterThumbnailMetadata.Size = new System.Drawing.Size(5, 303);
            this.splitterThumbnailMetadata.TabIndex = 10;
            this.splitterThumbnailMetadata.TabStop = false;
            this.splitterThumbnailMetadata.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterThumbnailMetadata_SplitterMoved);
            // 
            // openFileDialogAdd
            // 
            this.openFileDialogAdd.FileName = "openFileDialog1";
            this.openFileDialogAdd.Multiselect = true;
            this.openFileDialogAdd.SupportMultiDottedExtensions = true;
            // 
            // openFileDialogImportTemplate
            // 
            this.openFileDialogImportTemplate.Filter = "範本檔|*.xml";
            this.openFileDialogImportTemplate.Multiselect = true;
            this.openFileDialogImportTemplate.Title = "請選擇載入範本檔";
            // 
            // panelLargePhoto
            // 
            this.panelLargePhoto.AutoScroll = true;
            this.panelLargePhoto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelLargePhoto.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLargePhoto.Location = new System.Drawing.Point(380, 31);
            this.panelLargePhoto.Name = "panelLargePhoto";
            this.panelLargePhoto.Size = new System.Drawing.Size(160, 303);
            this.panelLargePhoto.TabIndex = 11;
            // 
            // panelShowHideLargePhoto
            // 
            this.panelShowHideLargePhoto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(203)))), ((int)(((byte)(0)))));
            this.panelShowHideLargePhoto.Cursor = System.Windows.Forms.Cursors.PanWest;
            this.panelShowHideLargePhoto.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelShowHideLargePhoto.Location = new System.Drawing.Point(540, 31);
            this.panelShowHideLargePhoto.Name = "panelShowHideLargePhoto";
            this.panelShowHideLargePhoto.Size = new System.Drawing.Size(4, 303);
            this.panelShowHideLargePhoto.TabIndex = 12;
            this.panelShowHideLargePhoto.Click += new System.EventHandler(this.panelShowHideLargePhoto_Click);
            // 
            // panelAttachFile
            // 
            this.panelAttachFile.Controls.Add(this.listViewAttachFileList);
            this.panelAttachFile.Controls.Add(this.panelAttachActions);
            this.panelAttachFile.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelAttachFile.Location = new System.Drawing.Point(663, 31);
            this.panelAttachFile.Name = "panelAttachFile";
            this.panelAttachFile.Size = new System.Drawing.Size(180, 303);
            this.panelAttachFile.TabIndex = 15;
            this.panelAttachFile.Visible = false;
            // 
            // listViewAttachFileList
            // 
            this.listViewAttachFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderAttachFileList});
            this.listViewAttachFileList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listViewAttachFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewAttachFileList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewAttachFileList.Location = new System.Drawing.Point(0, 49);
            this.listViewAttachFileList.Name = "listViewAttachFileList";
            this.listViewAttachFileList.Size = new System.Drawing.Size(180, 254);
            this.listViewAttachFileList.TabIndex = 1;
            this.listViewAttachFileList.UseCompatibleStateImageBehavior = false;
            this.listViewAttachFileList.View = System.Windows.Forms.View.List;
            this.listViewAttachFileList.DoubleClick += new System.EventHandler(this.listViewAttachFileList_DoubleClick);
            // 
            // panelAttachActions
            // 
            this.panelAttachActions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelAttachActions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAttachActions.Controls.Add(this.toolStripAttachFile);
            this.panelAttachActions.Controls.Add(this.labelAttachFile);
            this.panelAttachActions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAttachActions.Location = new System.Drawing.Point(0, 0);
            this.panelAttachActions.Name = "panelAttachActions";
            this.panelAttachActions.Size = new System.Drawing.Size(180, 49);
            this.panelAttachActions.TabIndex = 0;
            // 
            // toolStripAttachFile
            // 
            this.toolStripAttachFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ButtonAttachAdd,
            this.ButtonAttachRemove,
            this.ButtonAttachRename,
            this.ButtonAttachOpen});
            this.toolStripAttachFile.Location = new System.Drawing.Point(0, 20);
            this.toolStripAttachFile.Name = "toolStripAttachFile";
            this.toolStripAttachFile.Size = new System.Drawing.Size(176, 25);
            this.toolStripAttachFile.TabIndex = 4;
            this.toolStripAttachFile.Text = "toolStrip1";
            this.toolStripAttachFile.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripAttachFile_ItemClicked);
            // 
            // ButtonAttachAdd
            // 
            this.ButtonAttachAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonAttachAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonAttachAdd.Name = "ButtonAttachAdd";
            this.ButtonAttachAdd.Size = new System.Drawing.Size(33, 22);
            this.ButtonAttachAdd.Text = "新增";
            // 
            // ButtonAttachRemove
            // 
            this.ButtonAttachRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonAttachRemove.Image = ((System.Drawing.Image)(resources.GetObject("ButtonAttachRemove.Image")));
            this.ButtonAttachRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonAttachRemove.Name = "ButtonAttachRemove";
            this.ButtonAttachRemove.Size = new System.Drawing.Size(33, 22);
            this.ButtonAttachRemove.Text = "刪除";
            // 
            // ButtonAttachRename
            // 
            this.ButtonAttachRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonAttachRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonAttachRename.Name = "ButtonAttachRename";
            this.ButtonAttachRename.Size = new System.Drawing.Size(57, 22);
            this.ButtonAttachRename.Text = "重新命名";
            // 
            // ButtonAttachOpen
            // 
            this.ButtonAttachOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonAttachOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonAttachOpen.Name = "ButtonAttachOpen";
            this.ButtonAttachOpen.Size = new System.Drawing.Size(33, 22);
            this.ButtonAttachOpen.Text = "查看";
            // 
            // labelAttachFile
            // 
            this.labelAttachFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.labelAttachFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelAttachFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAttachFile.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelAttachFile.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelAttachFile.Location = new System.Drawing.Point(0, 0);
            this.labelAttachFile.Margin = new System.Windows.Forms.Padding(10);
            this.labelAttachFile.Name = "labelAttachFile";
            this.labelAttachFile.Size = new System.Drawing.Size(176, 20);
            this.labelAttachFile.TabIndex = 3;
            this.labelAttachFile.Text = "附加檔案 ";
            this.labelAttachFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitterMeta_Dictionary
            // 
            this.splitterMeta_Dictionary.BackColor = System.Drawing.Color.LightSeaGreen;
            this.splitterMeta_Dictionary.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterMeta_Dictionary.Location = new System.Drawing.Point(658, 31);
            this.splitterMeta_Dictionary.Name = "splitterMeta_Dictionary";
            this.splitterMeta_Dictionary.Size = new System.Drawing.Size(5, 303);
            this.splitterMeta_Dictionary.TabIndex = 16;
            this.splitterMeta_Dictionary.TabStop = false;
            this.splitterMeta_Dictionary.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterThumbnailMetadata_SplitterMoved);
            // 
            // panelMetadata
            // 
            this.panelMetadata.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelMetadata.Controls.Add(this.panelPageContainer);
            this.panelMetadata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMetadata.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(203)))), ((int)(((byte)(0)))));
            this.panelMetadata.Location = new System.Drawing.Point(544, 31);
            this.panelMetadata.Name = "panelMetadata";
            this.panelMetadata.Size = new System.Drawing.Size(114, 303);
            this.panelMetadata.TabIndex = 17;
            // 
            // panelPageContainer
            // 
            this.panelPageContainer.AutoScroll = true;
            this.panelPageContainer.Controls.Add(this.tabControlMetadataControls);
            this.panelPageContainer.Location = new System.Drawing.Point(3, 5);
            this.panelPageContainer.Name = "panelPageContainer";
            this.panelPageContainer.Size = new System.Drawing.Size(223, 265);
            this.panelPageContainer.TabIndex = 2;
            // 
            // tabControlMetadataControls
            // 
            this.tabControlMetadataControls.Controls.Add(this.tabPage1);
            this.tabControlMetadataControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMetadataControls.Enabled = false;
            this.tabControlMetadataControls.Location = new System.Drawing.Point(0, 0);
            this.tabControlMetadataControls.Name = "tabControlMetadataControls";
            this.tabControlMetadataControls.SelectedIndex = 0;
            this.tabControlMetadataControls.Size = new System.Drawing.Size(223, 265);
            this.tabControlMetadataControls.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(215, 240);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1028, 356);
            this.Controls.Add(this.panelMetadata);
            this.Controls.Add(this.splitterMeta_Dictionary);
            this.Controls.Add(this.panelAttachFile);
            this.Controls.Add(this.panelShowHideLargePhoto);
            this.Controls.Add(this.panelLargePhoto);
            this.Controls.Add(this.splitterThumbnailMetadata);
            this.Controls.Add(this.panelMetadataDictionary);
            this.Controls.Add(this.panelDictionary);
            this.Controls.Add(this.panelThumbnail);
            this.Controls.Add(this.panelFolderThumbnail);
            this.Controls.Add(this.panelFolders);
            this.Controls.Add(this.panelTopSplitter);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.statusStripProgressUpload);
            this.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Metadata Editor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.statusStripProgressUpload.ResumeLayout(false);
            this.statusStripProgressUpload.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.panelFolders.ResumeLayout(false);
            this.panelFolderList.ResumeLayout(false);
            this.panelMultipleFolderFound.ResumeLayout(false);
            this.panelFolderSearchResult.ResumeLayout(false);
            this.panelFolderSearchResult.PerformLayout();
            this.panelFolderAction.ResumeLayout(false);
            this.panelFolderAction.PerformLayout();
            this.panelThumbnail.ResumeLayout(false);
            this.panelThumbnail.PerformLayout();
            this.panelThumbList.ResumeLayout(false);
            this.statusStripThumbnails.ResumeLayout(false);
            this.statusStripThumbnails.PerformLayout();
            this.toolStripThumbControl.ResumeLayout(false);
            this.toolStripThumbControl.PerformLayout();
            this.panelDictionary.ResumeLayout(false);
            this.panelDictionary.PerformLayout();
            this.statusStripDictionary.ResumeLayout(false);
            this.statusStripDictionary.PerformLayout();
            this.panelDictionaryFilter.ResumeLayout(false);
            this.panelDictionaryFilter.PerformLayout();
            this.toolStripDictFilter.ResumeLayout(false);
            this.toolStripDictFilter.PerformLayout();
            this.panelAttachFile.ResumeLayout(false);
            this.panelAttachActions.ResumeLayout(false);
            this.panelAttachActions.PerformLayout();
            this.toolStripAttachFile.ResumeLayout(false);
            this.toolStripAttachFile.PerformLayout();
            this.panelMetadata.ResumeLayout(false);
            this.panelPageContainer.ResumeLayout(false);
            this.tabControlMetadataControls.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
