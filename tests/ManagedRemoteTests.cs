using System;
using System.IO;
using System.Linq;
using FortitudeITUtilities;
using SyncroKnightApp.UI_Components;
using SyncroKnightApp.Utilities.DataSets;
using Xunit;

// Managed Remote (issue 7, J12): the licence stand-in always refuses, so a plan to the S3 bucket never sends a file.
public class ManagedRemoteTests
{
    [Fact]
    public void ManagedRemotePlanRunEndsRefusedWithNothingSentAndEmptyRemoteLog()
    {
        string from = Runs.NewFolder("from"), name = "s3-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        Runs.Write(from, "a.txt", "a");
        var plan = Runs.AddAndSelect(name, from, "s3://syncroknight", "BACKUP", "ALL_FILES");
        MainWindow.Do(() => { plan.Drive_To = plan.Drive_Type_To = "Managed Remote"; });
        Runs.ClickAndWait("barButtonItem9");

        PlanManager plans = MainWindow.Field<PlanManager>(MainWindow.Form, "planManager");
        SyncroKnightDS.SyncroKnightDataRow row = MainWindow.Do(() => MainWindow.Field<SyncroKnightDS>(plans, "syncroKnightDS1")
            .SyncroKnightData.Cast<SyncroKnightDS.SyncroKnightDataRow>().Single(p => p.Plan_Name == name));
        Assert.Equal("ERROR", MainWindow.Do(() => row.Completion_Mode));
        Assert.Contains("subscription was refused", MainWindow.Do(() => row.RowError));
        Assert.Equal("", MainWindow.Do(() => row.File_Count));   // the file loop never started
        Assert.False(File.Exists(NetworkMate.AmazonS3CredentialsFile));

        // Transfer ▸ View Remote Log on it: the log can't be fetched, so it loads empty.
        Runs.Select(row);
        Runs.ClickAndWait("barButtonItemViewTransferLOgRemote");
        Assert.Empty(MainWindow.Dialogs());
        var tabs = MainWindow.Field<DevExpress.XtraTab.XtraTabControl>(MainWindow.Form, "xtraTabControl1");
        TransferLogViewer log = MainWindow.Do(() => tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Where(p => p.Text == name)
            .SelectMany(p => Runs.All(p)).OfType<TransferLogViewer>().First());
        Assert.Equal(0, MainWindow.Do(() => MainWindow.Field<SyncroNightFilesDS>(log, "cloneSyncroLogFilesDS").SyncroKnightFiles.Count));
    }
}
