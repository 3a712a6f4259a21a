/*
 * Drives the main window's ribbon items and dialogs by their field names and checks each outcome
 * in two places, the plan grid and the saved plan list file. Most tests that change plans read the
 * saved list with Plans.SavedList() first and hand it to Plans.Restore at the end, so later tests
 * start from the same plans. Two helpers use reflection to get past the UI: Change sets one
 * setting in the settings dialog's property grid and raises the grid's protected change event, and
 * SaveLayout calls the form's private saveLayout.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using FortitudeITUtilities;
using SyncroKnightApp.UI;
using SyncroKnightApp.Utilities.DataSets;
using Xunit;

// Plans and the dialogs around them (issue 4): J2–J6 through the Setup page, J20–J22 through the Maintenance page.
public class PlanTests
{
    /// <summary>
    /// Appends the first six hex digits of a new GUID, so "New" becomes something like "New 3f9a1c"
    /// and a test's plan name is unlikely to match a plan left by another test or run.
    /// </summary>
    static string Unique(string name) { return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6); }

    [Fact]
    public void NewPlanIsSavedAndADuplicateNameOrPairIsRefused()
    {
        string before = Plans.SavedList();
        string from = Plans.NewFolder("from"), to = Plans.NewFolder("to"), name = Unique("New");
        Plans.Add(name, from, to);
        Assert.Contains(name, Plans.SavedNames());

        Plans.Click("barButtonItemNinja");
        // Same name with a new source but the saved destination: the name check answers first, and
        // Cancel leaves the plan unsaved.
        Plans.FillAndOk(name, Plans.NewFolder("from"), to);
        Assert.StartsWith("Plan Name " + name + " already exists.", Plans.Answer("Cancel"));
        Plans.Click("barButtonItemNinja");
        // A new name with the same source and destination pair as the saved plan, refused by the
        // pair check.
        Plans.FillAndOk(Unique("Other"), from, to);
        Assert.StartsWith("Source " + from + " and " + Environment.NewLine + "Destination " + to + " combination ", Plans.Answer("Cancel"));
        Plans.Settle();
        // Exactly one saved plan has this destination, so neither refused attempt reached the plan
        // list.
        Assert.Single(Plans.Saved(), p => p.Full_Name_To == to);

        // OK to edit the clashing values, then Cancel: nothing of the refused plan is kept, its FTP settings neither
        Plans.Click("barButtonItemNinja");
        // The open wizard's FTP settings; setting the address and initial directory yields the
        // combined FTP path used as the clashing plan's destination.
        FTPSettings ftp = Plans.Open<NewPlanWizard>().FtpSettings;
        string server = MainWindow.Do(() => { ftp.FTPAddress = "localhost"; ftp.InitialDirectory = Unique("dir"); return ftp.FTPAddressInitialDirectory; });
        Plans.FillAndOk(name, from, server);
        // OK on the refusal returns to the wizard for editing, and the wizard is then cancelled.
        Plans.Answer("OK");
        Plans.Press(Plans.Open<NewPlanWizard>(), "Cancel");
        Plans.Settle();
        // The FTP list file must not hold the server path, so cancelling also drops the FTP
        // settings made in the wizard.
        Assert.DoesNotContain(server, File.ReadAllText(NetworkMate.FullPathSyncListFTPList));
        Plans.Restore(before);
    }

    [Fact]
    public void StandardSuiteAddsThePlansOfTheTickedDevice()
    {
        // cd is a new folder that is given as the CD drive's path in the suite dialog.
        string before = Plans.SavedList(), cd = Plans.NewFolder("cd");
        Plans.Click("barButtonItemStandardSuite");
        CreateStandardPlanSuite suite = Plans.Open<CreateStandardPlanSuite>();
        MainWindow.Do(() =>
        {
            MainWindow.Field<CheckBox>(suite, "checkBoxCD").Checked = true;
            MainWindow.Field<ImageComboBoxEdit>(suite, "imageComboBoxEditCD").EditValue = cd;
        });
        Plans.Press(suite, "OK");
        // The first message reports that the device was added, and the second, answered Yes, names
        // the folder.
        Assert.Contains("CD Drive added", Plans.Answer("OK"));
        Assert.Contains(cd, Plans.Answer("Yes"));
        Plans.Settle();
        // One plan for each filter, all with the folder as source; the names are compared after
        // sorting, and the expected array is already in that order.
        Assert.Equal(new[] { "CD Drive ALL_FILES", "CD Drive IMAGES", "CD Drive MUSIC", "CD Drive VIDEOS" },
            Plans.Saved().Where(p => p.Full_Name_From == cd).Select(p => p.Plan_Name).OrderBy(n => n));
        Plans.Restore(before);
    }

    [Fact]
    public void FirstRunOfferStaysAwayWithMorePlansOrWhenDeclinedForGood()
    {
        // Settings.Default is shared by every test in the process, so the flag is set here and not
        // assumed.
        SyncroKnightApp.Properties.Settings settings = SyncroKnightApp.Properties.Settings.Default;
        settings.RunFirstAskToCreatePlanSuite = true;
        // Runs the check against the plan list as it stands; the flag must come back false, so no
        // offer stays pending.
        MainWindow.Do(() => Plans.Manager.checkRunFirstTime());
        Assert.False(settings.RunFirstAskToCreatePlanSuite);

        settings.RunFirstAskToCreatePlanSuite = true;
        Plans.Click("barButtonItemStandardSuite");
        CreateStandardPlanSuite suite = Plans.Open<CreateStandardPlanSuite>();
        // Ticking do-not-show-again and then cancelling must clear the flag as well.
        MainWindow.Do(() => MainWindow.Field<CheckBox>(suite, "checkBoxDoNotShowAgain").Checked = true);
        Plans.Press(suite, "Cancel");
        Plans.Settle();
        Assert.False(settings.RunFirstAskToCreatePlanSuite);
    }

    [Fact]
    public void EditAndSetManagedRemoteChangeTheSavedPlan()
    {
        string before = Plans.SavedList();
        string from = Plans.NewFolder("from"), to = Plans.NewFolder("to"), name = Unique("Edit");
        Plans.Add(name, from, to);
        Plans.Select(name);
        Plans.Click("barButtonItemEditPlan");
        // The edit wizard opens filled from the selected plan, which its destination shows.
        Assert.Equal(to, MainWindow.Do(() => (Plans.Open<NewPlanWizard>()).DestinationDirectory));
        // A null source and destination leave those fields as they were loaded, so only the name
        // changes and the source must remain.
        Plans.FillAndOk(name + " edited", null, null);
        Plans.Settle();
        Assert.Equal(from, Plans.Saved().Single(p => p.Plan_Name == name + " edited").Full_Name_From);

        Plans.Select(name + " edited");
        Plans.Click("barButtonItemSetManagedRemote");
        NewPlanWizard wizard = Plans.Open<NewPlanWizard>();
        // Clicking the managed remote destination button in the wizard sets the destination, and
        // NetworkMate.isManagedRemotePath then checks the saved value.
        MainWindow.Do(() => MainWindow.Field<Button>(wizard, "buttonDestinationManagedRemote").PerformClick());
        Plans.Press(wizard, "OK");
        Plans.Settle();
        Assert.True(NetworkMate.isManagedRemotePath(Plans.Saved().Single(p => p.Plan_Name == name + " edited").Full_Name_To));
        Plans.Restore(before);
    }

    [Fact]
    public void DeleteRemovesTheSelectedPlanAndClearAllEveryPlan()
    {
        string before = Plans.SavedList(), name = Unique("Delete");
        Plans.Add(name, Plans.NewFolder("from"), Plans.NewFolder("to"));
        Plans.Select(name);
        Plans.Click("barButtonItemDeletePlan");
        Plans.Answer("Yes");
        Plans.Settle();
        // The deleted plan must be gone from both the grid and the saved file.
        Assert.DoesNotContain(name, Plans.GridNames());
        Assert.DoesNotContain(name, Plans.SavedNames());

        // Clear All, once confirmed, empties both the grid and the saved list; Plans.Restore puts
        // the captured plans back.
        Plans.Click("barButtonItemClearAll");
        Plans.Answer("Yes");
        Plans.Settle();
        Assert.Empty(Plans.GridNames());
        Assert.Empty(Plans.Saved());
        Plans.Restore(before);
    }

    [Fact]
    public void SaveWritesThePlanListAndRefreshReadsItBack()
    {
        string name = Unique("Save"), path = NetworkMate.FullPathSyncListPlanList, before = Plans.SavedList();
        Plans.Add(name, Plans.NewFolder("from"), Plans.NewFolder("to"));
        // Changes the filter directly in the manager's data set, so only the Save click can carry
        // it to the file.
        MainWindow.Do(() => MainWindow.Field<SyncroKnightDS>(Plans.Manager, "syncroKnightDS1").SyncroKnightData.Cast<SyncroKnightDS.SyncroKnightDataRow>().Single(p => p.Plan_Name == name).Filter = "IMAGES");
        Plans.Click("barButtonItemSave");
        Plans.Settle();
        Assert.Equal("IMAGES", Plans.Saved().Single(p => p.Plan_Name == name).Filter);

        // Renames the plan in the file by replacing the element text >name<, where
        // DataSet.WriteXml puts the plan name's value; Refresh must then show the new name.
        File.WriteAllText(path, File.ReadAllText(path).Replace(">" + name + "<", ">" + name + " changed<"));
        Plans.Click("barButtonItemRefresh");
        Plans.Settle();
        Assert.Contains(name + " changed", Plans.GridNames());

        // a plan list that can't be read is left as it is, and the plans read after it still refuse a duplicate name
        string broken = before.Substring(0, before.Length / 2);
        // The first half of the captured text, for example 500 of 1000 characters, ends
        // mid-element; after Refresh the file must still hold exactly this text.
        File.WriteAllText(path, broken);
        Plans.Click("barButtonItemRefresh");
        Plans.Settle();
        Assert.Equal(broken, File.ReadAllText(path));
        Plans.Restore(before);
        // After the restore, the first saved name must still be refused as a duplicate, so the
        // failed read left the manager's plans usable.
        string first = Plans.SavedNames()[0];
        Plans.Click("barButtonItemNinja");
        Plans.FillAndOk(first, Plans.NewFolder("from"), Plans.NewFolder("to"));
        Assert.StartsWith("Plan Name " + first + " already exists.", Plans.Answer("Cancel"));
        Plans.Settle();
    }

    [Fact]
    public void SettingsLayoutOptionsMoveTheRibbonCheckItems()
    {
        SyncroKnightApp.Properties.Settings settings = SyncroKnightApp.Properties.Settings.Default;
        // Both settings' current values are kept so the test can flip them and then set them back.
        bool save = settings.SaveOnClosing, restore = settings.RestoreSavedLayoutOnStartup;
        Plans.Click("barButtonItemSettings");
        SettingsMate sm = Plans.Open<SettingsMate>();
        // Both flips happen inside one MainWindow.Do; the ribbon check items must then show the
        // flipped values.
        MainWindow.Do(() => { Change(sm, "SaveOnClosing", !save); Change(sm, "RestoreSavedLayoutOnStartup", !restore); });
        Assert.Equal(!save, MainWindow.Do(() => MainWindow.Field<BarCheckItem>(MainWindow.Form, "barCheckItemSaveLayoutOnClosing").Checked));
        Assert.Equal(!restore, MainWindow.Do(() => MainWindow.Field<BarCheckItem>(MainWindow.Form, "barCheckItemRestoreSavedLayoutOnstartup").Checked));
        // Sets both values back through the same grid path so the ribbon follows, then closes the
        // dialog.
        MainWindow.Do(() => { Change(sm, "SaveOnClosing", save); Change(sm, "RestoreSavedLayoutOnStartup", restore); sm.Close(); });
    }

    // The user's edit of one setting in the dialog's property grid: the value set, the grid's change event raised.
    static void Change(SettingsMate sm, string setting, bool value)
    {
        PropertyGrid grid = MainWindow.Field<PropertyGrid>(sm, "propertyGridSettings");
        // Climbs from the selected item to the root, because the selected item's GridItems holds
        // only its own children.
        GridItem root = grid.SelectedGridItem;
        while (root.Parent != null) root = root.Parent;
        // Searches the root's items and one level below them, that is, the categories and the
        // settings they hold; First throws InvalidOperationException when no descriptor has the
        // name.
        GridItem item = root.GridItems.Cast<GridItem>().SelectMany(g => g.GridItems.Cast<GridItem>().Concat(new[] { g }))
            .First(g => g.PropertyDescriptor != null && g.PropertyDescriptor.Name == setting);
        object old = item.Value;
        // Setting the value through the descriptor changes the object but does not raise
        // PropertyValueChanged, which the grid raises only for edits made in it.
        item.PropertyDescriptor.SetValue(grid.SelectedObject, value);
        // Calls the protected OnPropertyValueChanged with the item and its old value, so the
        // dialog's handlers run as they do after a user edit.
        typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(grid, new object[] { new PropertyValueChangedEventArgs(item, old) });
    }

    [Fact]
    public void AboutShowsVersionAndTrialWhileHelpAndF1OpenTheHelpPageAndContactAMail()
    {
        Plans.Click("barButtonItemAbout");
        AboutBox about = Plans.Open<AboutBox>();
        // Reads the About box's two labels together in a single MainWindow.Do.
        Assert.Equal(new[] { "Version 1.0.0.0", "Trial version" },
            MainWindow.Do(() => new[] { MainWindow.Field<Label>(about, "labelVersion").Text, MainWindow.Field<Label>(about, "labelRegistration").Text }));
        MainWindow.Do(() => about.Close());

        // pages and mail go to the desktop's opener; one put first on the PATH notes what it is given
        string bin = Plans.NewFolder("bin"), opened = Path.Combine(bin, "opened.txt");
        // A shell script named like the desktop opener that appends its arguments as one line to
        // opened.txt, so each call adds exactly one line.
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + opened + "'\n");
        // The script must be executable to be run from PATH; WaitForExit makes sure the mode is
        // set before any click.
        Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
        // Prepended with the Unix ':' separator so this folder is searched before the real opener,
        // both for this process and for the processes it starts.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        // The help page must be in a Help folder beside the app's assembly.
        Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(typeof(SyncroKnight).Assembly.Location), "Help", "default.html")));
        string help = Path.Combine(Application.StartupPath, "Help", "default.html");
        Plans.Click("barButtonItemHelp");
        // The Help click counts as done once opened.txt has exactly one line.
        MainWindow.WaitFor(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 1, 10);
        // F1 pressed in the plan grid: the key message goes the way the message loop hands it on
        MainWindow.Do(() =>
        {
            Control focused = MainWindow.Field<Control>(Plans.Manager, "gridControlSyncList");
            // 0x100 is WM_KEYDOWN, sent with the F1 key code as wParam to the grid control's
            // handle.
            Message keyDown = Message.Create(focused.Handle, 0x100, (IntPtr)Keys.F1, IntPtr.Zero);
            // PreProcessMessage gives the key handling of the control and the form a turn before
            // dispatch, as the message loop does.
            focused.PreProcessMessage(ref keyDown);
        });
        MainWindow.WaitFor(() => File.ReadAllLines(opened).Length == 2, 10);
        // Both the Help item and F1 must open the same help page path, one line each.
        Assert.Equal(new[] { help, help }, File.ReadAllLines(opened));
        Plans.Click("barButtonItemContact");
        MainWindow.WaitFor(() => File.ReadAllLines(opened).Length == 3, 10);
        // Contact adds a third line, which is a mailto link.
        Assert.StartsWith("mailto:", File.ReadAllLines(opened)[2]);
    }

    [Fact]
    public void WrongKeyIsInvalidStaysTrialAndTheFirstRunDateIsKept()
    {
        // The installation date held in the static field before this test; both later starts must
        // keep it.
        DateTime first = SyncroKnight.originalInstallationDate;
        Plans.Click("barButtonItemRegister");
        RegisterKey register = Plans.Open<RegisterKey>();
        MainWindow.Do(() =>
        {
            MainWindow.Field<TextBox>(register, "textBoxEmail").Text = "user@example.com";
            // An e-mail and key pair the registration must reject.
            MainWindow.Field<TextBox>(register, "textBoxKey").Text = "0123456789abcdef0123456789abcdef";
        });
        Plans.Press(register, "OK");
        Assert.EndsWith("are Invalid", Plans.Answer("OK"));
        // The status bar caption still shows the trial day counter.
        Assert.Contains(" Trial - day: ", MainWindow.Do(() => MainWindow.Field<BarStaticItem>(MainWindow.Form, "barStaticItemVersionInfo").Caption));

        // later starts, one that restores the saved layout and one that doesn't, as SyncroKnight_Load does them
        SyncroKnight.originalInstallationDate = new DateTime(1, 1, 1);
        // A start from DateTime(1, 1, 1) that does not restore the saved layout; saveLayout must
        // set the date back to the first one.
        SaveLayout(false);
        Assert.Equal(first, SyncroKnight.originalInstallationDate);
        SyncroKnight.originalInstallationDate = DateTime.Now;
        // A start from the current time that does restore the layout; the first date must win
        // again.
        SaveLayout(true);
        Assert.Equal(first, SyncroKnight.originalInstallationDate);
    }

    static void SaveLayout(bool saving)
    {
        // Invokes the form's private instance method saveLayout through MainWindow.Do; if no
        // method has that name, GetMethod returns null and the call throws.
        MainWindow.Do(() => typeof(SyncroKnight).GetMethod("saveLayout", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(MainWindow.Form, new object[] { saving }));
    }
}
