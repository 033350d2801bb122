namespace MetadataEditor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormTemplate : Form
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelLeft = new System.Windows.Forms.Panel();
            this.listViewTemplateList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panelApply = new System.Windows.Forms.Panel();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonCancelApply = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.panelSaveTemplate = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.textBoxTemplateName = new System.Windows.Forms.TextBox();
            this.panelRight = new System.Windows.Forms.Panel();
            this.richTextBoxTemplateContent = new System.Windows.Forms.RichTextBox();
            this.panelRightHeader = new System.Windows.Forms.Panel();
            this.labelTemplateContent = new System.Windows.Forms.Label();
            this.panelLeft.SuspendLayout();
            this.panelApply.SuspendLayout();
            this.panelSaveTemplate.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelRightHeader.SuspendLayout();
            this.SuspendLayout();
            //
            // panelLeft
            //
            this.panelLeft.Controls.Add(this.listViewTemplateList);
            this.panelLeft.Controls.Add(this.panelApply);
            this.panelLeft.Controls.Add(this.panelSaveTemplate);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(252, 300);
            this.panelLeft.TabIndex = 2;
            //
            // listViewTemplateList
            //
            this.listViewTemplateList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewTemplateList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTemplateList.FullRowSelect = true;
            this.listViewTemplateList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewTemplateList.HideSelection = false;
            this.listViewTemplateList.Location = new System.Drawing.Point(0, 80);
            this.listViewTemplateList.Name = "listViewTemplateList";
            this.listViewTemplateList.Size = new System.Drawing.Size(252, 220);
            this.listViewTemplateList.TabIndex = 3;
            this.listViewTemplateList.UseCompatibleStateImageBehavior = false;
            this.listViewTemplateList.View = System.Windows.Forms.View.Details;
            this.listViewTemplateList.SelectedIndexChanged += new System.EventHandler(this.listViewTemplateList_SelectedIndexChanged);
            this.listViewTemplateList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewTemplateList_AfterLabelEdit);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "範本名稱";
            this.columnHeader1.Width = 220;
            //
            // panelApply
            //
            this.panelApply.Controls.Add(this.buttonRemove);
            this.panelApply.Controls.Add(this.buttonCancelApply);
            this.panelApply.Controls.Add(this.buttonApply);
            this.panelApply.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelApply.Location = new System.Drawing.Point(0, 46);
            this.panelApply.Name = "panelApply";
            this.panelApply.Size = new System.Drawing.Size(252, 34);
            this.panelApply.TabIndex = 2;
            //
            // buttonRemove
            //
            this.buttonRemove.Location = new System.Drawing.Point(170, 6);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "刪除範本";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            //
            // buttonCancelApply
            //
            this.buttonCancelApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelApply.Location = new System.Drawing.Point(89, 6);
            this.buttonCancelApply.Name = "buttonCancelApply";
            this.buttonCancelApply.Size = new System.Drawing.Size(75, 23);
            this.buttonCancelApply.TabIndex = 1;
            this.buttonCancelApply.Text = "取消";
            this.buttonCancelApply.UseVisualStyleBackColor = true;
            //
            // buttonApply
            //
            this.buttonApply.Location = new System.Drawing.Point(12, 6);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 0;
            this.buttonApply.Text = "套用";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            //
            // panelSaveTemplate
            //
            this.panelSaveTemplate.Controls.Add(this.buttonCancel);
            this.panelSaveTemplate.Controls.Add(this.buttonSave);
            this.panelSaveTemplate.Controls.Add(this.textBoxTemplateName);
            this.panelSaveTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSaveTemplate.Location = new System.Drawing.Point(0, 0);
            this.panelSaveTemplate.Name = "panelSaveTemplate";
            this.panelSaveTemplate.Size = new System.Drawing.Size(252, 46);
            this.panelSaveTemplate.TabIndex = 1;
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(205, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(40, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // buttonSave
            //
            this.buttonSave.Location = new System.Drawing.Point(159, 11);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(40, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "儲存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            //
            // textBoxTemplateName
            //
            this.textBoxTemplateName.Location = new System.Drawing.Point(12, 12);
            this.textBoxTemplateName.Name = "textBoxTemplateName";
            this.textBoxTemplateName.Size = new System.Drawing.Size(141, 22);
            this.textBoxTemplateName.TabIndex = 0;
            //
            // panelRight
            //
            this.panelRight.Controls.Add(this.richTextBoxTemplateContent);
            this.panelRight.Controls.Add(this.panelRightHeader);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(270, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(189, 300);
            this.panelRight.TabIndex = 3;
            //
            // richTextBoxTemplateContent
            //
            this.richTextBoxTemplateContent.Location = new System.Drawing.Point(6, 40);
            this.richTextBoxTemplateContent.Name = "richTextBoxTemplateContent";
            this.richTextBoxTemplateContent.ReadOnly = true;
            this.richTextBoxTemplateContent.Size = new System.Drawing.Size(175, 253);
            this.richTextBoxTemplateContent.TabIndex = 2;
            this.richTextBoxTemplateContent.Text = "";
            this.richTextBoxTemplateContent.WordWrap = false;
            //
            // panelRightHeader
            //
            this.panelRightHeader.Controls.Add(this.labelTemplateContent);
            this.panelRightHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRightHeader.Location = new System.Drawing.Point(0, 0);
            this.panelRightHeader.Name = "panelRightHeader";
            this.panelRightHeader.Size = new System.Drawing.Size(189, 34);
            this.panelRightHeader.TabIndex = 0;
            //
            // labelTemplateContent
            //
            this.labelTemplateContent.AutoSize = true;
            this.labelTemplateContent.Location = new System.Drawing.Point(4, 16);
            this.labelTemplateContent.Name = "labelTemplateContent";
            this.labelTemplateContent.Size = new System.Drawing.Size(53, 12);
            this.labelTemplateContent.TabIndex = 0;
            this.labelTemplateContent.Text = "範本內容";
            //
            // FormTemplate
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 300);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormTemplate";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FormTemplate_Shown);
            this.panelLeft.ResumeLayout(false);
            this.panelApply.ResumeLayout(false);
            this.panelSaveTemplate.ResumeLayout(false);
            this.panelSaveTemplate.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.panelRightHeader.ResumeLayout(false);
            this.panelRightHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
