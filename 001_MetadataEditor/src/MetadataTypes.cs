using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using XMLService;

namespace MetadataEditor
{
    /// <summary>
    /// One upload set read from config.xml, and one queued upload task in FormUploadStatus.
    /// </summary>
    public class UploadInfo
    {
        public string Name = "";
        public string import_xsl = "";
        public string export_xsl = "";
        public string upload_location = "";
        public string upload_protocol = "";
        public string upload_userid = "";
        public string upload_password = "";

        public string UploadFile = "";
        public string FilePath = "";
        public string ClassFolder = "";
        public string FileName = "";
        public List<AttachFileInfo> AttachedFileList = new List<AttachFileInfo>();
    }

    /// <summary>
    /// A file handed from FormMain to the upload queue.
    /// </summary>
    public class UploadFileData
    {
        public string UploadTempFolder = "";
        public string FilePath = "";
        public string ClassFolder = "";
        public string FileName = "";
        public bool RemoveSourceFile = false;
        public string XSLFile = "";
        public List<AttachFileInfo> AttachedFileList = new List<AttachFileInfo>();
    }

    /// <summary>
    /// The unsaved metadata of one file in the edit buffer.
    /// </summary>
    public class MetadataEditingItem
    {
        public string XMLFileName = "";
        public bool Modified = false;
        public AXMDocument MetadataItems = new AXMDocument();
        public List<string> NewlyAddedAttachFileList = new List<string>();
        public List<string> RemovedAttachFileList = new List<string>();
    }

    /// <summary>
    /// A thumbnail to be made by a background thread.
    /// </summary>
    public class ThumbThreadData
    {
        public int ItemIndex = -1;
        public string MetadataFile = "";
        public string SourceImageFile = "";
        public string ThumbnailFile = "";
    }

    /// <summary>
    /// The field control of an AttachFileDialog item: it only shows 無 or 共N筆 and is not typed
    /// into.
    /// </summary>
    public class AttachFileList : TextBox
    {
        public AttachFileList()
        {
            ReadOnly = true;
        }
    }

    public delegate void AddNewThumbNodeInThreadDelegate(Image ThumbLargeImage, Image ThumbSmallImage, ListViewItem NewMetaItem, int TotalFileCount, int FinishedFileCount, int ValidFileCount);
    public delegate void RefreshThumbnailDelegate(String MetadataFile, String ThumbnailFile, int ItemIndex, int ImageWidth, int ImageHeight);
    public delegate void NoneUploadingQueueInThreadDelegate();
    public delegate void AppendUploadTaskInThreadDelegate(object objUploadFileData);
}
