namespace SyncroKnightApp.UI
{
    partial class NewPlanWizard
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
            this.labelPlanName = new System.Windows.Forms.Label();
            this.textBoxPlanName = new System.Windows.Forms.TextBox();
            this.labelSource = new System.Windows.Forms.Label();
            this.textBoxSource = new System.Windows.Forms.TextBox();
            this.buttonBrowseSource = new System.Windows.Forms.Button();
            this.labelDestination = new System.Windows.Forms.Label();
            this.textBoxDestination = new System.Windows.Forms.TextBox();
            this.buttonDestinationFolder = new System.Windows.Forms.Button();
            this.buttonDestinationFTP = new System.Windows.Forms.Button();
            this.buttonDestinationManagedRemote = new System.Windows.Forms.Button();
            this.labelPlanType = new System.Windows.Forms.Label();
            this.imageComboBoxEditPlanType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelMonitor = new System.Windows.Forms.Label();
            this.imageComboBoxEditMonitor = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelFilter = new System.Windows.Forms.Label();
            this.imageComboBoxEditFilter = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelDefaultDirectoryAction = new System.Windows.Forms.Label();
            this.imageComboBoxEditDefaultDirectoryAction = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelDefaultFileAction = new System.Windows.Forms.Label();
            this.imageComboBoxEditDefaultFileAction = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelEncrypt = new System.Windows.Forms.Label();
            this.imageComboBoxEditEncrypt = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditPlanType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditMonitor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditDefaultDirectoryAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditDefaultFileAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditEncrypt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPlanName
            // 
            this.labelPlanName.AutoSize = true;
            this.labelPlanName.Location = new System.Drawing.Point(12, 18);
            this.labelPlanName.Name = "labelPlanName";
            this.labelPlanName.Text = "Plan Name:";
            // 
            // textBoxPlanName
            // 
            this.textBoxPlanName.Location = new System.Drawing.Point(150, 15);
            this.textBoxPlanName.Name = "textBoxPlanName";
            this.textBoxPlanName.Size = new System.Drawing.Size(355, 20);
            this.textBoxPlanName.TabIndex = 0;
            // 
            // labelSource
            // 
            this.labelSource.AutoSize = true;
            this.labelSource.Location = new System.Drawing.Point(12, 48);
            this.labelSource.Name = "labelSource";
            this.labelSource.Text = "Source Folder:";
            // 
            // textBoxSource
            // 
            this.textBoxSource.Location = new System.Drawing.Point(150, 45);
            this.textBoxSource.Name = "textBoxSource";
            this.textBoxSource.Size = new System.Drawing.Size(315, 20);
            this.textBoxSource.TabIndex = 1;
            // 
            // buttonBrowseSource
            // 
            this.buttonBrowseSource.Location = new System.Drawing.Point(470, 44);
            this.buttonBrowseSource.Name = "buttonBrowseSource";
            this.buttonBrowseSource.Size = new System.Drawing.Size(35, 22);
            this.buttonBrowseSource.TabIndex = 2;
            this.buttonBrowseSource.Text = "...";
            this.buttonBrowseSource.Click += new System.EventHandler(this.buttonBrowseSource_Click);
            // 
            // labelDestination
            // 
            this.labelDestination.AutoSize = true;
            this.labelDestination.Location = new System.Drawing.Point(12, 78);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.Text = "Destination:";
            // 
            // textBoxDestination
            // 
            this.textBoxDestination.Location = new System.Drawing.Point(150, 75);
            this.textBoxDestination.Name = "textBoxDestination";
            this.textBoxDestination.Size = new System.Drawing.Size(355, 20);
            this.textBoxDestination.TabIndex = 3;
            // 
            // buttonDestinationFolder
            // 
            this.buttonDestinationFolder.Location = new System.Drawing.Point(150, 102);
            this.buttonDestinationFolder.Name = "buttonDestinationFolder";
            this.buttonDestinationFolder.Size = new System.Drawing.Size(115, 58);
            this.buttonDestinationFolder.TabIndex = 4;
            this.buttonDestinationFolder.Text = "Folder";
            this.buttonDestinationFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonDestinationFolder.Click += new System.EventHandler(this.buttonDestinationFolder_Click);
            // 
            // buttonDestinationFTP
            // 
            this.buttonDestinationFTP.Location = new System.Drawing.Point(270, 102);
            this.buttonDestinationFTP.Name = "buttonDestinationFTP";
            this.buttonDestinationFTP.Size = new System.Drawing.Size(115, 58);
            this.buttonDestinationFTP.TabIndex = 5;
            this.buttonDestinationFTP.Text = "FTP Server";
            this.buttonDestinationFTP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonDestinationFTP.Click += new System.EventHandler(this.buttonDestinationFTP_Click);
            // 
            // buttonDestinationManagedRemote
            // 
            this.buttonDestinationManagedRemote.Location = new System.Drawing.Point(390, 102);
            this.buttonDestinationManagedRemote.Name = "buttonDestinationManagedRemote";
            this.buttonDestinationManagedRemote.Size = new System.Drawing.Size(115, 58);
            this.buttonDestinationManagedRemote.TabIndex = 6;
            this.buttonDestinationManagedRemote.Text = "Managed Remote";
            this.buttonDestinationManagedRemote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonDestinationManagedRemote.Click += new System.EventHandler(this.buttonDestinationManagedRemote_Click);
            // 
            // labelPlanType
            // 
            this.labelPlanType.AutoSize = true;
            this.labelPlanType.Location = new System.Drawing.Point(12, 176);
            this.labelPlanType.Name = "labelPlanType";
            this.labelPlanType.Text = "Plan Type:";
            // 
            // imageComboBoxEditPlanType
            // 
            this.imageComboBoxEditPlanType.Location = new System.Drawing.Point(150, 170);
            this.imageComboBoxEditPlanType.Name = "imageComboBoxEditPlanType";
            this.imageComboBoxEditPlanType.Size = new System.Drawing.Size(220, 30);
            this.imageComboBoxEditPlanType.TabIndex = 7;
            // 
            // labelMonitor
            // 
            this.labelMonitor.AutoSize = true;
            this.labelMonitor.Location = new System.Drawing.Point(12, 212);
            this.labelMonitor.Name = "labelMonitor";
            this.labelMonitor.Text = "Monitor:";
            // 
            // imageComboBoxEditMonitor
            // 
            this.imageComboBoxEditMonitor.Location = new System.Drawing.Point(150, 206);
            this.imageComboBoxEditMonitor.Name = "imageComboBoxEditMonitor";
            this.imageComboBoxEditMonitor.Size = new System.Drawing.Size(220, 30);
            this.imageComboBoxEditMonitor.TabIndex = 8;
            // 
            // labelFilter
            // 
            this.labelFilter.AutoSize = true;
            this.labelFilter.Location = new System.Drawing.Point(12, 248);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Text = "File Filter:";
            // 
            // imageComboBoxEditFilter
            // 
            this.imageComboBoxEditFilter.Location = new System.Drawing.Point(150, 242);
            this.imageComboBoxEditFilter.Name = "imageComboBoxEditFilter";
            this.imageComboBoxEditFilter.Size = new System.Drawing.Size(220, 30);
            this.imageComboBoxEditFilter.TabIndex = 9;
            // 
            // labelDefaultDirectoryAction
            // 
            this.labelDefaultDirectoryAction.AutoSize = true;
            this.labelDefaultDirectoryAction.Location = new System.Drawing.Point(12, 284);
            this.labelDefaultDirectoryAction.Name = "labelDefaultDirectoryAction";
            this.labelDefaultDirectoryAction.Text = "Sub Directory:";
            // 
            // imageComboBoxEditDefaultDirectoryAction
            // 
            this.imageComboBoxEditDefaultDirectoryAction.Location = new System.Drawing.Point(150, 278);
            this.imageComboBoxEditDefaultDirectoryAction.Name = "imageComboBoxEditDefaultDirectoryAction";
            this.imageComboBoxEditDefaultDirectoryAction.Size = new System.Drawing.Size(220, 30);
            this.imageComboBoxEditDefaultDirectoryAction.TabIndex = 10;
            // 
            // labelDefaultFileAction
            // 
            this.labelDefaultFileAction.AutoSize = true;
            this.labelDefaultFileAction.Location = new System.Drawing.Point(12, 320);
            this.labelDefaultFileAction.Name = "labelDefaultFileAction";
            this.labelDefaultFileAction.Text = "File Name Prefix:";
            // 
            // imageComboBoxEditDefaultFileAction
            // 
            this.imageComboBoxEditDefaultFileAction.Location = new System.Drawing.Point(150, 314);
            this.imageComboBoxEditDefaultFileAction.Name = "imageComboBoxEditDefaultFileAction";
            this.imageComboBoxEditDefaultFileAction.Size = new System.Drawing.Size(220, 30);
            this.imageComboBoxEditDefaultFileAction.TabIndex = 11;
            // 
            // labelEncrypt
            // 
            this.labelEncrypt.AutoSize = true;
            this.labelEncrypt.Location = new System.Drawing.Point(12, 356);
            this.labelEncrypt.Name = "labelEncrypt";
            this.labelEncrypt.Text = "Encrypt:";
            // 
            // imageComboBoxEditEncrypt
            // 
            this.imageComboBoxEditEncrypt.Location = new System.Drawing.Point(150, 350);
            this.imageComboBoxEditEncrypt.Name = "imageComboBoxEditEncrypt";
            this.imageComboBoxEditEncrypt.Size = new System.Drawing.Size(220, 30);
            this.imageComboBoxEditEncrypt.TabIndex = 12;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(349, 395);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(430, 395);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "Cancel";
            // 
            // NewPlanWizard
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(520, 432);
            this.Controls.Add(this.labelPlanName);
            this.Controls.Add(this.textBoxPlanName);
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.textBoxSource);
            this.Controls.Add(this.buttonBrowseSource);
            this.Controls.Add(this.labelDestination);
            this.Controls.Add(this.textBoxDestination);
            this.Controls.Add(this.buttonDestinationFolder);
            this.Controls.Add(this.buttonDestinationFTP);
            this.Controls.Add(this.buttonDestinationManagedRemote);
            this.Controls.Add(this.labelPlanType);
            this.Controls.Add(this.imageComboBoxEditPlanType);
            this.Controls.Add(this.labelMonitor);
            this.Controls.Add(this.imageComboBoxEditMonitor);
            this.Controls.Add(this.labelFilter);
            this.Controls.Add(this.imageComboBoxEditFilter);
            this.Controls.Add(this.labelDefaultDirectoryAction);
            this.Controls.Add(this.imageComboBoxEditDefaultDirectoryAction);
            this.Controls.Add(this.labelDefaultFileAction);
            this.Controls.Add(this.imageComboBoxEditDefaultFileAction);
            this.Controls.Add(this.labelEncrypt);
            this.Controls.Add(this.imageComboBoxEditEncrypt);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewPlanWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Plan Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditPlanType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditMonitor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditDefaultDirectoryAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditDefaultFileAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditEncrypt.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelPlanName;
        private System.Windows.Forms.TextBox textBoxPlanName;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.TextBox textBoxSource;
        private System.Windows.Forms.Button buttonBrowseSource;
        private System.Windows.Forms.Label labelDestination;
        private System.Windows.Forms.TextBox textBoxDestination;
        private System.Windows.Forms.Button buttonDestinationFolder;
        private System.Windows.Forms.Button buttonDestinationFTP;
        private System.Windows.Forms.Button buttonDestinationManagedRemote;
        private System.Windows.Forms.Label labelPlanType;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditPlanType;
        private System.Windows.Forms.Label labelMonitor;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditMonitor;
        private System.Windows.Forms.Label labelFilter;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditFilter;
        private System.Windows.Forms.Label labelDefaultDirectoryAction;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditDefaultDirectoryAction;
        private System.Windows.Forms.Label labelDefaultFileAction;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditDefaultFileAction;
        private System.Windows.Forms.Label labelEncrypt;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditEncrypt;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
