/*
 * Fills five drive pickers from the machine's drive list and exposes each device's checkbox and
 * chosen drive as properties for the caller to read after the dialog closes. Call
 * setIMageComboStuff before showing the form: it preselects a drive in each picker and records the
 * network image index that the remote browse button reuses. Each picker lists every drive, and
 * each drive's image is found by matching its type name against the caller's type items.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SyncroKnightApp.UI
{
    /// <summary>
    /// Picks the devices that get a standard plan set and the drive of each. The remote and flash
    /// drives receive the user's folders; CDs, DVDs and flash cards are copied into them.
    /// </summary>
    public partial class CreateStandardPlanSuite : Form
    {
        /// <summary>
        /// Stays -1 until setIMageComboStuff runs, so a folder browsed before then is added with
        /// image index -1.
        /// </summary>
        private int networkImageIndex = -1;

        public CreateStandardPlanSuite()
        {
            InitializeComponent();
        }

        public bool UseRemote { get { return checkBoxRemote.Checked; } }
        public bool UseFlashDrive { get { return checkBoxFlashDrive.Checked; } }
        public bool UseFlashCard { get { return checkBoxFlashCard.Checked; } }
        public bool UseCD { get { return checkBoxCD.Checked; } }
        public bool UseDVD { get { return checkBoxDVD.Checked; } }

        public string DriveRemoteDrive { get { return getDrive(imageComboBoxEditRemote); } }
        public string DriveFlashDrive { get { return getDrive(imageComboBoxEditFlashDrive); } }
        public string DriveFlashCard { get { return getDrive(imageComboBoxEditFlashCard); } }
        public string DriveCD { get { return getDrive(imageComboBoxEditCD); } }
        public string DriveDVD { get { return getDrive(imageComboBoxEditDVD); } }

        public bool DoNotShowAgain { get { return checkBoxDoNotShowAgain.Checked; } }

        /// <summary>
        /// Lists the machine's drives in every picker with their drive-type images and preselects
        /// the first drive of the type each device usually has.
        /// </summary>
        public void setIMageComboStuff(ImageCollection images, ImageComboBoxItem[] driveTypeItems)
        {
            // Stored so that browsed remote folders show the network drive image.
            networkImageIndex = getImageIndex(driveTypeItems, DriveType.Network.ToString());
            // One snapshot is shared by all five pickers, so they list the same drives in the same
            // order.
            DriveInfo[] drives = DriveInfo.GetDrives();
            fillDrives(imageComboBoxEditRemote, images, driveTypeItems, drives, DriveType.Network);
            fillDrives(imageComboBoxEditFlashDrive, images, driveTypeItems, drives, DriveType.Removable);
            fillDrives(imageComboBoxEditFlashCard, images, driveTypeItems, drives, DriveType.Removable);
            fillDrives(imageComboBoxEditCD, images, driveTypeItems, drives, DriveType.CDRom);
            fillDrives(imageComboBoxEditDVD, images, driveTypeItems, drives, DriveType.CDRom);
        }

        private static void fillDrives(ImageComboBoxEdit combo, ImageCollection images, ImageComboBoxItem[] driveTypeItems, DriveInfo[] drives, DriveType usual)
        {
            combo.Properties.LargeImages = images;
            foreach (DriveInfo drive in drives)
            {
                combo.Properties.Items.Add(new ImageComboBoxItem(drive.Name, getImageIndex(driveTypeItems, drive.DriveType.ToString())));
                // Selects only the first drive of the usual type. For example, with C:\ fixed and
                // E:\ and F:\ removable, both flash pickers select E:\. With no match, the picker
                // stays unselected and its Drive property returns null.
                if (drive.DriveType == usual && combo.SelectedIndex < 0)
                    combo.SelectedIndex = combo.Properties.Items.Count - 1;
            }
        }

        private static int getImageIndex(ImageComboBoxItem[] driveTypeItems, string driveType)
        {
            foreach (ImageComboBoxItem item in driveTypeItems)
                if (driveType.Equals(item.Value))
                    return item.ImageIndex;
            // If no type item matches, the item gets image index -1.
            return -1;
        }

        // Nothing picked gives null, which skips the device.
        private static string getDrive(ImageComboBoxEdit combo)
        {
            // Convert.ToString turns a null EditValue into an empty string, so the length test
            // covers both cases.
            string drive = Convert.ToString(combo.EditValue);
            return drive.Length == 0 ? null : drive;
        }

        private void buttonBrowseRemote_Click(object sender, EventArgs e)
        {
            // Cancelling leaves both the picker and the checkbox unchanged.
            if (folderBrowserDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            // The folder is appended after the drives and then selected, so DriveRemoteDrive
            // returns its path.
            imageComboBoxEditRemote.Properties.Items.Add(new ImageComboBoxItem(folderBrowserDialog1.SelectedPath, networkImageIndex));
            imageComboBoxEditRemote.SelectedIndex = imageComboBoxEditRemote.Properties.Items.Count - 1;
            checkBoxRemote.Checked = true;
        }
    }
}
