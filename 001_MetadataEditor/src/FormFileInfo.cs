/*
 * Shows one asset file as a zoomed picture, with its name, type, pixel size and byte size beneath.
 * On load the image is read through GDI+ and falls back to FormMain's plug-in thumbnailer; on
 * close the window's title is taken out of the shared open-file list.
 */
namespace MetadataEditor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class FormFileInfo : Form
    {
        public string AssetFile = "";
        public string AssetFileExt = "";
        /// <summary>
        /// Shared with FormMain and every other such window; this window's Text leaves it on close.
        /// </summary>
        public List<string> OpenedFileList = null;

        public FormFileInfo()
        {
            this.InitializeComponent();
        }

        private void FormFileInfo_Load(object sender, EventArgs e)
        {
            Image image = null;
            try
            {
                using (FileStream fs = new FileStream(this.AssetFile, FileMode.Open, FileAccess.Read))
                {
                    // Copying into a new Bitmap lets the picture outlive the stream that is closed
                    // here; any read failure lands in the empty catch and leaves image null.
                    image = new Bitmap(Image.FromStream(fs));
                }
            }
            catch
            {
            }

            // A file that GDI+ can't read is drawn through the plug-ins, as FormMain draws it.
            if (image == null)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is FormMain)
                    {
                        image = ((FormMain)form).GenerateThumbnailWithPlugins(this.AssetFile, 0, 0);
                        break;
                    }
                }
            }

            this.pictureBoxAsset.Image = image;
            // The name is the text after the last backslash or slash, so C:\a/b.png gives b.png;
            // the size prints 1234567 as 1,234,567, and the size line is left out when no image
            // was made.
            this.labelFileInfo.Text = "檔名：" + this.AssetFile.Substring(this.AssetFile.LastIndexOfAny(new char[] { '\\', '/' }) + 1)
                + "\n檔案類型：" + this.AssetFileExt
                + (image == null ? "" : "\n寬 x 高：" + image.Width + " x " + image.Height)
                + "\n檔案大小：" + new FileInfo(this.AssetFile).Length.ToString("###,###,###,##0") + " bytes";
        }

        private void FormFileInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // OpenedFileList must be set by the opener before the window closes.
            this.OpenedFileList.Remove(this.Text);
        }
    }
}
