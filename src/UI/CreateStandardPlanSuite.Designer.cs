namespace SyncroKnightApp.UI
{
    partial class CreateStandardPlanSuite
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.labelInfo = new System.Windows.Forms.Label();
            this.checkBoxRemote = new System.Windows.Forms.CheckBox();
            this.imageComboBoxEditRemote = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.buttonBrowseRemote = new System.Windows.Forms.Button();
            this.checkBoxFlashDrive = new System.Windows.Forms.CheckBox();
            this.imageComboBoxEditFlashDrive = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.checkBoxFlashCard = new System.Windows.Forms.CheckBox();
            this.imageComboBoxEditFlashCard = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.checkBoxCD = new System.Windows.Forms.CheckBox();
            this.imageComboBoxEditCD = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.checkBoxDVD = new System.Windows.Forms.CheckBox();
            this.imageComboBoxEditDVD = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.checkBoxDoNotShowAgain = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditRemote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditFlashDrive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditFlashCard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditCD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditDVD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(456, 46);
            this.labelInfo.Text = "Create a standard set of plans for the devices ticked below. Your documents, pictures, music and videos are backed up to the flash and remote drives, and copied from CDs, DVDs and flash cards.";
            // 
            // checkBoxRemote
            // 
            this.checkBoxRemote.AutoSize = true;
            this.checkBoxRemote.Location = new System.Drawing.Point(12, 69);
            this.checkBoxRemote.Name = "checkBoxRemote";
            this.checkBoxRemote.TabIndex = 0;
            this.checkBoxRemote.Text = "Remote Drive (backup to)";
            // 
            // imageComboBoxEditRemote
            // 
            this.imageComboBoxEditRemote.Location = new System.Drawing.Point(210, 63);
            this.imageComboBoxEditRemote.Name = "imageComboBoxEditRemote";
            this.imageComboBoxEditRemote.Size = new System.Drawing.Size(218, 30);
            this.imageComboBoxEditRemote.TabIndex = 1;
            // 
            // buttonBrowseRemote
            // 
            this.buttonBrowseRemote.Location = new System.Drawing.Point(433, 66);
            this.buttonBrowseRemote.Name = "buttonBrowseRemote";
            this.buttonBrowseRemote.Size = new System.Drawing.Size(35, 22);
            this.buttonBrowseRemote.TabIndex = 2;
            this.buttonBrowseRemote.Text = "...";
            this.buttonBrowseRemote.Click += new System.EventHandler(this.buttonBrowseRemote_Click);
            // 
            // checkBoxFlashDrive
            // 
            this.checkBoxFlashDrive.AutoSize = true;
            this.checkBoxFlashDrive.Location = new System.Drawing.Point(12, 107);
            this.checkBoxFlashDrive.Name = "checkBoxFlashDrive";
            this.checkBoxFlashDrive.TabIndex = 3;
            this.checkBoxFlashDrive.Text = "Flash Drive (backup to)";
            // 
            // imageComboBoxEditFlashDrive
            // 
            this.imageComboBoxEditFlashDrive.Location = new System.Drawing.Point(210, 101);
            this.imageComboBoxEditFlashDrive.Name = "imageComboBoxEditFlashDrive";
            this.imageComboBoxEditFlashDrive.Size = new System.Drawing.Size(218, 30);
            this.imageComboBoxEditFlashDrive.TabIndex = 4;
            // 
            // checkBoxFlashCard
            // 
            this.checkBoxFlashCard.AutoSize = true;
            this.checkBoxFlashCard.Location = new System.Drawing.Point(12, 145);
            this.checkBoxFlashCard.Name = "checkBoxFlashCard";
            this.checkBoxFlashCard.TabIndex = 5;
            this.checkBoxFlashCard.Text = "Flash Card (camera, copy from)";
            // 
            // imageComboBoxEditFlashCard
            // 
            this.imageComboBoxEditFlashCard.Location = new System.Drawing.Point(210, 139);
            this.imageComboBoxEditFlashCard.Name = "imageComboBoxEditFlashCard";
            this.imageComboBoxEditFlashCard.Size = new System.Drawing.Size(218, 30);
            this.imageComboBoxEditFlashCard.TabIndex = 6;
            // 
            // checkBoxCD
            // 
            this.checkBoxCD.AutoSize = true;
            this.checkBoxCD.Location = new System.Drawing.Point(12, 183);
            this.checkBoxCD.Name = "checkBoxCD";
            this.checkBoxCD.TabIndex = 7;
            this.checkBoxCD.Text = "CD Drive (copy from)";
            // 
            // imageComboBoxEditCD
            // 
            this.imageComboBoxEditCD.Location = new System.Drawing.Point(210, 177);
            this.imageComboBoxEditCD.Name = "imageComboBoxEditCD";
            this.imageComboBoxEditCD.Size = new System.Drawing.Size(218, 30);
            this.imageComboBoxEditCD.TabIndex = 8;
            // 
            // checkBoxDVD
            // 
            this.checkBoxDVD.AutoSize = true;
            this.checkBoxDVD.Location = new System.Drawing.Point(12, 221);
            this.checkBoxDVD.Name = "checkBoxDVD";
            this.checkBoxDVD.TabIndex = 9;
            this.checkBoxDVD.Text = "DVD Drive (copy from)";
            // 
            // imageComboBoxEditDVD
            // 
            this.imageComboBoxEditDVD.Location = new System.Drawing.Point(210, 215);
            this.imageComboBoxEditDVD.Name = "imageComboBoxEditDVD";
            this.imageComboBoxEditDVD.Size = new System.Drawing.Size(218, 30);
            this.imageComboBoxEditDVD.TabIndex = 10;
            // 
            // checkBoxDoNotShowAgain
            // 
            this.checkBoxDoNotShowAgain.AutoSize = true;
            this.checkBoxDoNotShowAgain.Location = new System.Drawing.Point(12, 258);
            this.checkBoxDoNotShowAgain.Name = "checkBoxDoNotShowAgain";
            this.checkBoxDoNotShowAgain.TabIndex = 11;
            this.checkBoxDoNotShowAgain.Text = "Do not show this again";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(312, 253);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(393, 253);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            // 
            // CreateStandardPlanSuite
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(480, 290);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.checkBoxRemote);
            this.Controls.Add(this.imageComboBoxEditRemote);
            this.Controls.Add(this.buttonBrowseRemote);
            this.Controls.Add(this.checkBoxFlashDrive);
            this.Controls.Add(this.imageComboBoxEditFlashDrive);
            this.Controls.Add(this.checkBoxFlashCard);
            this.Controls.Add(this.imageComboBoxEditFlashCard);
            this.Controls.Add(this.checkBoxCD);
            this.Controls.Add(this.imageComboBoxEditCD);
            this.Controls.Add(this.checkBoxDVD);
            this.Controls.Add(this.imageComboBoxEditDVD);
            this.Controls.Add(this.checkBoxDoNotShowAgain);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateStandardPlanSuite";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Standard Plan Suite";
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditRemote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditFlashDrive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditFlashCard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditCD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditDVD.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.CheckBox checkBoxRemote;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditRemote;
        private System.Windows.Forms.Button buttonBrowseRemote;
        private System.Windows.Forms.CheckBox checkBoxFlashDrive;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditFlashDrive;
        private System.Windows.Forms.CheckBox checkBoxFlashCard;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditFlashCard;
        private System.Windows.Forms.CheckBox checkBoxCD;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditCD;
        private System.Windows.Forms.CheckBox checkBoxDVD;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditDVD;
        private System.Windows.Forms.CheckBox checkBoxDoNotShowAgain;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
