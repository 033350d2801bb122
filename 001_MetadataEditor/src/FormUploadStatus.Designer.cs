using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Xsl;
using XMLService;
using System;
using FTPLib;

namespace MetadataEditor
{
    public partial class FormUploadStatus : Form
    {
        private Thread UploadFilesThread = null;
        public List<UploadInfo> UploadTaskList = new List<UploadInfo>();
        private string UploadServer = "203.0.113.10";
        private string UploadUser = "administrator";
        private string UploadPassword = "<UPLOAD_PASSWORD>";
        private string UploadPath = "MetadataEditorUpload";
        private string UploadTempPath = @"c:\UploadTest";
        public ToolStripProgressBar MainProgressBar = null;
        public ToolStripLabel MainProgressLabel = null;
        public bool RequestStopUpload = false;
        public ListView ListViewUploadList = null;

        public FormUploadStatus()
        {
            InitializeComponent();
            ListViewUploadList = listViewUploadList;

            timerCheckUploadQueue.Start();
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        public void SetUploadInfo(string uploadServer, string uploadUser, string uploadPassword, string uploadPath)
        {
            UploadServer = uploadServer;
            UploadUser = uploadUser;
            UploadPassword = uploadPassword;
            UploadPath = uploadPath;
            if (UploadTaskList.Count > 0)
            {
                labelUpload.Text = "連線上傳主機(" + uploadServer + ")";
            }
            else
            {
                labelUpload.Text = "沒有等待上傳的檔案";
            }
            labelUploadedSize.Text = "";

        }

        public void DoUpload(UploadInfo uploadInfo)
        {
            try
            {
                this.Invoke(new StartUploadDelegate(StartUploadUpdateButton));
            }
            catch
            {
            }

            RequestStopUpload = false;
            if ((UploadFilesThread != null) && (UploadFilesThread.ThreadState == ThreadState.Stopped)) UploadFilesThread = null;
            if ((UploadFilesThread != null) && (UploadFilesThread.ThreadState == ThreadState.Aborted)) UploadFilesThread = null;

            if (UploadFilesThread == null)
            {
                try
                {
                    this.Invoke(new UpateUploadStatusDelegate(UpateUploadStatus), "檔案上傳前置作業處理中..");
                }
                catch
                {
                }
                UploadFilesThread = new Thread(FileUploadThread);
                UploadFilesThread.IsBackground = true;
                UploadFilesThread.Priority = ThreadPriority.Lowest;
                UploadFilesThread.Start();
            }


        }

        public void StartUploadUpdateButton()
        {
            buttonCancel.Visible = true;
         }

        //執行緒執行內容
        private void FileUploadThread(object objUploadInfo)
        {
            FTP ftp = null;
            UpdateUploadProgressInThreadDelegate UpdateUploadProgressDelegate = UpdateUploadProgressInThread;
            UploadInfo uploadInfo = new UploadInfo();
            long BytesTotal = 0;
            long BytesUploaded = 0;
            if (UploadTaskList.Count > 0)
            {
                try
                {
                    try
                    {
                        this.Invoke(UpdateUploadProgressDelegate, "", "", -1, -1);
                    }
                    catch
                    {
                    }

                    ftp = new FTPLib.FTP(UploadServer, UploadUser, UploadPassword);
                    if (UploadPath != "") ftp.ChangeDir(UploadPath);
                    try
                    {
                        ftp.MakeDir("MetadataEditor_Upload_Temp");
                    }
                    catch
                    {
                    }
                    try
                    {
                        ftp.MakeDir("attach_file");
                    }
                    catch
                    {
                    }


                    while (UploadTaskList.Count > 0)
                    {
                        uploadInfo = (UploadInfo)UploadTaskList[0];

                        // A task whose file or metadata is missing can never be sent, so it leaves
                        // the queue; its temp file stays listed for CancelAllUploadtask to restore.
                        if ((!File.Exists(uploadInfo.UploadFile)) ||
                           (!File.Exists(ChangeFileExt(uploadInfo.UploadFile, ".xml"))))
                        {
                            UploadTaskList.RemoveAt(0);
                            Thread.Sleep(0);
                            continue;
                        }
                        Directory.SetCurrentDirectory(ExtractFilePath(uploadInfo.UploadFile));

                        try
                        {

                            //傳送附加檔
                            if (uploadInfo.AttachedFileList.Count > 0)
                            {
                                ftp.ChangeDir("attach_file");
                                for (int i = 0; i < uploadInfo.AttachedFileList.Count; i++)
                                {

                                    ftp.OpenUpload((string)uploadInfo.AttachedFileList[i].GUIDFileName, ExtractFileName((string)uploadInfo.AttachedFileList[i].GUIDFileName));
                                    BytesTotal = ftp.FileSize;
                                    try
                                    {
                                        this.Invoke(UpdateUploadProgressDelegate, (string)uploadInfo.AttachedFileList[i].GUIDFileName, "附加檔案>" + ExtractFileName(uploadInfo.AttachedFileList[i].SourceFileName), ftp.FileSize, 0);
                                    }
                                    catch
                                    {
                                    }
                                    BytesUploaded = 0;
                                    while ((ftp.DoUpload() > 0) && (!RequestStopUpload))
                                    {
                                        BytesUploaded = ftp.BytesTotal;
                                        try
                                        {
                                            this.Invoke(UpdateUploadProgressDelegate, (string)uploadInfo.AttachedFileList[i].GUIDFileName, "附加檔案>" + ExtractFileName(uploadInfo.AttachedFileList[i].SourceFileName), BytesTotal, BytesUploaded);
                                        }
                                        catch
                                        {
                                        }
                                        Thread.Sleep(0);
                                    }
                                }
                                ftp.ChangeDir("..");
                            }

                            ftp.ChangeDir("MetadataEditor_Upload_Temp");
                            ftp.OpenUpload(uploadInfo.UploadFile, ExtractFileName(uploadInfo.UploadFile));
                            BytesTotal = ftp.FileSize;
                            try
                            {
                                this.Invoke(UpdateUploadProgressDelegate, uploadInfo.UploadFile, uploadInfo.FileName, ftp.FileSize, 0);
                            }
                            catch
                            {
                            }
                            BytesUploaded = 0;
                            while ((ftp.DoUpload() > 0) && (!RequestStopUpload))
                            {
                                BytesUploaded = ftp.BytesTotal;
                                try
                                {
                                    this.Invoke(UpdateUploadProgressDelegate, uploadInfo.UploadFile, uploadInfo.FileName, BytesTotal, BytesUploaded);
                                }
                                catch
                                {
                                }
                                Thread.Sleep(0);
                            }
                            if (BytesUploaded >= BytesTotal)
                            {
                                if (File.Exists(ChangeFileExt(uploadInfo.UploadFile, ".xml")))
                                {
                                    ftp.OpenUpload(ChangeFileExt(uploadInfo.UploadFile, ".xml"), ExtractFileName(ChangeFileExt(uploadInfo.UploadFile, ".xml")));
                                    BytesTotal = ftp.FileSize;
                                    BytesUploaded = 0;
                                    while ((ftp.DoUpload() > 0) && (!RequestStopUpload))
                                    {
                                        BytesUploaded = ftp.BytesTotal;
                                        try
                                        {
                                            this.Invoke(UpdateUploadProgressDelegate, uploadInfo.UploadFile, uploadInfo.FileName + " Metadata 資訊", BytesTotal, BytesUploaded);
                                        }
                                        catch
                                        {
                                        }
                                        Thread.Sleep(0);
                                    }
                                }
                                //指定檔案傳送結束
                                ftp.RenameFile(ChangeFileExt(ExtractFileName(uploadInfo.UploadFile), ".xml"), "../" + ChangeFileExt(ExtractFileName(uploadInfo.UploadFile), ".xml"));
                                ftp.RenameFile(ExtractFileName(uploadInfo.UploadFile), "../" + ExtractFileName(uploadInfo.UploadFile));
                                UploadTaskList.RemoveAt(0);
                                File.Delete(uploadInfo.UploadFile);
                                File.Delete(ChangeFileExt(uploadInfo.UploadFile, ".xml"));
                                File.Delete(ChangeFileExt(uploadInfo.UploadFile, "_source.xml"));
                                try
                                {
                                    if (File.Exists(uploadInfo.FilePath + "\\thumbs\\" + uploadInfo.FileName + ".jpg")) File.Delete(uploadInfo.FilePath + "\\thumbs\\" + uploadInfo.FileName + ".jpg");
                                }
                                catch
                                {
                                }
                                for (int i = 0; i < uploadInfo.AttachedFileList.Count; i++)
                                {
                                    try
                                    {
                                        File.Delete((string)uploadInfo.AttachedFileList[i].GUIDFileName);
                                    }
                                    catch
                                    {
                                    }
                                }

                            }

                            
                            ftp.ChangeDir("..");
                        }
                        catch
                        {
                            //上傳失敗: a new connection starts again in the upload folder, whichever
                            //folder the failure left the old one in
                            try
                            {
                                ftp.Disconnect();
                            }
                            catch
                            {
                            }
                            if (!ftp.IsConnected)
                            {
                                try
                                {
                                    ftp = new FTPLib.FTP(UploadServer, UploadUser, UploadPassword);
                                    if (UploadPath != "") ftp.ChangeDir(UploadPath);
                                }
                                catch
                                {
                                }
                            }
                        }

                        if (RequestStopUpload)
                        {
                            ftp.Disconnect();
                            ftp = new FTPLib.FTP(UploadServer, UploadUser, UploadPassword);
                            if (UploadPath != "") ftp.ChangeDir(UploadPath);
                            ftp.ChangeDir("MetadataEditor_Upload_Temp");
                            try
                            {
                                ftp.RemoveFile(ExtractFileName(uploadInfo.UploadFile));
                            }
                            catch
                            {
                            }
                            try
                            {
                                ftp.RemoveFile(ChangeFileExt(ExtractFileName(uploadInfo.UploadFile), ".xml"));
                            }
                            catch
                            {
                            }
                            if (uploadInfo.AttachedFileList.Count > 0)
                            {
                                ftp.ChangeDir("..");
                                ftp.ChangeDir("attach_file");
                                for (int i = 0; i < uploadInfo.AttachedFileList.Count; i++)
                                {
                                    try
                                    {
                                        ftp.RemoveFile(ExtractFileName((string)uploadInfo.AttachedFileList[i].GUIDFileName));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            break;
                        }

                        Thread.Sleep(0);
                    }
                    ftp.Disconnect();
                }
                catch (Exception ex)
                {
                    try
                    {
                        this.Invoke(new UpateUploadStatusDelegate(UpateUploadStatus), ex.Message);
                    }
                    catch
                    {
                    }
                }
            }
            try
            {
                this.Invoke(UpdateUploadProgressDelegate, "", "", -1, -1);
            }
            catch
            {
            }
        }

        //update label delegate
        private void UpateUploadStatus(string ErrorMessage)
        {
            if (!labelUpload.InvokeRequired)
            {
                labelUpload.Text = ErrorMessage;
                return;
            }
            else
            {
                try
                {
                    this.Invoke(new UpateUploadStatusDelegate(UpateUploadStatus), ErrorMessage);
                }
                catch
                {
                }
            }
        }

        public bool AppendingUploadTask = false;

        public void AppendUploadTask(string UploadTempFolder, string FilePath, string ClassFolder, string FileName, bool RemoveSourceFile, string XSLFile, List<AttachFileInfo> AttachedFiles)
        {
            if (!File.Exists(FilePath + "\\" + FileName)) return;
            AppendingUploadTask = true;

            for (int i = 0; i < AttachedFiles.Count; i++)
            {
                if (CheckIfFileOpenedByOther(AttachedFiles[i].GUIDFileName))
                {
                    MessageBox.Show("檔案夾:" + ClassFolder + "\n檔名:" + FileName + "\n附加檔案:" + ExtractFileName(AttachedFiles[i].OriginalFileName) + "\n被開啟無法上傳,\n請關閉檔案,刷新分類資料夾再重試");
                    AppendingUploadTask = false;
                    return;
                }
            }

            try
            {
                this.Invoke(new UpateUploadStatusDelegate(UpateUploadStatus), "檔案上傳前置作業處理中..");
            }
            catch
            {
            }
            UploadTempPath = UploadTempFolder;
            string TempUploadFile = UploadTempFolder + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + System.Guid.NewGuid().ToString() + ExtractFileExt(FileName);
            //複製主要檔案到臨時資料夾
            File.Copy(FilePath + "\\" + FileName, TempUploadFile, true);
            if (File.Exists(TempUploadFile))
            {
                UploadInfo uploadInfo = new UploadInfo();
                ListViewItem ListViewItem = new ListViewItem();

                AXMDocument xmlDoc = new AXMDocument();

                #region 轉出source.xml

                if (File.Exists(ChangeFileExt(FilePath + "\\" + FileName, ".xml")))
                {
                    File.Copy(ChangeFileExt(FilePath + "\\" + FileName, ".xml"), ChangeFileExt(TempUploadFile, "_source.xml"), true);
                    xmlDoc.OpenFile(ChangeFileExt(TempUploadFile, "_source.xml"));
                    xmlDoc.SetData("UploadFileName", ExtractFileName(TempUploadFile));
                    xmlDoc.SaveFile(ChangeFileExt(TempUploadFile, "_source.xml"));

                    //轉出利用xsl file樣板轉出主要的xml抽取資料
                    if (File.Exists(XSLFile))
                    {
                        try
                        {
                            XslCompiledTransform xsl = new XslCompiledTransform();
                            xsl.Load(XSLFile);

                            xsl.Transform(ChangeFileExt(TempUploadFile, "_source.xml"), ChangeFileExt(TempUploadFile, ".xml"));
                        }
                        catch
                        {
                        }
                    }
                    if (!File.Exists(ChangeFileExt(TempUploadFile, ".xml")))
                    {
                        File.Copy(ChangeFileExt(TempUploadFile, "_source.xml"), ChangeFileExt(TempUploadFile, ".xml"), true);
                    }
                }
                #endregion
                //上傳之後刪除原始檔
                if (File.Exists(TempUploadFile) && RemoveSourceFile)
                {
                    try
                    {
                        File.Delete(FilePath + "\\" + FileName);
                        File.Delete(ChangeFileExt(FilePath + "\\" + FileName, ".xml"));
                    }
                    catch
                    {
                    }
                    if (File.Exists(FilePath + "\\" + FileName))
                    {
                        try
                        {
                            if (File.Exists(TempUploadFile)) File.Delete(TempUploadFile);
                            if (File.Exists(ChangeFileExt(TempUploadFile, ".xml"))) File.Delete(ChangeFileExt(TempUploadFile, ".xml"));
                        }
                        catch
                        {
                        }
                        MessageBox.Show("檔案夾:" + ClassFolder + "\n檔名:" + FileName + "\n檔案被開啟無法上傳,\n請關閉檔案,刷新分類資料夾再重試");
                        AppendingUploadTask = false;
                        return;
                    }
                }

                uploadInfo.UploadFile = TempUploadFile;
                uploadInfo.FilePath = FilePath;
                uploadInfo.ClassFolder = ClassFolder;
                uploadInfo.FileName = FileName;
                uploadInfo.AttachedFileList = AttachedFiles;
                ListViewItem.Text = ClassFolder;
                ListViewItem.SubItems.Add(FileName);
                ListViewItem.SubItems.Add(TempUploadFile);
                try
                {
                    this.Invoke(new UpateUploadTaskListInThreadDelegate(UpdateUploadListInThread), ListViewItem);
                }
                catch
                {
                }
                //記錄上傳資訊給更新處理
                FileInfo fileInfo = new FileInfo(UploadTempFolder + @"\SourceFileInfo.txt");
                StreamWriter sw = null;
                if (File.Exists(UploadTempFolder + @"\SourceFileInfo.txt"))
                    sw = fileInfo.AppendText();
                else
                    sw = fileInfo.CreateText();
                sw.WriteLine(ExtractFileName(TempUploadFile) + "=" + FilePath + "\\" + FileName);
                sw.Close();
                UploadTaskList.Add(uploadInfo);

                DoUpload(uploadInfo);
                AppendingUploadTask = false;

            }
            else
            {
                AppendingUploadTask = false;
            }
        }

        private bool CheckIfFileOpenedByOther(string psFileName)
        {
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(psFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch
            {
            }

            if (fileStream == null)
            {
                return true;
            }
            else
            {
                fileStream.Close();
                return false;
            }
        }
        //append item to uploadlist view
        void UpdateUploadListInThread(object objUploadListItem)
        {
            ListViewItem ListViewItem = (ListViewItem)objUploadListItem;
            if (!ListViewUploadList.InvokeRequired)
            {
                bool result = false;
                for (int i = 0; i < ListViewUploadList.Items.Count; i++)
                {
                    if ((ListViewUploadList.Items[i].Text == ListViewItem.Text) && (ListViewUploadList.Items[i].SubItems[1].Text == ListViewItem.SubItems[1].Text))
                    {
                        result = true;
                        break;
                    }
                }
                if (!result) ListViewUploadList.Items.Add(ListViewItem);
            }
            else
            {
                UpateUploadTaskListInThreadDelegate UpdateUploadListDelegate = UpdateUploadListInThread;
                this.Invoke(UpdateUploadListDelegate, objUploadListItem);
            }
        }

        //update upload progress delegate
        void UpdateUploadProgressInThread(string UploadTempFile, string FileName, long TotalBytes, long UploadedBytes)
        {
            int perscent = 0;
            if ((!progressBarUpload.InvokeRequired) && (!labelUpload.InvokeRequired) && (!labelUploadedSize.InvokeRequired) && (!listViewUploadList.InvokeRequired))
            {
                if ((UploadTempFile == "") && (FileName == "") && (TotalBytes == -1) && (UploadedBytes == -1))
                {

                    if (UploadTaskList.Count > 0)
                    {
                        MainProgressBar.Visible = true;
                        MainProgressLabel.Visible = true;
                        labelUpload.Text = "連線上傳主機(" + UploadServer + ")";
                        MainProgressLabel.Text = "連線上傳主機(" + UploadServer + ")";
                    }
                    else
                    {
                        listViewUploadList.Items.Clear();
                        if (AppendingUploadTask)
                        {
                            labelUpload.Text = "檔案上傳前置作業處理中..";
                            MainProgressLabel.Text = "檔案上傳前置作業處理中..";
                        }
                        else
                        {
                            MainProgressBar.Visible = false;
                            MainProgressLabel.Visible = false;
                            labelUpload.Text = "沒有等待上傳的檔案";
                            MainProgressLabel.Text = "";
                        }
                    }
                    labelUploadedSize.Text = "";
                    return;
                }

                labelUploadedSize.Text = UploadedBytes.ToString("###,###,###,##0") + "/" + TotalBytes.ToString("###,###,###,##0") + " bytes";
                perscent = TotalBytes > 0 ? (int)Math.Floor((double)UploadedBytes / (double)TotalBytes * 100) : 100;
                MainProgressBar.Value = perscent;
                MainProgressLabel.Text = "正在傳送 " + FileName;
                progressBarUpload.Value = perscent;
                labelUpload.Text = "正在傳送 " + FileName + "...";
                if (UploadedBytes >= TotalBytes)
                {
                    labelUpload.Text = FileName + " 傳送完畢!";
                    for (int i = 0; i < listViewUploadList.Items.Count; i++)
                    {
                        if (listViewUploadList.Items[i].SubItems[2].Text == UploadTempFile)
                        {
                            listViewUploadList.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
                MainProgressBar.Visible = true;
                MainProgressLabel.Visible = true;
            }
            else
            {
                UpdateUploadProgressInThreadDelegate UpdateUploadProgressDelegate = UpdateUploadProgressInThread;
                this.Invoke(UpdateUploadProgressDelegate, UploadTempFile, FileName, TotalBytes, UploadedBytes);
            }
        }
        //取出完整檔名的路徑
        public string ExtractFilePath(string FileName)
        {
            return FileName.Substring(0, FileName.LastIndexOf(@"\"));
        }
        //取出完整檔名的檔名
        public string ExtractFileName(string FileName)
        {
            return FileName.Substring(FileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }
        //取出完整檔名的副檔名
        public string ExtractFileExt(string FileName)
        {
            return FileName.LastIndexOf(".") < 0 ? "" : FileName.Substring(FileName.LastIndexOf("."));
        }
        //取代完整檔名的副檔名
        public string ChangeFileExt(string FileName, string NewExt)
        {
            return (FileName.LastIndexOf(".") < 0 ? FileName : FileName.Substring(0, FileName.LastIndexOf("."))) + NewExt;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            buttonCancel.Visible = false;
            RequestStopUpload = true;
            CancelAllUploadtask(UploadTempPath);
            this.Hide();
        }

        public void CancelAllUploadtask(string CheckTempPath)
        {
            MainProgressBar.Visible = false;
            MainProgressLabel.Text = "正在終止上傳..";
           //終止上傳執行緒
            //The thread reports through Invoke, so messages are pumped while it ends; the retry
            //timer waits meanwhile, so it can't start the upload again.
            if (UploadFilesThread != null)
            {
                timerCheckUploadQueue.Stop();
                while (UploadFilesThread.IsAlive)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                timerCheckUploadQueue.Start();
            }
            string TempUploadFole = CheckTempPath + "\\SourceFileInfo.txt";
            //清除臨時檔資料及上傳佇列
  
            List<string> fileNameList = new List<string>();
            List<string> fullFileNameList = new List<string>();

            string s;
            string FileName = "";
            string FullFileName = "";
            string ReadingString = "";
            int i = -1;
            string[] FileList = null;
            bool Restored = true;

            if (File.Exists(TempUploadFole))
            {
                try
                {
                    System.IO.StreamReader reader = System.IO.File.OpenText(TempUploadFole);
                    while (!reader.EndOfStream)
                    {
                        ReadingString = reader.ReadLine();
                        i = ReadingString.IndexOf("=");
                        if (i > 0)
                        {
                            FileName = ReadingString.Substring(0, i);
                            FullFileName = ReadingString.Substring(i + 1);
                            fileNameList.Add(FileName);
                            fullFileNameList.Add(FullFileName);
                        }
                    }
                    reader.Close();

                    FileList = Directory.GetFiles(CheckTempPath);
                    for (int j = 0; j < FileList.Length; j++)
                    {
                        i = fileNameList.IndexOf(ExtractFileName(FileList[j]));
                        if (i >= 0)
                        {
                            s = FileList[j];
                            FullFileName = (string)fullFileNameList[i];
                            if (File.Exists(ChangeFileExt(s, "_source.xml")))
                            {
                                File.Copy(ChangeFileExt(s, "_source.xml"), ChangeFileExt(FullFileName, ".xml"), true);
                                File.Delete(ChangeFileExt(s, "_source.xml"));
                            }
                            File.Delete(ChangeFileExt(s, ".xml"));
                            File.Copy(s, FullFileName, true);
                            try
                            {
                                File.Delete(s);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch
                {
                    Restored = false;
                }
            }

            UploadTaskList.Clear();
            listViewUploadList.Items.Clear();
            this.Hide();

            //Files that could not be put back stay, so a later cancel or start restores them
            FileList = Restored ? Directory.GetFiles(CheckTempPath) : new string[0];

            for (int i2 = 0; i2 < FileList.Length; i2++)
            {
                try
                {
                    File.Delete(FileList[i2]);
                }
                catch
                {
                }
            }
            MainProgressLabel.Visible = false;
        }

        private void timerCheckUploadQueue_Tick(object sender, EventArgs e)
        {
            try
            {
                if (UploadTaskList.Count > 0) DoUpload(null);
            }
            catch
            {
            }

        }

        private delegate void StartUploadDelegate();
        private delegate void UpateUploadStatusDelegate(string ErrorMessage);
        private delegate void UpateUploadTaskListInThreadDelegate(object objUploadListItem);
        private delegate void UpdateUploadProgressInThreadDelegate(string UploadTempFile, string FileName, long TotalBytes, long UploadedBytes);
    }
}
