/*
 * Builds a fixed-size dialog and fills it from the executing assembly's title, version and
 * description attributes, plus the caller's registration flag and logo. InitializeComponent must
 * run first, because the constructor writes into the controls it creates. The OK button is both
 * the accept and the cancel button, so Enter and Escape close the dialog too.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace FortitudeITUtilities
{
    /// <summary>
    /// About dialog: the application's name, version, description and registration state.
    /// </summary>
    public class AboutBox : Form
    {
        private PictureBox logoPictureBox;
        private Label labelProductName;
        private Label labelVersion;
        private Label labelRegistration;
        private TextBox textBoxDescription;
        private Button okButton;

        public AboutBox(bool isRegistered, Bitmap image)
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Assumes the assembly carries a Title attribute: the cast result is dereferenced with
            // no null check, unlike AssemblyDescription below.
            string title = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;
            this.Text = "About " + title;
            // The picture box is 96x96 in Zoom mode, so a logo of any size is scaled to fit with
            // its aspect ratio kept.
            this.logoPictureBox.Image = image;
            this.labelProductName.Text = title;
            this.labelVersion.Text = "Version " + AssemblyVersion;
            this.labelRegistration.Text = isRegistered ? "Registered" : "Trial version";
            this.textBoxDescription.Text = AssemblyDescription;
        }

        /// <summary>
        /// Version of the application assembly (this library is built into it).
        /// </summary>
        public static string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// The assembly's Description attribute. The registration key is the hash of email + this text,
        /// so it must not change between releases.
        /// </summary>
        public static string AssemblyDescription
        {
            get
            {
                AssemblyDescriptionAttribute attribute = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(
                    Assembly.GetExecutingAssembly(), typeof(AssemblyDescriptionAttribute));
                // A missing attribute yields an empty description box instead of an exception.
                return attribute == null ? "" : attribute.Description;
            }
        }

        private void InitializeComponent()
        {
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelRegistration = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();

            this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(96, 96);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;

            this.labelProductName.AutoSize = true;
            this.labelProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelProductName.Location = new System.Drawing.Point(120, 12);
            this.labelProductName.Name = "labelProductName";

            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(122, 40);
            this.labelVersion.Name = "labelVersion";

            this.labelRegistration.AutoSize = true;
            this.labelRegistration.Location = new System.Drawing.Point(122, 60);
            this.labelRegistration.Name = "labelRegistration";

            this.textBoxDescription.Location = new System.Drawing.Point(122, 84);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Size = new System.Drawing.Size(250, 60);
            this.textBoxDescription.TabStop = false;

            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(297, 156);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "&OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);

            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(384, 191);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelRegistration);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// For a modal dialog, the button's Cancel DialogResult already ends ShowDialog; this Close
        /// also dismisses the form when it is shown modeless.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
