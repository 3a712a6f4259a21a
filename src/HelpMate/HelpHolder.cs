using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace HelpMate
{
    /// <summary>
    /// The local help: the page in the help folder beside the program, and the help texts of the ribbon's tooltips.
    /// </summary>
    public class HelpHolder
    {
        private const string PRESS_F1 = "Press F1 for help.";
        private string startPage;

        public HelpHolder(string startPage)
        {
            this.startPage = startPage;
        }

        /// <summary>
        /// Opens the start page in the default browser; under Mono on Unix a document is not opened by
        /// Process.Start itself, so the desktop's xdg-open is asked.
        /// </summary>
        public void Show()
        {
            string page = Path.Combine(Path.Combine(Application.StartupPath, SyncroKnightApp.Properties.Settings.Default.DirectoryHelpFiles), startPage);
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + page + "\"");
            }
            else
            {
                Process.Start(page);
            }
        }

        /// <summary>
        /// Where no item gives a tip, the ribbon shows what its open page is for (the page's Tag), another control its own Tag.
        /// </summary>
        public void GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info != null || e.SelectedControl == null)
            {
                return;
            }
            object key = e.SelectedControl;
            object tag = e.SelectedControl.Tag;
            RibbonControl ribbon = e.SelectedControl as RibbonControl;
            if (ribbon != null && ribbon.SelectedPage != null && ribbon.SelectedPage.Tag != null)
            {
                key = ribbon.SelectedPage;
                tag = ribbon.SelectedPage.Tag;
            }
            if (tag is string)
            {
                e.Info = new ToolTipControlInfo(key, (string)tag);
            }
        }

        /// <summary>
        /// Shows each tip as a super tip that points to the help.
        /// </summary>
        public void BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            if (string.IsNullOrEmpty(e.ToolTip))
            {
                return;
            }
            SuperToolTip superTip = new SuperToolTip();
            SuperToolTipSetupArgs setupArgs = new SuperToolTipSetupArgs();
            setupArgs.Contents.Text = e.ToolTip + Environment.NewLine + PRESS_F1;
            superTip.Setup(setupArgs);
            e.ToolTipType = ToolTipType.SuperTip;
            e.SuperTip = superTip;
        }
    }
}
