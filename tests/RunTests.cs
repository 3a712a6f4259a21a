/*
 * Runs plans end to end through the main window and checks the copied files, the plan row's state
 * and the transfer logs, both the one under NetworkMate.DirectoryTransferLogs and the copy written
 * into the destination. Restores are driven the same way, passing the form's restoreEngine field
 * name where a restore command is clicked. The last tests call ConflictResolution and
 * FileIteratorSyncMate directly. The conflict test restores the two archive settings it changes in
 * finally, and the filter test builds its worker with a register that does nothing.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using FortitudeITUtilities;
using SyncroKnightApp.Properties;
using SyncroKnightApp.UI_Components;
using SyncroKnightApp.Utilities.DataSets;
using SyncroKnightApp.Utilities.Managers;
using SyncroKnightApp.Utilities.Managers.Transfer;
using Xunit;

// Local runs and restores (issue 5): J7–J10, J16, J23, then the conflict and filter rules they rest on.
public class RunTests
{
    /// <summary>
    /// Joins every open tab's caption with "|", for example "sync-1a2b3c|enc-4d5e6f", and gives ""
    /// when no tab is open, which is how the close-all test waits.
    /// </summary>
    static string LogTabText(string plan)
    {
        var tabs = MainWindow.Field<DevExpress.XtraTab.XtraTabControl>(MainWindow.Form, "xtraTabControl1");
        return MainWindow.Do(() => string.Join("|", tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(p => p.Text)));
    }

    /// <summary>
    /// Finds the tab whose caption equals the plan name and returns the first TransferLogViewer
    /// among all its descendant controls; First throws if the tab or the viewer isn't there, so
    /// callers use it only after the log is shown.
    /// </summary>
    static TransferLogViewer LogViewer(string plan)
    {
        var tabs = MainWindow.Field<DevExpress.XtraTab.XtraTabControl>(MainWindow.Form, "xtraTabControl1");
        return MainWindow.Do(() => tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Where(p => p.Text == plan)
            .SelectMany(p => Runs.All(p)).OfType<TransferLogViewer>().First());
    }

    [Fact]
    public void RunSelectedSyncPlanCopiesTreeSkipsExcludedAndKeepsLog()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to"), name = "sync-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        // Three files at two depths; c.zip is expected to be excluded even under ALL_FILES.
        Runs.Write(from, "a.txt", "a"); Runs.Write(from, "sub/deep/b.txt", "b"); Runs.Write(from, "c.zip", "c");
        var plan = Runs.AddAndSelect(name, from, to, "SYNC", "ALL_FILES");
        Runs.ClickAndWait("barButtonItem9");

        Assert.Equal("b", File.ReadAllText(Path.Combine(to, "sub", "deep", "b.txt")));
        Assert.True(File.Exists(Path.Combine(to, "a.txt")));
        Assert.False(File.Exists(Path.Combine(to, "c.zip")));
        plan = Runs.Plan(name);
        Assert.Equal("COMPLETED", MainWindow.Do(() => plan.Completion_Mode));
        // The count includes the excluded file: three files seen and three handled.
        Assert.Equal("3 / 3", MainWindow.Do(() => plan.File_Count));
        Assert.Contains(name, LogTabText(name));
        SyncroNightFilesDS local = new SyncroNightFilesDS(), remote = new SyncroNightFilesDS();
        // The log is written twice, as <plan>.xml under the transfer log folder and into the
        // destination root, and both are read from disk apart from the UI.
        local.ReadXml(Path.Combine(NetworkMate.DirectoryTransferLogs, name + ".xml"));
        remote.ReadXml(Path.Combine(to, name + ".xml"));
        // File_Name_From holds the bare name, so b.txt appears without sub/deep; sorting makes the
        // row order irrelevant.
        Assert.Equal(new[] { "a.txt:TRANSFERRED", "b.txt:TRANSFERRED", "c.zip:EXCLUDED" },
            local.SyncroKnightFiles.Cast<SyncroNightFilesDS.SyncroKnightFilesRow>().Select(f => f.File_Name_From + ":" + f.Result).OrderBy(x => x).ToArray());
        Assert.Equal(3, remote.SyncroKnightFiles.Count);

        // the plan's progress reported, then at once the user's edit of the plan: the edit is kept
        MainWindow.Do(() =>
        {
            // A progress report for the finished plan, followed in the same UI call by a user
            // edit; the filter must read IMAGES afterward, so the report leaves the edit in place.
            Plans.Manager.updatePlanTransferEffect(new SYNCResultPlanData { PlanName = name, FileNumOf = "3 / 3", Progress = 100, TrasnferStatus = SyncroKnightApp.UI.SyncroKnight.TRANSFER_STATUS.COMPLETED });
            Runs.Plan(name).Filter = "IMAGES";
        });
        Assert.Equal("IMAGES", MainWindow.Do(() => Runs.Plan(name).Filter));
    }

    [Fact]
    public void ImagesFilterCopiesOnlyImages()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to");
        // The upper-case .JPG must match the image filter, and t.txt must not be copied.
        Runs.Write(from, "p.JPG", "p"); Runs.Write(from, "t.txt", "t");
        Runs.AddAndSelect("img-" + Guid.NewGuid().ToString("N").Substring(0, 6), from, to, "SYNC", "IMAGES");
        Runs.ClickAndWait("barButtonItem9");
        // The plan's .xml log also lands in the destination, so it is left out of the comparison.
        Assert.Equal(new[] { "p.JPG" }, Directory.GetFiles(to).Select(Path.GetFileName).Where(f => !f.EndsWith(".xml")).ToArray());
    }

    [Fact]
    public void MoveSelectedPlanRemovesTheSources()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to");
        Runs.Write(from, "m.txt", "m"); Runs.Write(from, "sub/n.txt", "n");
        // The source's drive type is Removable; the move command asks a question, which is
        // answered Yes.
        var plan = Runs.AddAndSelect("move-" + Guid.NewGuid().ToString("N").Substring(0, 6), from, to, "SYNC", "ALL_FILES", driveTypeFrom: "Removable");
        Runs.ClickAndWait("barButtonItemMoveSelectedSyncPlan", answer: d => Runs.Press(d, "Yes"));
        Assert.Equal("n", File.ReadAllText(Path.Combine(to, "sub", "n.txt")));
        Assert.True(File.Exists(Path.Combine(to, "m.txt")));
        // No file remains anywhere under the source; empty folders are not checked.
        Assert.Empty(Directory.GetFiles(from, "*", SearchOption.AllDirectories));
        // The move leaves the plan's stored mode as SYNC.
        Assert.Equal("SYNC", MainWindow.Do(() => plan.Mode));
    }

    [Fact]
    public void BackupPlanMirrorsTheWholePathUnderTo()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to");
        string file = Runs.Write(from, "sub/k.txt", "k");
        Runs.AddAndSelect("bak-" + Guid.NewGuid().ToString("N").Substring(0, 6), from, to, "BACKUP", "ALL_FILES");
        Runs.ClickAndWait("barButtonItem9");
        // Path.Combine returns its second argument when that argument is rooted, so the StartsWith
        // check proves getConvertedDriveNamePath gives a relative path and the copy stays under
        // to.
        string copy = Path.Combine(to, TransferManager.getConvertedDriveNamePath(file));
        Assert.StartsWith(to + Path.DirectorySeparatorChar, Path.GetFullPath(copy));
        Assert.Equal("k", File.ReadAllText(copy));
    }

    // J9 with Encrypt = Y and J10: the password is asked (at most) once, the copies are not the originals, and both the
    // "all files" restore and the restore of one file picked in the log bring the originals back byte for byte.
    [Fact]
    public void EncryptedBackupRestoresAllAndSelectedFilesByteForByte()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to"), name = "enc-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        // 5000 bytes of i * 7 cut to a byte; for example, i = 40 gives 280, which is stored as 24,
        // so the data has no long runs of equal bytes.
        byte[] data = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
        string big = Path.Combine(from, "big.bin"); File.WriteAllBytes(big, data);
        string small = Runs.Write(from, "sub/s.txt", "secret text");
        var plan = Runs.AddAndSelect(name, from, to, "BACKUP", "ALL_FILES", encrypt: "Y");
        int asked = 0;
        // Every password prompt is counted and answered with the same password.
        Action<Form> password = d => { asked++; Runs.TypeAndOk(d, "pass1234"); };
        Runs.ClickAndWait("barButtonItem9", answer: password);
        Runs.Select(Runs.Plan(name));
        // A second run of the same plan; asked <= 1 means this run does not prompt again.
        Runs.ClickAndWait("barButtonItem9", answer: password);
        Assert.True(asked <= 1);
        string copy = Path.Combine(to, TransferManager.getConvertedDriveNamePath(big));
        // The encrypted copy must differ from the source bytes.
        Assert.NotEqual(data, File.ReadAllBytes(copy));

        File.Delete(big); File.Delete(small);
        Runs.Select(Runs.Plan(name));
        // Restore all, confirmed with Yes, with the form's restoreEngine field named for this
        // command.
        Runs.ClickAndWait("barButtonItemRestoreAllFilesToOriginalLocation", "restoreEngine", d => Runs.Press(d, "Yes"));
        Assert.Equal(data, File.ReadAllBytes(big));
        Assert.Equal("secret text", File.ReadAllText(small));

        // Restore ▸ Selected Files: the log is loaded, the sub folder's row expanded and s.txt picked there.
        File.Delete(big); File.Delete(small);
        Runs.Select(Runs.Plan(name));
        // Loading the log opens the plan's tab, and the wait looks for the plan name among the
        // captions.
        MainWindow.Click("barButtonItemLoadLog");
        MainWindow.WaitFor(() => LogTabText(name).Contains(name), 30);
        TransferLogViewer log = LogViewer(name);
        MainWindow.Do(() =>
        {
            GridView dirs = MainWindow.Field<GridView>(log, "gridViewSyncLogDirectories");
            // Directory rows hold full paths, so the sub folder is found by comparing against the
            // deleted file's directory.
            int sub = Enumerable.Range(0, dirs.RowCount).First(h => (string)dirs.GetRowCellValue(h, "Directory") == Path.GetDirectoryName(small));
            dirs.ExpandMasterRow(sub);
            // Detail view 0 of the expanded row is its file grid, which ExpandMasterRow creates.
            GridView files = (GridView)dirs.GetDetailView(sub, 0);
            files.SelectRow(Enumerable.Range(0, files.RowCount).First(h => (string)files.GetRowCellValue(h, "File Name From") == "s.txt"));
        });
        Runs.ClickAndWait("barButtonItemRestoreSelectedFiles", "restoreEngine", d => Runs.Press(d, "Yes"));
        Assert.Equal("secret text", File.ReadAllText(small));
        // Only the picked file comes back; big.bin stays deleted.
        Assert.False(File.Exists(big));
    }

    [Fact]
    public void LogRowCommandsSayWhatIsMissing()
    {
        // Closes every log tab first so no log viewer is selected when the command runs.
        MainWindow.Click("barButtonItemCloseAllLogs");
        MainWindow.WaitFor(() => LogTabText("") == "", 10);
        MainWindow.Click("barButtonItemRunSelectedPlanSelectedLogRows");
        // With no log tab open the command answers with a message, whose text CloseMessage returns
        // after pressing OK.
        Assert.Contains("No Log Manager Selected", CloseMessage());

        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to"), name = "log-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        Runs.Write(from, "x.txt", "x");
        Runs.AddAndSelect(name, from, to, "SYNC", "ALL_FILES");
        Runs.ClickAndWait("barButtonItem9");
        // Collapsing the details leaves no file rows picked, which is the second case the command
        // reports.
        MainWindow.Do(() => MainWindow.Field<GridView>(LogViewer(name), "gridViewSyncLogDirectories").CollapseAllDetails());
        MainWindow.Click("barButtonItemRunSelectedPlanSelectedLogRows");
        Assert.Contains("Must have selected one or more log rows", CloseMessage());
    }

    // After a run the log tab shows each directory's row, and at the panel's size at start an expanded directory shows
    // file rows (the upper grid area lists the directories, the lower one the files).
    [Fact]
    public void LogTabShowsEveryDirectoryAndTheFilesOfAnExpandedOne()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to"), name = "tree-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        // Eight files in the root plus one in sub gives two directory rows, one for the root and
        // one for sub.
        for (int i = 0; i < 8; i++) Runs.Write(from, "r" + i + ".txt", "r");
        Runs.Write(from, "sub/s.txt", "s");
        Runs.AddAndSelect(name, from, to, "SYNC", "ALL_FILES");
        Runs.ClickAndWait("barButtonItem9");
        TransferLogViewer log = LogViewer(name);
        SplitContainer split = MainWindow.Do(() => Runs.All(log).OfType<SplitContainer>().First());
        // The first DataGridView in each half of the viewer's first SplitContainer: the upper one
        // for directories, the lower one for files.
        DataGridView[] areas = MainWindow.Do(() => new[] { split.Panel1, split.Panel2 }.Select(p => Runs.All(p).OfType<DataGridView>().First()).ToArray());
        // DisplayedRowCount(false) counts only rows that are shown in full, so both directory rows
        // must fit at the starting size.
        MainWindow.WaitFor(() => MainWindow.Do(() => areas[0].DisplayedRowCount(false)) == 2, 10);
        MainWindow.Do(() => MainWindow.Field<GridView>(log, "gridViewSyncLogDirectories").ExpandMasterRow(0));
        // After row 0 is expanded, at least one file row must be shown in full in the lower area.
        MainWindow.WaitFor(() => MainWindow.Do(() => areas[1].DisplayedRowCount(false)) > 0, 10);
    }

    // The log tab during a run: its rows change on the UI thread, where its grid reads them, and a directory's row reads
    // WORKING while its file is copied and COMPLETED once the file is done.
    [Fact]
    public void LogRowsChangeOnTheUiThreadAndADirectoryCompletesAfterItsFile()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to"), name = "live-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        Runs.Write(from, "a.txt", "a");
        Runs.AddAndSelect(name, from, to, "SYNC", "ALL_FILES");
        // A first run creates the log tab whose data set is watched during the second run.
        Runs.ClickAndWait("barButtonItem9");
        SyncroNightFilesDS log = MainWindow.Field<SyncroNightFilesDS>(LogViewer(name), "cloneSyncroLogFilesDS");
        WorkerEngine engine = MainWindow.Field<WorkerEngine>(MainWindow.Form, "transferEngine");
        bool offUi = false;
        string during = null;
        // Records whether any log row change arrived while InvokeRequired was true, that is, off
        // the form's thread.
        System.Data.DataRowChangeEventHandler changed = (s, e) => offUi |= MainWindow.Form.InvokeRequired;
        // On the engine's start-of-transfer event, reads the status of the source directory's row,
        // looked up by its path as the key.
        WorkerEngine.TransferProgressUpdateStartEventHandler started = (s, e) => during = MainWindow.Do(() => log.SyncroKnightLogDirectory.FindByDirectory(from).Status);
        // The handlers are added just before the run and removed in finally, so runs in other
        // tests don't feed them.
        log.SyncroKnightFiles.RowChanged += changed; log.SyncroKnightLogDirectory.RowChanged += changed; engine.TransferProgressUpdateStartDoWork += started;
        try
        {
            Runs.Select(Runs.Plan(name));
            Runs.ClickAndWait("barButtonItem9");
        }
        finally { log.SyncroKnightFiles.RowChanged -= changed; log.SyncroKnightLogDirectory.RowChanged -= changed; engine.TransferProgressUpdateStartDoWork -= started; }
        Assert.False(offUi);
        // WORKING while the copy runs, COMPLETED afterward.
        Assert.Equal("WORKING", during);
        Assert.Equal("COMPLETED", MainWindow.Do(() => log.SyncroKnightLogDirectory.FindByDirectory(from).Status));
    }

    // J7's DATE choices: the sub-directory and the file-name prefix are the day's date, in names Windows takes too.
    [Fact]
    public void DateSubDirectoryAndPrefixHoldNoColon()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to");
        Runs.Write(from, "a.txt", "a");
        var plan = Runs.AddAndSelect("date-" + Guid.NewGuid().ToString("N").Substring(0, 6), from, to, "SYNC", "ALL_FILES");
        MainWindow.Do(() => plan.Default_Directory = plan.Prepend_Names = "DATE");
        Runs.ClickAndWait("barButtonItem9");
        DateTime day = DateTime.Now.Date;
        // Year, month and day without zero padding and with a midnight time, joined by
        // underscores; there is no colon, which Windows file names refuse.
        string date = day.Year + "_" + day.Month + "_" + day.Day + "_00_00_00";
        // The file sits under the date folder and carries the same date as a prefix.
        Assert.Equal("a", File.ReadAllText(Path.Combine(to, date, date + "a.txt")));
    }

    static string CloseMessage()
    {
        // Waits for the next dialog, reads its text and closes it with OK.
        Form box = MainWindow.WaitForDialog();
        string text = Runs.Text(box);
        Runs.Press(box, "OK");
        return text;
    }

    [Fact]
    public void ResetEncryptionPasswordStoresTheNewOne()
    {
        string old = null;
        // With false, the call fills the ref argument with the stored password; that password is
        // written back with true at the end only if one was read.
        EncryptOMatic.defaultDirectory(ref old, false);
        Plans.Click("barButtonItemResetEncryptionPassword");
        Plans.Answer("Yes");
        // The reset is confirmed, and then the new password is typed into PasswordInput.
        Runs.TypeAndOk(Plans.Open<SyncroKnightApp.UI.PasswordInput>(), "newpass8");
        Plans.Settle();
        string now = null;
        EncryptOMatic.defaultDirectory(ref now, false);
        // The stored password read back must be the new one.
        Assert.Equal("newpass8", now);
        if (old != null) EncryptOMatic.defaultDirectory(ref old, true);
    }

    // ConflictResolution: with archiving off the newer file wins; with it on the existing target is kept as
    // "name_Copy1.ext", older copies move up and no more than SyncBackupMaxRunningCopies are kept.
    [Fact]
    public void ConflictNewerWinsOrArchiveKeepsAtMostMaxCopies()
    {
        string dir = Runs.NewFolder("conflict");
        // src.txt is the source, and a.txt is the target whose time and content the test changes.
        FileInfo source = new FileInfo(Runs.Write(dir, "src.txt", "new")), target = new FileInfo(Runs.Write(dir, "a.txt", "v0"));
        bool archive = Settings.Default.SyncBackupArchive; int max = Settings.Default.SyncBackupMaxRunningCopies;
        try
        {
            // handleConflict returns true when the source is to be copied over the target.
            ConflictResolution rule = new ConflictResolution(null);
            Settings.Default.SyncBackupArchive = false;
            // With the target an hour older, the source wins; a new FileInfo is passed each time
            // because FileInfo keeps the times it first read.
            File.SetLastWriteTimeUtc(target.FullName, DateTime.UtcNow.AddHours(-1));
            Assert.True(rule.handleConflict(source, new FileInfo(target.FullName)));
            File.SetLastWriteTimeUtc(target.FullName, DateTime.UtcNow.AddHours(1));
            Assert.False(rule.handleConflict(source, new FileInfo(target.FullName)));

            Settings.Default.SyncBackupArchive = true;
            Settings.Default.SyncBackupMaxRunningCopies = 2;
            // Trace with at most two copies: call 1 archives v0 as Copy1; call 2 moves v0 to Copy2
            // and v1 to Copy1; call 3 drops v0, moves v1 to Copy2 and v2 to Copy1. Each call is
            // followed by new target content v1, v2 and then v3.
            for (int i = 1; i <= 3; i++)
            {
                Assert.True(rule.handleConflict(source, new FileInfo(target.FullName)));
                File.WriteAllText(target.FullName, "v" + i);
            }
            // A copy's name is a_ plus COPY_EXTENSION, the copy number and .txt.
            string copy = "a_" + SyncroKnightApp.UI.SyncroKnight.COPY_EXTENSION;
            Assert.Equal("v2", File.ReadAllText(Path.Combine(dir, copy + "1.txt")));
            Assert.Equal("v1", File.ReadAllText(Path.Combine(dir, copy + "2.txt")));
            Assert.False(File.Exists(Path.Combine(dir, copy + "3.txt")));
        }
        finally { Settings.Default.SyncBackupArchive = archive; Settings.Default.SyncBackupMaxRunningCopies = max; }
    }

    /// <summary>
    /// A register that does nothing, so a BackgroundWorkerExtended can be built outside the app; it
    /// reports no workers running.
    /// </summary>
    class Register : SyncroKnightApp.Utilities.Interfaces.IBackGroundWorkerRegister
    {
        public void cancelBackgroundWorkers() { }
        public bool isBackgroundWorkersRunning() { return false; }
        public Hashtable getRegisteredWorkers() { return new Hashtable(); }
        public void registerBackgroundWorkers(BackgroundWorkerExtended worker, string workerUserName) { }
    }

    // FileIteratorSyncMate: extensions match whatever their case, "*" takes all, subfolders only when asked, and a
    // cancelled worker lists nothing.
    [Fact]
    public void FileFilterIgnoresCaseRecursesOnRequestAndStopsWhenCancelled()
    {
        string dir = Runs.NewFolder("filter");
        Runs.Write(dir, "a.JPG", "a"); Runs.Write(dir, "b.jpg", "b"); Runs.Write(dir, "c.txt", "c"); Runs.Write(dir, "sub/d.jpg", "d");
        // WorkerSupportsCancellation is needed for the later CancelAsync, which throws
        // InvalidOperationException without it.
        BackgroundWorkerExtended worker = new BackgroundWorkerExtended(new Register(), "filter") { WorkerSupportsCancellation = true };
        Func<string, bool, int> count = (ext, recurse) =>
        {
            ArrayList found = new ArrayList();
            // Each count uses a new iterator with a one-entry extension list over the same folder.
            new FileIteratorSyncMate(worker, new StringCollection { ext }).handleDirectory(ref found, new DirectoryInfo(dir), recurse);
            return found.Count;
        };
        // The matches are a.JPG, b.jpg and sub/d.jpg; without recursion, sub/d.jpg drops out.
        Assert.Equal(3, count(".jpg", true));
        Assert.Equal(2, count(".jpg", false));
        Assert.Equal(4, count("*", true));
        // The worker was never started, yet CancelAsync still sets CancellationPending, so this
        // check must come last.
        worker.CancelAsync();
        Assert.Equal(0, count("*", true));
    }
}
