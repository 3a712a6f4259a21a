using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SyncroKnightApp.UI_Components;
using SyncroKnightApp.Utilities.DataSets;

// Steps the run tests share: a plan of their own in the plan grid, selected as a user selects it, and the wait for its run.
public static class Runs
{
    public static string NewFolder(string name)
    {
        return Directory.CreateDirectory(Path.Combine(MainWindow.Root, "runs", Guid.NewGuid().ToString("N").Substring(0, 8), name)).FullName;
    }

    public static string Write(string folder, string relative, string text)
    {
        string path = Path.Combine(folder, relative);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    // Adds the plan to the plan grid and selects its row alone; returns the live row.
    public static SyncroKnightDS.SyncroKnightDataRow AddAndSelect(string name, string from, string to, string mode, string filter, string encrypt = "N", string driveTypeFrom = "Fixed")
    {
        PlanManager plans = MainWindow.Field<PlanManager>(MainWindow.Form, "planManager");
        return MainWindow.Do(() =>
        {
            SyncroKnightDS ds = MainWindow.Field<SyncroKnightDS>(plans, "syncroKnightDS1");
            SyncroKnightDS.SyncroKnightDataRow plan = ds.SyncroKnightData.NewSyncroKnightDataRow();
            plan.Plan_Name = name; plan.Full_Name_From = from; plan.Full_Name_To = to;
            plan.Mode = mode; plan.Filter = filter; plan.Encrypt = encrypt; plan.Monitor = "MANUAL"; plan.Drive_Type_From = driveTypeFrom;
            plan.Drive_Type_To = "Fixed";
            plan.Default_Directory = plan.Prepend_Names = "NONE_AS_IS";
            ds.SyncroKnightData.AddSyncroKnightDataRow(plan);
            Select(plan);
            return plan;
        });
    }

    // The plan's row as the plan grid now holds it (a run swaps the grid's data set for an updated copy).
    public static SyncroKnightDS.SyncroKnightDataRow Plan(string name)
    {
        PlanManager plans = MainWindow.Field<PlanManager>(MainWindow.Form, "planManager");
        return MainWindow.Do(() => MainWindow.Field<SyncroKnightDS>(plans, "syncroKnightDS1").SyncroKnightData.Cast<SyncroKnightDS.SyncroKnightDataRow>().First(p => p.Plan_Name == name));
    }

    public static void Select(SyncroKnightDS.SyncroKnightDataRow plan)
    {
        PlanManager plans = MainWindow.Field<PlanManager>(MainWindow.Form, "planManager");
        MainWindow.Do(() =>
        {
            var view = MainWindow.Field<DevExpress.XtraGrid.Views.Grid.GridView>(plans, "gridViewSyncPlansList");
            int handle = Enumerable.Range(0, view.RowCount).First(h => view.GetDataRow(h) == plan);
            view.FocusedRowHandle = handle;
        });
    }

    // Clicks a ribbon item and waits until the engine's worker has run and is idle again; a dialog opened meanwhile
    // goes to answer (which must close it).
    public static void ClickAndWait(string item, string engine = "transferEngine", Action<Form> answer = null)
    {
        WorkerEngine we = MainWindow.Field<WorkerEngine>(MainWindow.Form, engine);
        var worker = MainWindow.Field<System.ComponentModel.BackgroundWorker>(we, "backgroundWorkerEngine");
        bool started = false;
        System.ComponentModel.DoWorkEventHandler seen = (s, e) => started = true;
        worker.DoWork += seen;
        try
        {
            MainWindow.Click(item);
            MainWindow.WaitFor(() =>
            {
                Form[] open = MainWindow.Dialogs();
                if (open.Length > 0 && answer == null) throw new InvalidOperationException("unexpected dialog: " + Text(open[0]));
                if (open.Length > 0) { answer(open[0]); MainWindow.WaitFor(() => !MainWindow.Do(() => open[0].Visible), 10); }
                return started && !MainWindow.Do(() => worker.IsBusy);
            }, 60);
        }
        finally { worker.DoWork -= seen; }
    }

    public static void TypeAndOk(Form passwordInput, string password)
    {
        MainWindow.Do(() =>
        {
            foreach (TextBox t in All(passwordInput).OfType<TextBox>()) t.Text = password;
            ((Button)passwordInput.AcceptButton).PerformClick();
        });
    }

    // A dialog's text, a MessageBox's message included (Mono draws it from a field).
    public static string Text(Form box)
    {
        return MainWindow.Do(() => box.Text + " " + string.Join(" ", All(box).Select(c => c.Text)) + " " + string.Join(" ", box.GetType()
            .GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
    }

    // Presses a button of a dialog (a MessageBox's "Yes", "OK" ...) by its text.
    public static void Press(Form dialog, string text)
    {
        Button button = null;
        MainWindow.WaitFor(() => (button = MainWindow.Do(() => All(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text))) != null, 10);
        MainWindow.Do(() => button.PerformClick());
    }

    public static System.Collections.Generic.IEnumerable<Control> All(Control c)
    {
        foreach (Control x in c.Controls) { yield return x; foreach (Control y in All(x)) yield return y; }
    }
}
