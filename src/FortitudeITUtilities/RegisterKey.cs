/*
 * Modal form that collects an email and a key. OK and Cancel set its DialogResult and are bound to
 * Enter and Escape. The caller reads Email and Key after ShowDialog returns OK.
 */
using System.Windows.Forms;

namespace FortitudeITUtilities
{
    /// <summary>
    /// Asks for the registration email and key; the caller checks the key against the email.
    /// </summary>
    public class RegisterKey : Form
    {
        private Label labelEmail;
        private Label labelKey;
        private TextBox textBoxEmail;
        private TextBox textBoxKey;
        private Button buttonOK;
        private Button buttonCancel;

        public RegisterKey()
        {
            InitializeComponent();
        }

        public string Email
        {
            // Trimming drops stray spaces from pasted text before the caller checks the key.
            get { return textBoxEmail.Text.Trim(); }
        }

        public string Key
        {
            get { return textBoxKey.Text.Trim(); }
        }

        private void InitializeComponent()
        {
            this.labelEmail = new System.Windows.Forms.Label();
            this.labelKey = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new System.Drawing.Point(12, 15);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Text = "Email:";

            this.textBoxEmail.Location = new System.Drawing.Point(90, 12);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(280, 20);
            this.textBoxEmail.TabIndex = 0;

            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(12, 45);
            this.labelKey.Name = "labelKey";
            this.labelKey.Text = "Key:";

            this.textBoxKey.Location = new System.Drawing.Point(90, 42);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(280, 20);
            this.textBoxKey.TabIndex = 1;

            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(214, 76);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";

            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(295, 76);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(382, 111);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.textBoxKey);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterKey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
