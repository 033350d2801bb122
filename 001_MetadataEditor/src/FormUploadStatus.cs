/*
 * Builds the upload status window's controls and wires the hide and stop buttons and the queue
 * timer to their handlers in the other part of the class. The timer is created enabled with a 5000
 * ms interval, so a non-empty queue is retried about every five seconds.
 */
namespace MetadataEditor
{
    partial class FormUploadStatus 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The timer is registered in components, so disposing the container also disposes the
            // timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonHide = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.progressBarUpload = new System.Windows.Forms.ProgressBar();
            this.labelUpload = new System.Windows.Forms.Label();
            this.labelUploadedSize = new System.Windows.Forms.Label();
            this.listViewUploadList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.timerCheckUploadQueue = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // buttonHide
            // 
            this.buttonHide.Location = new System.Drawing.Point(305, 12);
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.Size = new System.Drawing.Size(75, 23);
            this.buttonHide.TabIndex = 0;
            this.buttonHide.Text = "隱藏";
            this.buttonHide.UseVisualStyleBackColor = true;
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(305, 41);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "停止";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // progressBarUpload
            // 
            this.progressBarUpload.Location = new System.Drawing.Point(12, 44);
            this.progressBarUpload.Name = "progressBarUpload";
            this.progressBarUpload.Size = new System.Drawing.Size(274, 20);
            this.progressBarUpload.TabIndex = 2;
            // 
            // labelUpload
            // 
            this.labelUpload.AutoSize = true;
            this.labelUpload.Location = new System.Drawing.Point(12, 17);
            this.labelUpload.Name = "labelUpload";
            this.labelUpload.Size = new System.Drawing.Size(83, 12);
            this.labelUpload.TabIndex = 3;
            this.labelUpload.Text = "連線上傳主機..";
            // 
            // labelUploadedSize
            // 
            this.labelUploadedSize.AutoSize = true;
            this.labelUploadedSize.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelUploadedSize.Location = new System.Drawing.Point(12, 67);
            this.labelUploadedSize.Name = "labelUploadedSize";
            this.labelUploadedSize.Size = new System.Drawing.Size(20, 12);
            this.labelUploadedSize.TabIndex = 4;
            this.labelUploadedSize.Text = "0/0";
            // 
            // listViewUploadList
            // 
            this.listViewUploadList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewUploadList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listViewUploadList.FullRowSelect = true;
            this.listViewUploadList.Location = new System.Drawing.Point(0, 83);
            this.listViewUploadList.Name = "listViewUploadList";
            this.listViewUploadList.Size = new System.Drawing.Size(394, 222);
            this.listViewUploadList.TabIndex = 5;
            this.listViewUploadList.UseCompatibleStateImageBehavior = false;
            this.listViewUploadList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "分類";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "檔名";
            this.columnHeader2.Width = 200;
            // 
            // timerCheckUploadQueue
            // 
            this.timerCheckUploadQueue.Enabled = true;
            this.timerCheckUploadQueue.Interval = 5000;
            this.timerCheckUploadQueue.Tick += new System.EventHandler(this.timerCheckUploadQueue_Tick);
            // 
            // FormUploadStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 305);
            this.ControlBox = false;
            this.Controls.Add(this.listViewUploadList);
            this.Controls.Add(this.labelUploadedSize);
            this.Controls.Add(this.labelUpload);
            this.Controls.Add(this.progressBarUpload);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHide);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUploadStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "檔案上傳";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.Button buttonHide;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ProgressBar progressBarUpload;
        private System.Windows.Forms.Label labelUpload;
        private System.Windows.Forms.Label labelUploadedSize;
        private System.Windows.Forms.ListView listViewUploadList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// Started again in the constructor, and stopped only while a cancel waits for the upload
        /// thread to end.
        /// </summary>
        private System.Windows.Forms.Timer timerCheckUploadQueue;
    }
}
