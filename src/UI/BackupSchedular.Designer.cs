namespace SyncroKnightApp.UI
{
    partial class BackupSchedular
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
            this.components = new System.ComponentModel.Container();
            this.dataGridViewAppointments = new System.Windows.Forms.DataGridView();
            this.columnPlan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnNextRun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnRecurs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEdit = new System.Windows.Forms.Panel();
            this.labelPlan = new System.Windows.Forms.Label();
            this.comboBoxPlan = new System.Windows.Forms.ComboBox();
            this.labelStart = new System.Windows.Forms.Label();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.labelRecurrence = new System.Windows.Forms.Label();
            this.comboBoxRecurrence = new System.Windows.Forms.ComboBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.timerReminder = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointments)).BeginInit();
            this.panelEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewAppointments
            // 
            this.dataGridViewAppointments.AllowUserToAddRows = false;
            this.dataGridViewAppointments.AllowUserToDeleteRows = false;
            this.dataGridViewAppointments.AutoGenerateColumns = false;
            this.dataGridViewAppointments.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAppointments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnPlan,
            this.columnNextRun,
            this.columnRecurs});
            this.dataGridViewAppointments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAppointments.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAppointments.Name = "dataGridViewAppointments";
            this.dataGridViewAppointments.ReadOnly = true;
            this.dataGridViewAppointments.RowHeadersVisible = false;
            this.dataGridViewAppointments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAppointments.Size = new System.Drawing.Size(560, 250);
            this.dataGridViewAppointments.TabIndex = 0;
            // 
            // columnPlan
            // 
            this.columnPlan.DataPropertyName = "Subject";
            this.columnPlan.HeaderText = "Plan";
            this.columnPlan.Name = "columnPlan";
            this.columnPlan.ReadOnly = true;
            // 
            // columnNextRun
            // 
            this.columnNextRun.DataPropertyName = "StartDate";
            this.columnNextRun.DefaultCellStyle.Format = "g";
            this.columnNextRun.HeaderText = "Next run";
            this.columnNextRun.Name = "columnNextRun";
            this.columnNextRun.ReadOnly = true;
            // 
            // columnRecurs
            // 
            this.columnRecurs.DataPropertyName = "RecurrenceInfo";
            this.columnRecurs.HeaderText = "Recurs";
            this.columnRecurs.Name = "columnRecurs";
            this.columnRecurs.ReadOnly = true;
            // 
            // panelEdit
            // 
            this.panelEdit.Controls.Add(this.labelPlan);
            this.panelEdit.Controls.Add(this.comboBoxPlan);
            this.panelEdit.Controls.Add(this.labelStart);
            this.panelEdit.Controls.Add(this.dateTimePickerStart);
            this.panelEdit.Controls.Add(this.labelRecurrence);
            this.panelEdit.Controls.Add(this.comboBoxRecurrence);
            this.panelEdit.Controls.Add(this.buttonAdd);
            this.panelEdit.Controls.Add(this.buttonDelete);
            this.panelEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEdit.Location = new System.Drawing.Point(0, 250);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Size = new System.Drawing.Size(560, 90);
            this.panelEdit.TabIndex = 1;
            // 
            // labelPlan
            // 
            this.labelPlan.AutoSize = true;
            this.labelPlan.Location = new System.Drawing.Point(12, 15);
            this.labelPlan.Name = "labelPlan";
            this.labelPlan.Text = "Plan:";
            // 
            // comboBoxPlan
            // 
            this.comboBoxPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlan.FormattingEnabled = true;
            this.comboBoxPlan.Location = new System.Drawing.Point(90, 12);
            this.comboBoxPlan.Name = "comboBoxPlan";
            this.comboBoxPlan.Size = new System.Drawing.Size(260, 21);
            this.comboBoxPlan.TabIndex = 0;
            this.comboBoxPlan.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxPlan_Format);
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(12, 50);
            this.labelStart.Name = "labelStart";
            this.labelStart.Text = "First run:";
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStart.Location = new System.Drawing.Point(90, 47);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.ShowUpDown = true;
            this.dateTimePickerStart.Size = new System.Drawing.Size(150, 20);
            this.dateTimePickerStart.TabIndex = 1;
            // 
            // labelRecurrence
            // 
            this.labelRecurrence.AutoSize = true;
            this.labelRecurrence.Location = new System.Drawing.Point(250, 50);
            this.labelRecurrence.Name = "labelRecurrence";
            this.labelRecurrence.Text = "Recurs:";
            // 
            // comboBoxRecurrence
            // 
            this.comboBoxRecurrence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRecurrence.FormattingEnabled = true;
            this.comboBoxRecurrence.Location = new System.Drawing.Point(300, 47);
            this.comboBoxRecurrence.Name = "comboBoxRecurrence";
            this.comboBoxRecurrence.Size = new System.Drawing.Size(90, 21);
            this.comboBoxRecurrence.TabIndex = 2;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(400, 45);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(70, 24);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(478, 45);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(70, 24);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // timerReminder
            // 
            this.timerReminder.Interval = 10000;
            this.timerReminder.Tick += new System.EventHandler(this.timerReminder_Tick);
            // 
            // BackupSchedular
            // 
            this.AcceptButton = this.buttonAdd;
            this.ClientSize = new System.Drawing.Size(560, 340);
            this.Controls.Add(this.dataGridViewAppointments);
            this.Controls.Add(this.panelEdit);
            this.MinimumSize = new System.Drawing.Size(576, 260);
            this.Name = "BackupSchedular";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointments)).EndInit();
            this.panelEdit.ResumeLayout(false);
            this.panelEdit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewAppointments;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnPlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnNextRun;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnRecurs;
        private System.Windows.Forms.Panel panelEdit;
        private System.Windows.Forms.Label labelPlan;
        private System.Windows.Forms.ComboBox comboBoxPlan;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
        private System.Windows.Forms.Label labelRecurrence;
        private System.Windows.Forms.ComboBox comboBoxRecurrence;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Timer timerReminder;
    }
}
