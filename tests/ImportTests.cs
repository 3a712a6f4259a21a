/*
 * Writes a one-plan list into a new folder under the same file name as the app's own plan list,
 * points the main form's folder browser at that folder and clicks the load-remote-plan-list ribbon
 * item. It then confirms the folder dialog, answers Yes to the found-list question and waits until
 * the grid holds only the imported plan. The saved list read first is put back in finally, even
 * when a step throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FortitudeITUtilities;
using SyncroKnightApp.Utilities.DataSets;
using Xunit;

// Restore ▸ Import Backup Plans (J17).
public class ImportTests
{
    [Fact]
    public void PlanListStoredInAFolderIsImportedAndReplacesThePlansInTheGrid()
    {
        string before = Plans.SavedList(), stored = Plans.NewFolder("stored"), name = "Imported " + Guid.NewGuid().ToString("N").Substring(0, 6);
        SyncroKnightDS ds = new SyncroKnightDS();
        SyncroKnightDS.SyncroKnightDataRow plan = ds.SyncroKnightData.NewSyncroKnightDataRow();
        plan.Plan_Name = name; plan.Full_Name_From = Plans.NewFolder("from"); plan.Full_Name_To = Plans.NewFolder("to");
        plan.Mode = "SYNC"; plan.Monitor = "MANUAL"; plan.Filter = "ALL_FILES"; plan.Encrypt = "N";
        ds.SyncroKnightData.AddSyncroKnightDataRow(plan);
        ds.WriteXml(Path.Combine(stored, Path.GetFileName(NetworkMate.FullPathSyncListPlanList)));
        try
        {
            MainWindow.Do(() => MainWindow.Field<FolderBrowserDialog>(MainWindow.Form, "folderBrowserDialog1").SelectedPath = stored);
            Form[] open = MainWindow.Dialogs();
            Plans.Click("barButtonItemLoadREmotePlanLIst");
            Form folders = null;
            // The folder dialog is the one form that is not in the snapshot taken before the
            // click.
            MainWindow.WaitFor(() => (folders = MainWindow.Dialogs().Except(open).FirstOrDefault()) != null, 30);
            Plans.Press(folders, "OK");
            Assert.StartsWith("Plan List Found", Plans.Answer("Yes"));
            MainWindow.WaitFor(() => Plans.GridNames().SequenceEqual(new[] { name }), 30);
        }
        finally
        {
            Plans.Restore(before);
        }
    }
}
