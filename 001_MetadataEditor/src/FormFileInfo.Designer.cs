namespace MetadataEditor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormFileInfo : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxAsset;
        private Label labelFileInfo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxAsset = new System.Windows.Forms.PictureBox();
            this.labelFileInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAsset)).BeginInit();
            this.SuspendLayout();
            //
            // pictureBoxAsset
            //
            this.pictureBoxAsset.BackColor = System.Drawing.Color.White;
            this.pictureBoxAsset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxAsset.Name = "pictureBoxAsset";
            this.pictureBoxAsset.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            //
            // labelFileInfo
            //
            this.labelFileInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.labelFileInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelFileInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.labelFileInfo.Name = "labelFileInfo";
            this.labelFileInfo.Size = new System.Drawing.Size(480, 64);
            //
            // FormFileInfo
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 424);
            this.Controls.Add(this.pictureBoxAsset);
            this.Controls.Add(this.labelFileInfo);
            this.Name = "FormFileInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FormFileInfo_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormFileInfo_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAsset)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
