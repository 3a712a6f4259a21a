using System;
using System.Windows.Forms;

namespace SyncroKnightApp.UI
{
    /// <summary>
    /// Asks for the encryption master password. The engines accept a stored key only when it has
    /// exactly 8 characters, so OK closes only on 8 characters typed the same twice.
    /// </summary>
    public partial class PasswordInput : Form
    {
        private const int PASSWORD_LENGTH = 8;

        public PasswordInput()
        {
            InitializeComponent();
        }

        public string PASSWORD
        {
            get { return textBoxPassword.Text; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string msg = null;
            if (textBoxPassword.Text.Length != PASSWORD_LENGTH)
                msg = "The password must have exactly " + PASSWORD_LENGTH + " characters.";
            else if (textBoxPassword.Text != textBoxConfirm.Text)
                msg = "The two passwords differ.";
            if (msg != null)
            {
                MessageBox.Show(this, msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
