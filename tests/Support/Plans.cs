using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using FortitudeITUtilities;
using SyncroKnightApp.UI;
using SyncroKnightApp.UI_Components;
using SyncroKnightApp.Utilities.DataSets;

// Steps the plan tests share: the plan wizard filled as a user fills it, message boxes answered, the plan list read.
public static class Plans
{
    public static PlanManager Manager { get { return MainWindow.Field<PlanManager>(MainWindow.Form, "planManager"); } }
    static GridView View { get { return MainWindow.Field<GridView>(Manager, "gridViewSyncPlansList"); } }

    public static string NewFolder(string name)
    {
        return Directory.CreateDirectory(Path.Combine(MainWindow.Root, "plans", Guid.NewGuid().ToString("N").Substring(0, 8), name)).FullName;
    }

    // Fills the open plan wizard (null leaves a field as it is) and presses OK.
    public static void FillAndOk(string name, string from, string to)
    {
        NewPlanWizard wizard = Open<NewPlanWizard>();
        MainWindow.Do(() =>
        {
            if (name != null) MainWindow.Field<TextBox>(wizard, "textBoxPlanName").Text = name;
            if (from != null) MainWindow.Field<TextBox>(wizard, "textBoxSource").Text = from;
            if (to != null) MainWindow.Field<TextBox>(wizard, "textBoxDestination").Text = to;
        });
        Press(wizard, "OK");
    }

    static IAsyncResult clicked;
    static Form[] before = new Form[0];

    // Clicks a ribbon item as MainWindow.Click does, keeping hold of the click to wait for its handler's end.
    public static void Click(string item)
    {
        object barItem = MainWindow.Field<object>(MainWindow.Form, item);
        before = MainWindow.Dialogs();
        clicked = MainWindow.Form.BeginInvoke((Action)(() => barItem.GetType().GetMethod("OnViewClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(barItem, new object[] { null })));
    }

    public static void Add(string name, string from, string to)
    {
        Click("barButtonItemNinja");
        FillAndOk(name, from, to);
        Settle();
    }

    public static void Press(Form dialog, string text)
    {
        MainWindow.Do(() => All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick());
    }

    // Waits for a message box of the last click (not one another test left), presses one of its buttons and gives its text.
    public static string Answer(string button)
    {
        Form box = null;
        MainWindow.WaitFor(() => (box = MainWindow.Dialogs().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && !before.Contains(f))) != null, 30);
        string text = MainWindow.Do(() => MainWindow.Field<string>(box, "msgbox_text"));
        Press(box, button);
        return text;
    }

    // The last clicked item's handler at its end, with the dialogs it opened.
    public static void Settle()
    {
        MainWindow.WaitFor(() => clicked.IsCompleted, 30);
    }

    public static T Open<T>() where T : Form
    {
        T form = null;
        MainWindow.WaitFor(() => (form = MainWindow.Do(() => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible))) != null, 30);
        return form;
    }

    // The plan list file as the started program has it.
    public static string SavedList()
    {
        return MainWindow.Do(() => File.ReadAllText(NetworkMate.FullPathSyncListPlanList));
    }

    public static SyncroKnightDS.SyncroKnightDataRow[] Saved()
    {
        SyncroKnightDS ds = new SyncroKnightDS();
        ds.ReadXml(NetworkMate.FullPathSyncListPlanList);
        return ds.SyncroKnightData.Cast<SyncroKnightDS.SyncroKnightDataRow>().ToArray();
    }

    public static string[] SavedNames() { return Saved().Select(p => p.Plan_Name).ToArray(); }

    public static string[] GridNames()
    {
        return MainWindow.Do(() => Enumerable.Range(0, View.RowCount).Select(h => (string)View.GetDataRow(h)["Plan Name"]).ToArray());
    }

    public static void Select(string name)
    {
        MainWindow.Do(() =>
        {
            int handle = Enumerable.Range(0, View.RowCount).First(h => (string)View.GetDataRow(h)["Plan Name"] == name);
            foreach (int h in View.GetSelectedRows()) View.UnselectRow(h);
            View.FocusedRowHandle = handle;
            View.SelectRow(handle);
        });
    }

    // The plan list as it was before a test, put back through the program's own reload.
    public static void Restore(string planListXml)
    {
        File.WriteAllText(NetworkMate.FullPathSyncListPlanList, planListXml);
        MainWindow.Do(() => Manager.loadSyncLists());
    }

    static IEnumerable<Control> All(Control c)
    {
        foreach (Control x in c.Controls) { yield return x; foreach (Control y in All(x)) yield return y; }
    }
}
