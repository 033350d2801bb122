using System;
using System.Windows.Forms;

namespace MetadataEditor {
    public partial class FormConfig : System.Windows.Forms.Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panelUpload;
        private System.Windows.Forms.TextBox textBoxupload_password;
        private System.Windows.Forms.TextBox textBoxupload_userid;
        private System.Windows.Forms.TextBox textBoxupload_location;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxdictionary_update_location;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonBrowseFolder;
        private System.Windows.Forms.TextBox textBoxasset_folder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox checkBoxDisplaySelectedThumb;
        private System.Windows.Forms.CheckBox checkBoxDisplayUploadStatus;
        private System.ComponentModel.IContainer components = null;
        public string setup_assets_folder = "";
        public string setup_dictionary_update_location = "";
        public string setup_upload_location = "";
        public string setup_upload_userid = "";
        public string setup_upload_password = "";
        public bool setup_display_selected_thumb = false;
        public bool setup_display_upload_status = false;

        public FormConfig() {
            InitializeComponent();
        }
        private void FormConfig_Shown(object sender, EventArgs e) {
            textBoxasset_folder.Text = setup_assets_folder;
            textBoxdictionary_update_location.Text = setup_dictionary_update_location;
            textBoxupload_location.Text = setup_upload_location;
            textBoxupload_userid.Text = setup_upload_userid;
            textBoxupload_password.Text = setup_upload_password;
            checkBoxDisplaySelectedThumb.Checked = setup_display_selected_thumb;
            checkBoxDisplayUploadStatus.Checked = setup_display_upload_status;
        }
        private void FormConfig_FormClosing(object sender, FormClosingEventArgs e) {
            setup_assets_folder = textBoxasset_folder.Text;
            setup_dictionary_update_location = textBoxdictionary_update_location.Text;
            setup_upload_location = textBoxupload_location.Text;
            setup_upload_userid = textBoxupload_userid.Text;
            setup_upload_password = textBoxupload_password.Text;
            setup_display_selected_thumb = checkBoxDisplaySelectedThumb.Checked;
            setup_display_upload_status = checkBoxDisplayUploadStatus.Checked;
        }

