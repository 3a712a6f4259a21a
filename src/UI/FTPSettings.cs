using System;
using System.Windows.Forms;

namespace SyncroKnightApp.UI
{
    /// <summary>
    /// Collects an FTP server's connection data. FTPAddressInitialDirectory is the key a plan keeps
    /// as Full_Name_To and FTP_Settings.AddressDirectory: "ftp://" + address + ":" + port + "/" + initial directory.
    /// </summary>
    public partial class FTPSettings : Form
    {
        public FTPSettings()
        {
            InitializeComponent();
        }

        public string FTPAddress
        {
            get { return textBoxAddress.Text.Trim(); }
            set { textBoxAddress.Text = value; }
        }

        public int Port
        {
            get { return (int)numericUpDownPort.Value; }
            set { numericUpDownPort.Value = value; }
        }

        public string UserName
        {
            get { return textBoxUserName.Text; }
            set { textBoxUserName.Text = value; }
        }

        public string Passoword
        {
            get { return textBoxPassword.Text; }
            set { textBoxPassword.Text = value; }
        }

        public string InitialDirectory
        {
            get { return textBoxInitialDirectory.Text.Trim(); }
            set { textBoxInitialDirectory.Text = value; }
        }

        public string FTPAddressInitialDirectory
        {
            get { return "ftp://" + FTPAddress + ":" + Port + "/" + InitialDirectory.TrimStart('/', '\\'); }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The server name is all WinINet connects to, so a pasted "ftp://" prefix is dropped.
            FTPAddress = System.Text.RegularExpressions.Regex.Replace(FTPAddress, "^ftp://", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).TrimEnd('/');
            if (FTPAddress.Length == 0)
            {
                MessageBox.Show(this, "Enter the FTP server address.", "FTP Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
