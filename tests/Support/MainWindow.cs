using System;
using System.IO;
using FortitudeITUtilities;
using SyncroKnightApp.Utilities.DataSets;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SyncroKnightApp.UI;

// The program as its users start it: Program.Main runs on its own UI thread (under Xvfb in CI) and the tests
// drive the main window from outside, the way a user would, by clicking its ribbon items.
public static class MainWindow
{
    static readonly object gate = new object();
    static Thread ui;

    public static SyncroKnightApp.UI.SyncroKnight Form
    {
        get
        {
            lock (gate)
            {
                if (ui == null)
                {
                    SeedSavedPlans();
                    ui = new Thread(() => typeof(SyncroKnightApp.UI.SyncroKnight).Assembly.GetType("SyncroKnightApp.Program")
                        .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
                    ui.SetApartmentState(ApartmentState.STA);
                    ui.IsBackground = true;
                    ui.Start();
                    // Only the UI thread may build the form (the singleton is made where it is first read).
                    WaitFor(() => Application.OpenForms.OfType<SyncroKnightApp.UI.SyncroKnight>().Any(f => f.IsHandleCreated && f.Visible), 60);
                    // The splash closes on its own thread: a test's dialog is never the splash.
                    WaitFor(() => !Application.OpenForms.OfType<SplashScreen>().Any(f => f.Visible), 60);
                }
            }
            return SyncroKnightApp.UI.SyncroKnight.Instance;
        }
    }

    public static readonly string Root = Path.Combine(Path.GetTempPath(), "sk-tests-" + Guid.NewGuid().ToString("N"));

    // The plan list a returning user has saved: two plans, so the first-run offer stays away.
    static void SeedSavedPlans()
    {
        SyncroKnightDS ds = new SyncroKnightDS();
        foreach (string name in new[] { "Saved plan 1", "Saved plan 2" })
        {
            SyncroKnightDS.SyncroKnightDataRow plan = ds.SyncroKnightData.NewSyncroKnightDataRow();
            plan.Plan_Name = name;
            plan.Full_Name_From = Directory.CreateDirectory(Path.Combine(Root, name, "from")).FullName;
            plan.Full_Name_To = Directory.CreateDirectory(Path.Combine(Root, name, "to")).FullName;
            plan.Mode = "SYNC"; plan.Filter = "ALL_FILES"; plan.Encrypt = "N";
            ds.SyncroKnightData.AddSyncroKnightDataRow(plan);
        }
        ds.WriteXml(NetworkMate.FullPathSyncListPlanList);
    }

    // Runs code on the UI thread, as the program's own handlers run.
    public static T Do<T>(Func<T> f) { return (T)Form.Invoke(f); }
    public static void Do(Action a) { Form.Invoke(a); }

    public static T Field<T>(object owner, string name)
    {
        for (Type t = owner.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null) return (T)f.GetValue(owner);
        }
        throw new MissingFieldException(owner.GetType().Name, name);
    }

    // Clicks a ribbon item of the main window (a field of the form) without waiting for its handler to end.
    public static void Click(string item)
    {
        object barItem = Field<object>(Form, item);
        Form.BeginInvoke((Action)(() => barItem.GetType().GetMethod("OnViewClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(barItem, new object[] { null })));
    }

    // The open dialogs other than the main window (MessageBoxes included).
    public static Form[] Dialogs()
    {
        return Do(() => Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible && f.Modal).ToArray());
    }

    public static Form WaitForDialog(int seconds = 30)
    {
        Form[] found = null;
        WaitFor(() => (found = Dialogs()).Length > 0, seconds);
        return found[0];
    }

    public static void WaitFor(Func<bool> condition, int seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end) throw new TimeoutException("waited " + seconds + " s");
            Thread.Sleep(100);
        }
    }
}
