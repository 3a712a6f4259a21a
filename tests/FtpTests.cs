/*
 * Drives the main window as a user would to make FTP backup plans, then checks the files that land
 * in the server's folder on disk. Each test builds a plan through the New Plan Wizard and selects
 * its grid row. It then clicks a ribbon item and blocks until the named engine's BackgroundWorker
 * has started and gone idle again. The first test deletes the originals and the local transfer log
 * before restoring, so the restore has only the log kept on the server. The second changes the
 * archive settings and puts them back in a finally block.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FortitudeITUtilities;
using SyncroKnightApp.UI;
using SyncroKnightApp.UI_Components;
using SyncroKnightApp.Utilities.DataSets;
using Xunit;

// FTP destinations (issue 6): J11 against the FTP server that .ci/run starts (127.0.0.1:2121 user/pass, folder $SK_FTP_ROOT).
public class FtpTests
{
    static readonly string FtpRoot = Environment.GetEnvironmentVariable("SK_FTP_ROOT");
    /// <summary>
    /// The port falls back to 2121 when SK_FTP_PORT is unset; a value that is not a number makes
    /// int.Parse throw when the class is first used.
    /// </summary>
    static readonly int FtpPort = int.Parse(Environment.GetEnvironmentVariable("SK_FTP_PORT") ?? "2121");

    [Theory]
    [InlineData("N")]
    [InlineData("Y")]
    public void BackupPlanToFtpRunsAndRestoresFromTheServersLog(string encrypt)
    {
        string key = "ftp-k3y8";
        EncryptOMatic.defaultDirectory(ref key, true);
        // dir is "ftp" plus the first 8 hex digits of a new Guid, and it serves as both the plan
        // name and the server folder, so each run gets its own.
        string from = NewFolder("from"), dir = "ftp" + Guid.NewGuid().ToString("N").Substring(0, 8);
        // a.bin of 8 MB: an encrypted restore that slowed with the square of the size would not end in time.
        byte[] a = Guid.NewGuid().ToByteArray().Concat(new byte[8 << 20]).ToArray(), b = { 1, 2, 3 };
        // a is 16 Guid bytes followed by 8 << 20 = 8,388,608 zero bytes, 8,388,624 bytes in all,
        // and its first bytes differ on every run.
        File.WriteAllBytes(Path.Combine(from, "a.bin"), a);
        File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(from, "sub")).FullName, "b.bin"), b);
        SyncroKnightDS.SyncroKnightDataRow plan = NewPlanInWizard(dir, from, dir, "pass", encrypt);

        ClickAndWait("barButtonItemSyncSelected", "transferEngine", null);
        // On the server the source path sits under the plan's folder with a "_" in front.
        string copy = Path.Combine(FtpRoot, dir, "_" + from, "a.bin");
        // With "N" the copy must equal a byte for byte; with "Y" it must differ.
        Assert.Equal(encrypt == "N", File.ReadAllBytes(copy).SequenceEqual(a));
        Assert.True(File.Exists(Path.Combine(FtpRoot, dir, plan.Plan_Name + ".xml")));

        // Originals and the local log gone: the restore must take the log kept on the server.
        Directory.Delete(from, true);
        File.Delete(Path.Combine(NetworkMate.DirectoryTransferLogs, plan.Plan_Name + ".xml"));
        Select(plan.Plan_Name);
        // barButtonItem20 starts the restore engine, and the dialog it raises is answered with
        // Yes.
        ClickAndWait("barButtonItem20", "restoreEngine", d => Press(d, "Yes"));
        Assert.Equal(a, File.ReadAllBytes(Path.Combine(from, "a.bin")));
        Assert.Equal(b, File.ReadAllBytes(Path.Combine(from, "sub", "b.bin")));
    }

    // Maintenance ▸ Settings FTPbackupRunningArchive: a run over an existing copy keeps the old one as a dated copy,
    // and only the newest FTPbackupRunningMaxCopies dated copies stay; FTPbackupArchive keeps each old one.
    [Theory]
    [InlineData(true, "v2")]
    [InlineData(false, "v1 v2")]
    public void ArchivesKeepTheOldContentAsDatedCopies(bool running, string kept)
    {
        SyncroKnightApp.Properties.Settings settings = SyncroKnightApp.Properties.Settings.Default;
        settings.FTPbackupRunningArchive = running;
        settings.FTPbackupArchive = !running;
        settings.FTPbackupRunningMaxCopies = 1;
        try
        {
            string from = NewFolder("from"), dir = "ftp" + Guid.NewGuid().ToString("N").Substring(0, 8);
            NewPlanInWizard(dir, from, dir, "pass", "N");
            // Three runs over one a.txt with at most one copy kept: the running archive drops v1
            // and keeps only v2, while the plain archive keeps both v1 and v2.
            foreach (string text in new[] { "v1", "v2", "v3" })
            {
                File.WriteAllText(Path.Combine(from, "a.txt"), text);
                Select(dir);
                ClickAndWait("barButtonItemSyncSelected", "transferEngine", null);
                Thread.Sleep(1100);
            }
            string[] copies = Directory.GetFiles(Path.Combine(FtpRoot, dir, "_" + from));
            Assert.Equal("v3", File.ReadAllText(copies.Single(f => Path.GetFileName(f) == "a.txt")));
            // The dated copies, sorted by path, have their texts joined with spaces and compared
            // with kept.
            Assert.Equal(kept, string.Join(" ", copies.Where(f => Path.GetFileName(f) != "a.txt").OrderBy(f => f).Select(File.ReadAllText)));
        }
        finally
        {
            // These reset values hold whatever the test set, so later tests start from the same
            // settings.
            settings.FTPbackupRunningArchive = false;
            settings.FTPbackupArchive = false;
            settings.FTPbackupRunningMaxCopies = 1;
        }
    }

    // The plan made as a user makes it: New Plan Wizard, FTP Server settings, OK; its row then selected.
    static SyncroKnightDS.SyncroKnightDataRow NewPlanInWizard(string name, string from, string ftpDirectory, string password, string encrypt)
    {
        Plans.Click("barButtonItemNinja");
        NewPlanWizard wizard = Plans.Open<NewPlanWizard>();
        MainWindow.Do(() =>
        {
            MainWindow.Field<TextBox>(wizard, "textBoxPlanName").Text = name;
            MainWindow.Field<TextBox>(wizard, "textBoxSource").Text = from;
            FTPSettings ftp = wizard.FtpSettings;
            // Passoword is the property's own name; the destination text below is read from
            // FTPAddressInitialDirectory only after these fields are set.
            ftp.FTPAddress = "127.0.0.1"; ftp.Port = FtpPort; ftp.UserName = "user"; ftp.Passoword = password; ftp.InitialDirectory = ftpDirectory;
            MainWindow.Field<TextBox>(wizard, "textBoxDestination").Text = ftp.FTPAddressInitialDirectory;
            MainWindow.Field<DevExpress.XtraEditors.ImageComboBoxEdit>(wizard, "imageComboBoxEditEncrypt").EditValue = encrypt;
            MainWindow.Field<Button>(wizard, "buttonOK").PerformClick();
        });
        Plans.Settle();
        return Select(name);
    }

    // Selects the plan's row alone, as a user clicks it.
    static SyncroKnightDS.SyncroKnightDataRow Select(string name)
    {
        PlanManager plans = MainWindow.Field<PlanManager>(MainWindow.Form, "planManager");
        return MainWindow.Do(() =>
        {
            var view = MainWindow.Field<DevExpress.XtraGrid.Views.Grid.GridView>(plans, "gridViewSyncPlansList");
            // First throws InvalidOperationException when no row has that plan name.
            int handle = Enumerable.Range(0, view.RowCount).First(h => (string)view.GetDataRow(h)["Plan Name"] == name);
            // Clearing every other selection makes the ribbon act on this plan alone.
            foreach (int h in view.GetSelectedRows()) view.UnselectRow(h);
            view.FocusedRowHandle = handle;
            view.SelectRow(handle);
            return (SyncroKnightDS.SyncroKnightDataRow)view.GetDataRow(handle);
        });
    }

    static string NewFolder(string name)
    {
        // Each call makes a new folder, Root/ftp/8 hex digits/name, so tests don't share sources.
        return Directory.CreateDirectory(Path.Combine(MainWindow.Root, "ftp", Guid.NewGuid().ToString("N").Substring(0, 8), name)).FullName;
    }

    // Clicks a ribbon item, answers its dialog, and waits until the engine's worker has run and is idle again.
    static void ClickAndWait(string item, string engine, Action<Form> answer)
    {
        WorkerEngine we = MainWindow.Field<WorkerEngine>(MainWindow.Form, engine);
        BackgroundWorker worker = MainWindow.Field<BackgroundWorker>(we, "backgroundWorkerEngine");
        bool started = false;
        // The handler is hooked before the click, so a worker that starts and ends between two
        // polls still counts; polling IsBusy alone could pass before the work had begun.
        DoWorkEventHandler seen = (s, e) => started = true;
        worker.DoWork += seen;
        try
        {
            MainWindow.Click(item);
            if (answer != null) answer(MainWindow.WaitForDialog());
            MainWindow.WaitFor(() => started && !MainWindow.Do(() => worker.IsBusy), 60);
            MainWindow.Do(() => { });
        }
        finally { worker.DoWork -= seen; }
    }

    static void Press(Form dialog, string text)
    {
        // Ampersands are stripped before comparing, so a button captioned "&Yes" matches "Yes".
        MainWindow.Do(() => All(dialog).OfType<Button>().First(x => x.Text.Replace("&", "") == text).PerformClick());
    }

    static System.Collections.Generic.IEnumerable<Control> All(Control c)
    {
        // Yields depth first, each control before its children.
        foreach (Control x in c.Controls) { yield return x; foreach (Control y in All(x)) yield return y; }
    }
}
