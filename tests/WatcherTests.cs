/*
 * Tests for the backup watcher and the sync watcher that drive the main window as a user would,
 * through ribbon clicks and the plan wizard. Each test first keeps the saved plan list text and
 * restores it in its finally block. It adds its plans, sets a watcher's ribbon button to the
 * wanted caption, changes files and then polls the target folders. The sync tests hook a handler
 * onto a SyncDriveWatcher event to count runs or record the calling thread, and unhook it in
 * finally. The drive test calls mount and umount as processes, so it needs a system where both
 * exit with 0.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using FortitudeITUtilities;
using SyncroKnightApp.UI;
using SyncroKnightApp.UI_Components;
using SyncroKnightApp.Utilities.DataSets;
using Xunit;

// Backup watcher and sync watcher (issue 10): J14, J15.
public class WatcherTests
{
    /// <summary>
    /// Each call makes a new random eight-character folder level; tests recover it with
    /// Path.GetFileName(Path.GetDirectoryName(...)) to keep plan names distinct between runs.
    /// </summary>
    static string Folder(string name)
    {
        return Directory.CreateDirectory(Path.Combine(MainWindow.Root, "watch", Guid.NewGuid().ToString("N").Substring(0, 8), name)).FullName;
    }

    // A plan added through the plan wizard, as a user adds it.
    static void AddPlan(string name, string from, string to, string mode, string monitor)
    {
        Plans.Click("barButtonItemNinja");
        NewPlanWizard wizard = (NewPlanWizard)MainWindow.WaitForDialog();
        // Plan type and monitor are set on the UI thread before Plans.FillAndOk fills in the rest
        // and confirms the wizard.
        MainWindow.Do(() =>
        {
            MainWindow.Field<ImageComboBoxEdit>(wizard, "imageComboBoxEditPlanType").EditValue = mode;
            MainWindow.Field<ImageComboBoxEdit>(wizard, "imageComboBoxEditMonitor").EditValue = monitor;
        });
        Plans.FillAndOk(name, from, to);
        Plans.Settle();
    }

    // The saved plan list, read once the main window has started.
    static string SavedPlanList() { return MainWindow.Form == null ? null : File.ReadAllText(NetworkMate.FullPathSyncListPlanList); }

    static string Caption(string item) { return MainWindow.Do(() => MainWindow.Field<BarButtonItem>(MainWindow.Form, item).Caption); }

    /// <summary>
    /// Each click toggles the button, so the caption is polled, with a limit of 10 passed to
    /// WaitFor, until it reads the wanted state.
    /// </summary>
    static void ClickTo(string item, string caption)
    {
        MainWindow.Click(item);
        MainWindow.WaitFor(() => Caption(item) == caption, 10);
    }

    /// <summary>
    /// Searches every subfolder, so a copy is found wherever it lands under the folder; returns
    /// null when nothing matches.
    /// </summary>
    static string Found(string folder, string file)
    {
        string path = Directory.GetFiles(folder, file, SearchOption.AllDirectories).FirstOrDefault();
        return path == null ? null : File.ReadAllText(path);
    }

    [Fact]
    public void BackupWatcherBacksUpFilesAddedAndChangedUnderAnAutomaticBackupPlanUntilStopped()
    {
        string before = SavedPlanList(), from = Folder("from"), to = Folder("to");
        AddPlan("watched " + Path.GetFileName(Path.GetDirectoryName(from)), from, to, "BACKUP", "AUTOMATIC");
        try
        {
            // If the watcher is already running it is stopped first, so the next click is a real
            // start.
            if (Caption("barButtonItemFileWatcher") == "Backup Watcher(Running)") ClickTo("barButtonItemFileWatcher", "Backup Watcher(Stopped)");
            ClickTo("barButtonItemFileWatcher", "Backup Watcher(Running)");
            File.WriteAllText(Path.Combine(from, "one.txt"), "1");
            File.WriteAllText(Path.Combine(from, "two.txt"), "2");
            // The append comes a second after the writes, so the wait below passes only once the
            // backup holds the changed "1 changed" and not just the first content.
            Thread.Sleep(1000);
            File.AppendAllText(Path.Combine(from, "one.txt"), " changed");
            MainWindow.WaitFor(() => Found(to, "one.txt") == "1 changed" && Found(to, "two.txt") == "2", 40);

            ClickTo("barButtonItemFileWatcher", "Backup Watcher(Stopped)");
            File.WriteAllText(Path.Combine(from, "three.txt"), "3");
            // Twelve seconds with no copy of three.txt is taken as proof that the stopped watcher
            // no longer backs up.
            Thread.Sleep(12000);
            Assert.Null(Found(to, "three.txt"));
        }
        finally { Plans.Restore(before); }
    }

    // Two automatic backup plans on sibling folders whose names share a start ("data", "data2"): a file added to the
    // second is backed up by the second plan alone.
    [Fact]
    public void BackupWatcherBacksUpASiblingFolderWhoseNameExtendsAnotherPlansFolder()
    {
        // data2 is the path of data with "2" appended, a sibling whose name starts with the first
        // plan's folder name.
        string before = SavedPlanList(), data = Folder("data"), data2 = Directory.CreateDirectory(data + "2").FullName, to = Folder("to"), to2 = Folder("to2");
        string id = Path.GetFileName(Path.GetDirectoryName(data));
        AddPlan("data " + id, data, to, "BACKUP", "AUTOMATIC");
        AddPlan("data2 " + id, data2, to2, "BACKUP", "AUTOMATIC");
        try
        {
            if (Caption("barButtonItemFileWatcher") == "Backup Watcher(Running)") ClickTo("barButtonItemFileWatcher", "Backup Watcher(Stopped)");
            ClickTo("barButtonItemFileWatcher", "Backup Watcher(Running)");
            File.WriteAllText(Path.Combine(data2, "sibling.txt"), "s");
            MainWindow.WaitFor(() => Found(to2, "sibling.txt") == "s", 40);
            // A further five seconds lets any wrong copy made by the "data" plan show up before
            // the assert.
            Thread.Sleep(5000);
            Assert.Null(Found(to, "sibling.txt"));
        }
        finally
        {
            ClickTo("barButtonItemFileWatcher", "Backup Watcher(Stopped)");
            Plans.Restore(before);
        }
    }

    /// <summary>
    /// Runs the command without the shell and fails the test on any nonzero exit code.
    /// </summary>
    static void Run(string command, string args)
    {
        using (Process p = Process.Start(new ProcessStartInfo(command, args) { UseShellExecute = false }))
        {
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }
    }

    // A drive here is a mount point: a folder bind-mounted onto the plan's mount point comes in and goes out.
    [Fact]
    public void SyncWatcherRunsASyncPlanOnceEachTimeItsDriveComesInAndAsksNothingWhenItGoes()
    {
        string before = SavedPlanList(), stick = Folder("stick"), mount = Folder("mount"), to = Folder("to");
        string name = "drive " + Path.GetFileName(Path.GetDirectoryName(stick));
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(stick, "data")).FullName, "a.txt"), "a");
        SyncDriveWatcher watcher = MainWindow.Field<SyncDriveWatcher>(MainWindow.Form, "syncDriveWatcher");
        int runs = 0;
        // Counts only events for this test's plan, so runs of other plans do not change the total.
        SyncDriveWatcher.SyncRemovableDriveReadyEventHandler count = (s, e) => { if (e.SyncData.Plan.Plan_Name == name) runs++; };
        watcher.SyncRemovableDriveReadyDoWork += count;
        bool mounted = false;
        try
        {
            if (Caption("barButtonItemStartMonitor") != "Sync Watcher(Running)") ClickTo("barButtonItemStartMonitor", "Sync Watcher(Running)");
            // The bind mount exists before the plan is added, and the check below requires the
            // plan's Drive_From to be the mount point.
            Run("mount", "--bind " + stick + " " + mount);
            mounted = true;
            AddPlan(name, Path.Combine(mount, "data"), to, "SYNC", "AUTOMATIC");
            SyncroKnightDS.SyncroKnightDataRow plan = MainWindow.Do(() => Plans.Manager.PlanRows.First(p => p.Plan_Name == name));
            Assert.Equal(mount, MainWindow.Do(() => plan.Drive_From));
            MainWindow.WaitFor(() => File.Exists(Path.Combine(to, "a.txt")), 30);

            // Once unmounted, b.txt is written to the bound source, where it can only reach the
            // mount point after the next mount.
            Run("umount", mount);
            mounted = false;
            File.WriteAllText(Path.Combine(stick, "data", "b.txt"), "b");
            Thread.Sleep(7000);
            // Seven seconds with no dialog shows that the drive leaving asks the user nothing.
            Assert.Empty(MainWindow.Dialogs());
            Run("mount", "--bind " + stick + " " + mount);
            mounted = true;
            MainWindow.WaitFor(() => File.Exists(Path.Combine(to, "b.txt")), 30);
            // The extra six seconds lets any surplus run raise runs above 2, one run for each of
            // the two mounts.
            Thread.Sleep(6000);
            Assert.Equal(2, runs);
        }
        finally
        {
            watcher.SyncRemovableDriveReadyDoWork -= count;
            // The mounted flag keeps finally from unmounting a mount point that is already out.
            if (mounted) Run("umount", mount);
            // Dialogs still open are answered "No" so they cannot block the tests that follow.
            foreach (var box in MainWindow.Dialogs()) Plans.Press(box, "No");
            Plans.Restore(before);
        }
    }

    // A SYNC plan's drive is ready with another volume label than the plan's: the user is asked from the UI thread, as
    // the watcher's events are raised there.
    [Fact]
    public void SyncWatcherAsksAboutADriveWithAnotherLabelOnTheUiThread()
    {
        string before = SavedPlanList(), from = Folder("from"), to = Folder("to");
        string name = "label " + Path.GetFileName(Path.GetDirectoryName(from));
        SyncDriveWatcher watcher = MainWindow.Field<SyncDriveWatcher>(MainWindow.Form, "syncDriveWatcher");
        bool? onUi = null;
        // onUi stays null until the event fires for this plan, then records whether the handler
        // ran on the UI thread.
        SyncDriveWatcher.SyncRemovableDriveReadyNewVolumeLabelEventHandler seen = (s, e) => { if (e.SyncData.Plan.Plan_Name == name) onUi = !MainWindow.Form.InvokeRequired; };
        watcher.SyncRemovableDriveReadyNewVolumeLabelDoWork += seen;
        try
        {
            AddPlan(name, from, to, "SYNC", "MANUAL");
            // The plan's stored label is changed to one the folder's drive cannot carry, so the
            // watcher sees another volume label.
            MainWindow.Do(() => Plans.Manager.PlanRows.First(p => p.Plan_Name == name).Volume_Label_From = "another " + name);
            if (Caption("barButtonItemStartMonitor") != "Sync Watcher(Running)") ClickTo("barButtonItemStartMonitor", "Sync Watcher(Running)");
            Form box = MainWindow.WaitForDialog();
            Assert.Contains("A new drive was inserted", Runs.Text(box));
            Plans.Press(box, "No");
            // The handler is awaited only after "No" is pressed, because the question and the
            // event come from the same check.
            MainWindow.WaitFor(() => onUi != null, 10);
            Assert.True(onUi);
        }
        finally
        {
            watcher.SyncRemovableDriveReadyNewVolumeLabelDoWork -= seen;
            Plans.Restore(before);
        }
    }
}
