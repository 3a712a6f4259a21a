/*
 * Collects a new backup plan in a dialog and hands the answers back as plain strings. The caller
 * fills the six combos through the combo properties, may preload fields with setPlanRowValues and
 * setFTPValues, then shows the form. The browse, FTP and Managed Remote buttons only write into
 * the text boxes. OK checks those boxes, can reopen the FTP dialog, and then sets DialogResult. A
 * single FTPSettings instance is shared by the FTP button, the OK check and the FtpSettings
 * property, so the caller reads the same FTP values the user last confirmed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using FortitudeITUtilities;
using SyncroKnightApp.Utilities.DataSets;

namespace SyncroKnightApp.UI
{
    /// <summary>
    /// Asks for a plan's name, source, destination (folder, FTP server or Managed Remote) and
    /// options. PlanManager fills the six combos and reads the answers as enum names; closing only
    /// hides the form, so the same instance can be shown again after a duplicate-key retry.
    /// </summary>
    public partial class NewPlanWizard : Form
    {
        // Managed Remote plans go to the product's S3 bucket; a "/prefix" may be added by hand.
        private const string MANAGED_REMOTE_DESTINATION = "s3://syncroknight";

        /// <summary>
        /// Created once per form, so values loaded by setFTPValues or confirmed in its dialog carry
        /// over to later showings of the same instance.
        /// </summary>
        private readonly FTPSettings ftpSettings = new FTPSettings();

        public NewPlanWizard()
        {
            InitializeComponent();
        }

        public ImageComboBoxEdit FilterCombo { get { return imageComboBoxEditFilter; } }
        public ImageComboBoxEdit PlanTypeCombo { get { return imageComboBoxEditPlanType; } }
        public ImageComboBoxEdit MonitorCombo { get { return imageComboBoxEditMonitor; } }
        public ImageComboBoxEdit DefaultDirectoryActionCombo { get { return imageComboBoxEditDefaultDirectoryAction; } }
        public ImageComboBoxEdit DefaultFileActionCombo { get { return imageComboBoxEditDefaultFileAction; } }
        public ImageComboBoxEdit EncryptCombo { get { return imageComboBoxEditEncrypt; } }

        public FTPSettings FtpSettings { get { return ftpSettings; } }

        /// <summary>
        /// Trimming makes whitespace-only input count as empty in the OK check, and the caller
        /// never gets leading or trailing spaces.
        /// </summary>
        public string PlanName { get { return textBoxPlanName.Text.Trim(); } }
        public string SourceDirectory { get { return textBoxSource.Text.Trim(); } }
        public string DestinationDirectory { get { return textBoxDestination.Text.Trim(); } }
        /// <summary>
        /// Convert.ToString turns a null EditValue into an empty string, so a combo with nothing
        /// selected reads as "" rather than null.
        /// </summary>
        public string Filter { get { return Convert.ToString(imageComboBoxEditFilter.EditValue); } }
        public string Mode { get { return Convert.ToString(imageComboBoxEditPlanType.EditValue); } }
        public string Monitor { get { return Convert.ToString(imageComboBoxEditMonitor.EditValue); } }
        public string DefaultDirectoryAction { get { return Convert.ToString(imageComboBoxEditDefaultDirectoryAction.EditValue); } }
        public string DefaultFileAction { get { return Convert.ToString(imageComboBoxEditDefaultFileAction.EditValue); } }
        public string Encrypt { get { return Convert.ToString(imageComboBoxEditEncrypt.EditValue); } }

        /// <summary>
        /// imageIndices name the images of the folder, FTP and Managed Remote buttons, in that order.
        /// </summary>
        public void setDestinationButtonImages(ImageCollection images, int[] imageIndices)
        {
            // The order must match imageIndices: folder, FTP, then Managed Remote.
            Button[] buttons = { buttonDestinationFolder, buttonDestinationFTP, buttonDestinationManagedRemote };
            // The loop stops at the shorter array, and an index outside the collection leaves that
            // button's image as it was. For example, indices {0, 5, -1} with three images set only
            // the folder button.
            for (int i = 0; i < buttons.Length && i < imageIndices.Length; i++)
                if (imageIndices[i] >= 0 && imageIndices[i] < images.Images.Count)
                    buttons[i].Image = images.Images[imageIndices[i]];
        }

        public void setPlanRowValues(SyncroKnightDS.SyncroKnightDataRow row)
        {
            // A DBNull column becomes "", so the text box is left empty rather than holding a null
            // marker.
            textBoxPlanName.Text = getText(row, "Plan Name");
            textBoxSource.Text = getText(row, "Full Name From");
            textBoxDestination.Text = getText(row, "Full Name To");
            setComboValue(imageComboBoxEditFilter, row, "Filter");
            setComboValue(imageComboBoxEditPlanType, row, "Mode");
            setComboValue(imageComboBoxEditMonitor, row, "Monitor");
            setComboValue(imageComboBoxEditDefaultDirectoryAction, row, "Default Directory");
            setComboValue(imageComboBoxEditDefaultFileAction, row, "Prepend Names");
            setComboValue(imageComboBoxEditEncrypt, row, "Encrypt");
        }

        public void setFTPValues(SyncroKnightFTPDS.FTP_SettingsRow row)
        {
            // A null row leaves every FTP value as it was.
            if (row == null)
                return;
            ftpSettings.FTPAddress = row.IsAddressNull() ? "" : row.Address;
            // A null port keeps the port FTPSettings already holds, while the null text fields
            // below are reset to "".
            if (!row.IsPortNull())
                ftpSettings.Port = row.Port;
            ftpSettings.UserName = row.IsUser_NameNull() ? "" : row.User_Name;
            ftpSettings.Passoword = row.IsPasswordNull() ? "" : row.Password;
            ftpSettings.InitialDirectory = row.IsDirectoryNull() ? "" : row.Directory;
        }

        private static string getText(DataRow row, string column)
        {
            return row.IsNull(column) ? "" : row[column].ToString();
        }

        // A value missing from the row keeps the combo's default.
        private static void setComboValue(ImageComboBoxEdit combo, DataRow row, string column)
        {
            // The value is stored as a string, which is the same form the string getters read
            // back.
            if (!row.IsNull(column))
                combo.EditValue = row[column].ToString();
        }

        private void buttonBrowseSource_Click(object sender, EventArgs e)
        {
            browseFolder(textBoxSource, "Source folder of the plan");
        }

        private void buttonDestinationFolder_Click(object sender, EventArgs e)
        {
            browseFolder(textBoxDestination, "Destination folder of the plan");
        }

        private void buttonDestinationFTP_Click(object sender, EventArgs e)
        {
            // Only OK in the FTP dialog replaces the destination; Cancel keeps whatever text was
            // there.
            if (ftpSettings.ShowDialog(this) == DialogResult.OK)
                textBoxDestination.Text = ftpSettings.FTPAddressInitialDirectory;
        }

        private void buttonDestinationManagedRemote_Click(object sender, EventArgs e)
        {
            // This replaces the whole destination, so any hand-typed prefix has to be added again
            // afterwards.
            textBoxDestination.Text = MANAGED_REMOTE_DESTINATION;
        }

        private void browseFolder(TextBox target, string description)
        {
            folderBrowserDialog1.Description = description;
            // Seeding the dialog with the current text makes it open at the folder already chosen.
            folderBrowserDialog1.SelectedPath = target.Text;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                target.Text = folderBrowserDialog1.SelectedPath;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Each of the three texts is checked after trimming; any empty one stops here and the
            // form stays open.
            if (PlanName.Length == 0 || SourceDirectory.Length == 0 || DestinationDirectory.Length == 0)
            {
                MessageBox.Show(this, "Enter the plan name, the source and the destination.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An FTP destination typed by hand must still match FTP settings, which PlanManager keys by it.
            if (NetworkMate.isInternetPath(DestinationDirectory) && DestinationDirectory != ftpSettings.FTPAddressInitialDirectory)
            {
                if (ftpSettings.ShowDialog(this) != DialogResult.OK)
                    return;
                textBoxDestination.Text = ftpSettings.FTPAddressInitialDirectory;
            }
            // Setting DialogResult on a modal form closes it and returns OK to the caller's
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