        private void buttonBrowseFolder_Click(object sender, EventArgs e) {
            try {
                folderBrowserDialog1.SelectedPath = textBoxasset_folder.Text;
            } catch { };
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) textBoxasset_folder.Text = folderBrowserDialog1.SelectedPath;
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panelUpload = new System.Windows.Forms.Panel();
            this.textBoxupload_password = new System.Windows.Forms.TextBox();
            this.textBoxupload_userid = new System.Windows.Forms.TextBox();
            this.textBoxupload_location = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxdictionary_update_location = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonBrowseFolder = new System.Windows.Forms.Button();
            this.textBoxasset_folder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBoxDisplayUploadStatus = new System.Windows.Forms.CheckBox();
            this.checkBoxDisplaySelectedThumb = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelUpload.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(137, 267);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "\u78BA\u8A8D";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(218, 267);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "\u53D6\u6D88";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(1, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(296, 260);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelUpload);
            this.tabPage1.Controls.Add(this.textBoxdictionary_update_location);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.buttonBrowseFolder);
            this.tabPage1.Controls.Add(this.textBoxasset_folder);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(288, 235);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "\u7CFB\u7D71";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panelUpload
            // 
            this.panelUpload.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelUpload.Controls.Add(this.textBoxupload_password);
            this.panelUpload.Controls.Add(this.textBoxupload_userid);
            this.panelUpload.Controls.Add(this.textBoxupload_location);
            this.panelUpload.Controls.Add(this.label5);
            this.panelUpload.Controls.Add(this.label4);
            this.panelUpload.Controls.Add(this.label3);
            this.panelUpload.Location = new System.Drawing.Point(8, 120);
            this.panelUpload.Name = "panelUpload";
            this.panelUpload.Size = new System.Drawing.Size(266, 97);
            this.panelUpload.TabIndex = 10;
            // 
            // textBoxupload_password
            // 
            this.textBoxupload_password.Location = new System.Drawing.Point(68, 63);
            this.textBoxupload_password.Name = "textBoxupload_password";
            this.textBoxupload_password.PasswordChar = '*';
            this.textBoxupload_password.Size = new System.Drawing.Size(170, 22);
            this.textBoxupload_password.TabIndex = 5;
            // 
            // textBoxupload_userid
            // 
            this.textBoxupload_userid.Location = new System.Drawing.Point(68, 35);
            this.textBoxupload_userid.Name = "textBoxupload_userid";
            this.textBoxupload_userid.Size = new System.Drawing.Size(170, 22);
            this.textBoxupload_userid.TabIndex = 4;
            // 
            // textBoxupload_location
            // 
            this.textBoxupload_location.Location = new System.Drawing.Point(68, 7);
            this.textBoxupload_location.Name = "textBoxupload_location";
            this.textBoxupload_location.Size = new System.Drawing.Size(170, 22);
            this.textBoxupload_location.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "\u767B\u5165\u5BC6\u78BC";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "\u767B\u5165\u5E33\u865F";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "\u4E0A\u50B3\u4F4D\u7F6E";
            // 
            // textBoxdictionary_update_location
            // 
            this.textBoxdictionary_update_location.Location = new System.Drawing.Point(8, 67);
            this.textBoxdictionary_update_location.Name = "textBoxdictionary_update_location";
            this.textBoxdictionary_update_location.Size = new System.Drawing.Size(240, 22);
            this.textBoxdictionary_update_location.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "\u6B0A\u5A01\u6A94\u81EA\u52D5\u66F4\u65B0\u4E3B\u6A5F\u4F4D\u7F6E";
            // 
            // buttonBrowseFolder
            // 
            this.buttonBrowseFolder.Location = new System.Drawing.Point(252, 18);
            this.buttonBrowseFolder.Name = "buttonBrowseFolder";
            this.buttonBrowseFolder.Size = new System.Drawing.Size(22, 23);
            this.buttonBrowseFolder.TabIndex = 7;
            this.buttonBrowseFolder.Text = "...";
            this.buttonBrowseFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseFolder.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // textBoxasset_folder
            // 
            this.textBoxasset_folder.Location = new System.Drawing.Point(8, 19);
            this.textBoxasset_folder.Name = "textBoxasset_folder";
            this.textBoxasset_folder.Size = new System.Drawing.Size(240, 22);
            this.textBoxasset_folder.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "\u6A94\u6848\u5B58\u653E\u4E3B\u76EE\u9304";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkBoxDisplayUploadStatus);
            this.tabPage2.Controls.Add(this.checkBoxDisplaySelectedThumb);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(288, 235);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "\u986F\u793A";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisplayUploadStatus
            // 
            this.checkBoxDisplayUploadStatus.AutoSize = true;
            this.checkBoxDisplayUploadStatus.Location = new System.Drawing.Point(7, 37);
            this.checkBoxDisplayUploadStatus.Name = "checkBoxDisplayUploadStatus";
            this.checkBoxDisplayUploadStatus.Size = new System.Drawing.Size(180, 16);
            this.checkBoxDisplayUploadStatus.TabIndex = 1;
            this.checkBoxDisplayUploadStatus.Text = "上傳時自動顯示上傳狀態畫面";
            this.checkBoxDisplayUploadStatus.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisplaySelectedThumb
            // 
            this.checkBoxDisplaySelectedThumb.AutoSize = true;
            this.checkBoxDisplaySelectedThumb.Location = new System.Drawing.Point(7, 15);
            this.checkBoxDisplaySelectedThumb.Name = "checkBoxDisplaySelectedThumb";
            this.checkBoxDisplaySelectedThumb.Size = new System.Drawing.Size(132, 16);
            this.checkBoxDisplaySelectedThumb.TabIndex = 0;
            this.checkBoxDisplaySelectedThumb.Text = "顯示選取檔案中縮圖";
            this.checkBoxDisplaySelectedThumb.UseVisualStyleBackColor = true;
            // 
            // FormConfig
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(297, 294);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "\u8A2D\u5B9A";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FormConfig_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfig_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panelUpload.ResumeLayout(false);
            this.panelUpload.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
