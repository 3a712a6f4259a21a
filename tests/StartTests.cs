/*
 * Tests the started program's main window: the ribbon and saved plans at start, the layout,
 * settings and skin persistence, log export, the trial-day count, closing to the tray and Stop
 * All. Each test reaches private fields and methods through MainWindow and reflection, and runs UI
 * work on the form's thread through MainWindow.Do. Opened snapshots the open dialogs before a step
 * and returns the first new one, so Press can answer it by button text. All tests share one
 * running program, so those that change files, settings or static state put them back or leave
 * values later tests accept.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using FortitudeITUtilities;
using SyncroKnightApp.Properties;
using SyncroKnightApp.UI;
using SyncroKnightApp.UI_Components;
using SyncroKnightApp.Utilities.DataSets;
using Xunit;

// The start and the main window's own jobs (issue 9): J1, J18, J19, J21 export, J22 trial, J24, J25.
public class StartTests
{
    [Fact]
    public void StartShowsRibbonSavedPlansLogPanelAndTrialDay()
    {
        var form = MainWindow.Form;
        RibbonControl ribbon = MainWindow.Field<RibbonControl>(form, "ribbonControl1");
        Assert.Equal(new[] { "Setup", "Transfer", "Restore", "Maintenance" }, MainWindow.Do<string[]>(() => ribbon.Pages.Select(p => p.Text.Trim()).ToArray()));
        PlanManager plans = MainWindow.Field<PlanManager>(form, "planManager");
        SyncroKnightDS list = MainWindow.Do<SyncroKnightDS>(() => plans.SyncroKnightDSList);
        string[] names = MainWindow.Do(() => list.SyncroKnightData.Cast<SyncroKnightDS.SyncroKnightDataRow>().Where(p => p.RowState != System.Data.DataRowState.Deleted).Select(p => p.Plan_Name).ToArray());
        Assert.Contains("Saved plan 1", names);   // other tests may have added plans by now
        Assert.Contains("Saved plan 2", names);
        // The grid's row count must match the non-deleted plan rows, so every saved plan shows as
        // a row.
        Assert.Equal(names.Length, MainWindow.Do<int>(() => MainWindow.Field<DevExpress.XtraGrid.Views.Grid.GridView>(plans, "gridViewSyncPlansList").RowCount));
        DockPanel logs = MainWindow.Field<DockPanel>(form, "dockPanelFileReport");
        Assert.Equal("Transfer Logs", logs.Text);
        // On the first start the stored first-run date is today, so the status text ends at day 1.
        Assert.EndsWith("Trial - day: 1", MainWindow.Do<string>(() => MainWindow.Field<BarStaticItem>(form, "barStaticItemVersionInfo").Caption));
        // the maximized window fits the screen, so the right-aligned status text is seen; the tray icon is up
        Assert.True(MainWindow.Do(() => Screen.FromControl(form).Bounds.Contains(form.Bounds)));
        Assert.True(MainWindow.Field<NotifyIcon>(form, "notifyIcon1").Visible);
    }

    /// <summary>
    /// Layout restore, persisted check items and the Info Panels menu, each driven through the
    /// handlers a user would trigger.
    /// </summary>
    [Fact]
    public void LayoutSavedNowIsRestoredCheckItemsFollowSettingsAndInfoPanelsShowsThePanel()
    {
        var form = MainWindow.Form;
        DockPanel logs = MainWindow.Field<DockPanel>(form, "dockPanelFileReport");
        int height = MainWindow.Do(() => logs.Height);
        MainWindow.Click("barButtonItemSaveLayoutNOw");
        MainWindow.Do(() => logs.Height = height + 40);
        // The height was changed after saving, so getting the saved height back proves the layout
        // was read from what Save Layout Now wrote.
        Call(form, "saveLayout", false);   // what a start does with Restore Saved Layout On Startup
        Assert.Equal(height, MainWindow.Do(() => logs.Height));

        bool saveOnClosing = Settings.Default.SaveOnClosing;
        ViewClick(MainWindow.Field<BarCheckItem>(form, "barCheckItemSaveLayoutOnClosing"));
        Assert.Equal(!saveOnClosing, Settings.Default.SaveOnClosing);
        Settings.Default.Save();
        // A fresh Settings instance reads from the saved store, so a matching value shows it
        // survives a restart.
        Assert.Equal(!saveOnClosing, new Settings().SaveOnClosing);   // the next start reads it back
        // Clicking again puts the setting back so later tests see the value they started with.
        ViewClick(MainWindow.Field<BarCheckItem>(form, "barCheckItemSaveLayoutOnClosing"));
        Assert.Equal(saveOnClosing, Settings.Default.SaveOnClosing);
        Settings.Default.Save();

        MainWindow.Do(() => logs.Visibility = DockVisibility.Hidden);
        // This handler fills the submenu; Single then checks that exactly one panel entry is
        // listed once the panel is hidden.
        Call(form, "barSubItemDockPanelList_GetItemData", null, EventArgs.Empty);
        BarItem item = MainWindow.Do(() => MainWindow.Field<BarSubItem>(form, "barSubItemInfoPanels").ItemLinks.Cast<BarItemLink>().Single().Item);
        Assert.Equal("Transfer Logs", item.Caption);
        ViewClick(item);
        Assert.Equal(DockVisibility.Visible, MainWindow.Do(() => logs.Visibility));

        // Toggle Text/Icons switches the plan grid's image cells between icon alone and icon with text
        var encrypt = MainWindow.Field<DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox>(MainWindow.Field<PlanManager>(form, "planManager"), "repositoryItemImageComboBoxEncrypt");
        MainWindow.Click("barButtonItemToggleTextIconsPLanList");
        var first = MainWindow.Do(() => encrypt.GlyphAlignment);
        MainWindow.Click("barButtonItemToggleTextIconsPLanList");
        Assert.NotEqual(first, MainWindow.Do(() => encrypt.GlyphAlignment));
    }

    [Fact]
    public void SkinChosenInMenuOrGalleryIsCheckedAndKeptInTheSkinSetting()
    {
        var form = MainWindow.Form;
        BarSubItem paintStyles = MainWindow.Field<BarSubItem>(form, "barSubItemPaintStyle");
        // Reads every skin entry that is checked, so a match with a one-item array also proves no
        // other skin stayed checked.
        Func<string[]> checkedSkins = () => MainWindow.Do(() => paintStyles.ItemLinks.Cast<BarItemLink>().Select(l => (BarCheckItem)l.Item).Where(i => i.Checked).Select(i => i.Caption).ToArray());
        ViewClick(MainWindow.Do(() => paintStyles.ItemLinks.Cast<BarItemLink>().Select(l => l.Item).First(i => i.Caption == "Coffee")));
        Assert.Equal(new[] { "Coffee" }, checkedSkins());
        Assert.Equal("Coffee", Settings.Default.Skin);

        InRibbonGallery gallery = MainWindow.Field<RibbonGalleryBarItem>(form, "ribbonGalleryBarItemSkinsII").Gallery;
        GalleryItem lilac = MainWindow.Do(() => gallery.Groups[0].Items.Cast<GalleryItem>().First(i => i.Caption == "Lilac"));
        // The gallery's non-public click handler stands in for a user's click; the menu check that
        // follows shows the gallery and the menu stay in step.
        MainWindow.Do(() => typeof(InRibbonGallery).GetMethod("OnItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gallery, new object[] { lilac }));
        Assert.Equal(new[] { "Lilac" }, checkedSkins());
        Settings.Default.Save();
        Assert.Equal("Lilac", new Settings().Skin);   // the next start reads it back
    }

    [Fact]
    public void ExportLogFilesCopiesTheNewestErrorLogsAndTheListsToTheChosenFolder()
    {
        // One more log than the setting keeps is written; for example, with a limit of 5, files 1
        // to 6 are written and file 1 must be left out.
        string[] errorLogs = Enumerable.Range(1, Settings.Default.ErrorReportMaxFiles + 1).Select(i =>
        {
            string path = Path.Combine(NetworkMate.DirectoryErrorLogs, "ErrorLogFile_1900010" + i + ".txt");
            File.WriteAllText(path, "error " + i);
            // The pause gives each file a later write time than the one before, so the last is the
            // newest and the first the oldest.
            System.Threading.Thread.Sleep(50);
            return Path.GetFileName(path);
        }).ToArray();
        string chosen = Directory.CreateDirectory(Path.Combine(MainWindow.Root, "export-" + Guid.NewGuid().ToString("N"))).FullName;
        // The dialog's path is set beforehand, so pressing OK hands back this folder.
        MainWindow.Do(() => MainWindow.Field<FolderBrowserDialog>(MainWindow.Form, "folderBrowserDialog1").SelectedPath = chosen);
        Form folders = Opened(() => Plans.Click("barButtonItemExportLogFiles"));
        Press(folders, "OK");
        // Waits for the export handler to end before the folder is listed.
        Plans.Settle();
        string[] exported = Directory.GetFiles(chosen).Select(Path.GetFileName).ToArray();
        Assert.Contains(errorLogs.Last(), exported);
        Assert.DoesNotContain(errorLogs.First(), exported);
        Assert.Contains("SyncList.xml", exported);
    }

    [Fact]
    public void TrialDayCountsFromTheStoredFirstRunDateAndWarnsPastThirtyDays()
    {
        var form = MainWindow.Form;
        string file = Path.Combine(NetworkMate.DirectoryLayouts, Settings.Default.FormSettingsName);
        string kept = MainWindow.Do(() => File.ReadAllText(file));   // after the start has stored the first-run date
        DateTime first = SyncroKnight.originalInstallationDate;
        // The static date is cleared so that saveLayout has to read the first-run date back from
        // the settings file.
        Action start = () =>   // what a start does: the stored first-run date read back, then the status bar
        {
            SyncroKnight.originalInstallationDate = new DateTime(1, 1, 1);
            Call(form, "saveLayout", false);
            Call(form, "setStaticItemVersion", false);
        };
        Func<string> status = () => MainWindow.Do(() => MainWindow.Field<BarStaticItem>(form, "barStaticItemVersionInfo").Caption);
        try
        {
            // Half a day past a whole number keeps the expected count stable even if the checks
            // run a little later; 4.5 days back reads as day 5.
            StoreFirstRun(file, DateTime.Now.AddDays(-4.5));
            start();
            Assert.EndsWith(" Trial - day: 5", status());

            StoreFirstRun(file, DateTime.Now.AddDays(-33.5));
            // The warning box is modal, so start runs through BeginInvoke; Invoke would block this
            // thread until the box closed.
            Form box = Opened(() => form.BeginInvoke(start));
            Assert.StartsWith("Trial period over, the program will cease to function in 3 days.", MainWindow.Do(() => MainWindow.Field<string>(box, "msgbox_text")));
            Press(box, "No");
            // After No, the status text carries the over-trial wording with day 34 for a date 33.5
            // days back.
            MainWindow.WaitFor(() => status().EndsWith("Trial Period over - Please Purchase - day: 34"), 10);
        }
        finally
        {
            // The file text, the static date and the status text are put back so later tests see
            // the program as it was started.
            File.WriteAllText(file, kept);
            SyncroKnight.originalInstallationDate = first;
            Call(form, "setStaticItemVersion", false);
        }
    }

    [Fact]
    public void ClosingTheWindowKeepsItRunningWhileCloseApplicationMinimizesAndTheTrayMenuOffersShowRestartExit()
    {
        var form = MainWindow.Form;
        // The test relies on this setting being on; with it off, closing would not be cancelled.
        Assert.True(Settings.Default.CloseApplicationMinimizes);
        bool cancelled = false;
        // Added after the form's own handlers, it records Cancel as those handlers left it.
        FormClosingEventHandler seen = (s, e) => cancelled = e.Cancel;
        // the window's close box, as Form.Close raises it (Form.Close is ignored while a dialog is open)
        MainWindow.Do(() => { form.FormClosing += seen; Call(form, "OnFormClosing", new FormClosingEventArgs(CloseReason.UserClosing, false)); form.FormClosing -= seen; });
        Assert.True(cancelled);
        Assert.True(MainWindow.Do(() => !form.IsDisposed && form.Visible));
        ContextMenuStrip tray = MainWindow.Field<NotifyIcon>(form, "notifyIcon1").ContextMenuStrip;
        // Sorted by text so the check does not depend on the menu's order.
        Assert.Equal(new[] { "Exit", "Restart", "Show Syncro Knight" }, MainWindow.Do(() => tray.Items.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(t => t).ToArray()));
    }

    [Fact]
    public void StopAllListsTheWorkers()
    {
        Form box = Opened(() => MainWindow.Click("barButtonItemStopAll"));
        // The text is read while the box is still open, before OK closes it.
        string text = MainWindow.Do(() => MainWindow.Field<string>(box, "msgbox_text"));
        Press(box, "OK");
        MainWindow.WaitFor(() => !MainWindow.Do(() => box.Visible), 10);
        // Multiline lets ^ match each line, so every worker must start a line of the message with
        // one of the two states.
        foreach (string worker in new[] { "Transfer Engine", "Restore Engine", "Removable Drive Sync Watcher" })
            Assert.Matches(new Regex("^" + worker + " (not running|running - initiating shutdown)", RegexOptions.Multiline), text);
    }

    // The dialog a step opens (a dialog some other test left open is not it).
    static Form Opened(Action step)
    {
        // Dialogs already open before the step are excluded, so one left by another test is never
        // returned.
        Form[] before = MainWindow.Dialogs();
        step();
        Form found = null;
        // Times out after 30 seconds if the step opens nothing; when several new dialogs appear,
        // the first listed is taken.
        MainWindow.WaitFor(() => (found = MainWindow.Dialogs().Except(before).FirstOrDefault()) != null, 30);
        return found;
    }

    static void StoreFirstRun(string file, DateTime date)
    {
        // (?m) makes ^ and $ match per line, so only the originalInstallationDate line is
        // replaced, with a round-trip "o" date; a file without that line is written back
        // unchanged.
        File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), "(?m)^originalInstallationDate=.*$", "originalInstallationDate=" + date.ToString("o")));
    }

    static void Call(object target, string method, params object[] args)
    {
        // Runs the private instance method on the UI thread, as the form's own code would call it.
        MainWindow.Do(() => target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args));
    }

    // A click on a bar item's view (a menu entry), as the user makes it.
    static void ViewClick(BarItem item)
    {
        // Calls the item's non-public view-click handler directly and waits for it to finish.
        MainWindow.Do(() => item.GetType().GetMethod("OnViewClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { null }));
    }

    static void Press(Form dialog, string text)
    {
        // Ampersands are removed so a button shown as "&Yes" matches "Yes"; First throws if no
        // button has the text.
        MainWindow.Do(() => Controls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick());
    }

    static System.Collections.Generic.IEnumerable<Control> Controls(Control c)
    {
        // Walks the control tree depth-first, yielding each control before its children, so
        // buttons nested in panels are found.
        foreach (Control x in c.Controls) { yield return x; foreach (Control y in Controls(x)) yield return y; }
    }
}
