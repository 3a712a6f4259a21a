using System.Windows.Forms;

namespace SyncroKnightApp.UI.Messages
{
    /// <summary>
    /// Free-text prompt for a plan's PROMPT choices: the file-name prefix and the sub-directory name.
    /// </summary>
    public partial class PrependFileNameInput : Form
    {
        public PrependFileNameInput()
        {
            InitializeComponent();
        }

        public string TITLE
        {
            set
            {
                Text = value;
                labelTitle.Text = value + ":";
            }
        }

        public string USER_INPUT
        {
            get { return textBoxInput.Text.Trim(); }
        }
    }
}
