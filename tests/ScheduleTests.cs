using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FortitudeITUtilities;
using SyncroKnightApp.UI;
using SyncroKnightApp.UI_Components;
using SyncroKnightApp.Utilities.DataSets;
using Xunit;

// Schedules (issue 8, J13): a due appointment runs its SCHEDULE plan; the rules of raising, moving on and the Monitor check.
public class ScheduleTests
{
    static BackupSchedular Scheduler { get { return MainWindow.Do(() => BackupSchedular.Instance); } }

    static Appointments.AppointmentsRow[] AppointmentsOf(string plan)
    {
        return Scheduler.AppointmentList._Appointments.Cast<Appointments.AppointmentsRow>().Where(a => a.RowState != System.Data.DataRowState.Deleted && a.Subject == plan).ToArray();
    }

    static SyncroKnightDS.SyncroKnightDataRow PlanRow(string name)
    {
        PlanManager plans = MainWindow.Field<PlanManager>(MainWindow.Form, "planManager");
        return MainWindow.Do(() => MainWindow.Field<SyncroKnightDS>(plans, "syncroKnightDS1").SyncroKnightData.Cast<SyncroKnightDS.SyncroKnightDataRow>().Single(p => p.Plan_Name == name));
    }

    // Setup ▸ Set Schedule (Show Schedule for Plan) on a MANUAL plan, Add with its first run now: it runs, then waits a day.
    [Fact]
    public void DueAppointmentRunsItsPlanOnceAndMovesToItsNextRun()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to"), name = "sched-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        Runs.Write(from, "a.txt", "a");
        var plan = Runs.AddAndSelect(name, from, to, "SYNC", "ALL_FILES");
        MainWindow.Do(() => { plan.SetVolume_Label_FromNull(); plan.SetVolume_Label_ToNull(); });   // no "Create new Plan?" from the Sync Watcher
        MainWindow.Click("barButtonItemShowScheduleForPlan");
        BackupSchedular s = Scheduler;
        MainWindow.WaitFor(() => MainWindow.Do(() => s.Visible && s.Text.Contains(name)), 10);
        Assert.Equal("SCHEDULE", MainWindow.Do(() => PlanRow(name).Monitor));
        MainWindow.Do(() =>
        {
            MainWindow.Field<DateTimePicker>(s, "dateTimePickerStart").Value = DateTime.Now;
            MainWindow.Field<Button>(s, "buttonAdd").PerformClick();
            s.Hide();
        });
        MainWindow.WaitFor(() => MainWindow.Do(() => !PlanRow(name).IsCompletion_ModeNull() && PlanRow(name).Completion_Mode == "COMPLETED"), 40);
        Assert.Equal("a", File.ReadAllText(Path.Combine(to, "a.txt")));
        Assert.Equal(DateTime.Now.Date.AddDays(1), MainWindow.Do(() => AppointmentsOf(name).Single().StartDate.Date));
    }

    // The reminder rules, tick by tick: each due appointment is raised once; a recurring one moves on to its first run
    // still to come, a one-off one goes; one not yet due is not raised.
    [Fact]
    public void DueAppointmentsAreRaisedOnceRecurringMoveOnOnceOnlyGo()
    {
        string name = "rule-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        BackupSchedular s = Scheduler;
        MethodInfo tick = typeof(BackupSchedular).GetMethod("timerReminder_Tick", BindingFlags.Instance | BindingFlags.NonPublic);
        int[] raised = MainWindow.Do(() =>
        {
            DateTime now = DateTime.Now;
            var list = s.AppointmentList._Appointments;
            list.AddAppointmentsRow(name, "/nowhere/" + name, "/daily", now.AddDays(-3).AddHours(-1), "Daily");
            list.AddAppointmentsRow(name, "/nowhere/" + name, "/once", now.AddMinutes(-1), "Once");
            list.AddAppointmentsRow(name, "/nowhere/" + name, "/later", now.AddHours(1), "Weekly");
            int count = 0;
            BackupSchedular.AppointmentReminderEventHandler h = (o, e) =>
                count += e.ReminderAlertNotificationCollction.Count(n => ("" + n.Reminder.Appointment.CustomFields["Full Name From"]).EndsWith(name));
            s.AppointmentReminderDoWork += h;
            try
            {
                tick.Invoke(s, new object[] { null, EventArgs.Empty });
                int first = count;
                tick.Invoke(s, new object[] { null, EventArgs.Empty });
                return new[] { first, count - first };
            }
            finally { s.AppointmentReminderDoWork -= h; }
        });
        Assert.Equal(new[] { 2, 0 }, raised);
        var left = MainWindow.Do(() => AppointmentsOf(name).ToDictionary(a => a.Full_Name_To, a => a.StartDate));
        Assert.Equal(new[] { "/daily", "/later" }, left.Keys.OrderBy(k => k).ToArray());
        Assert.InRange(left["/daily"], DateTime.Now, DateTime.Now.AddDays(1));
        MainWindow.Do(() => s.clearAllAppointmentsForPlan(name));
    }

    // The Monitor check: appointments on a MANUAL plan flag its Monitor cell, clearing them lifts the flag;
    // the appointments are kept in appointments.xml, from which a new scheduler (a restart) reads them.
    [Fact]
    public void MonitorFlaggedWhileManualPlanHasAppointmentsWhichAreKeptOnDisk()
    {
        string from = Runs.NewFolder("from"), to = Runs.NewFolder("to"), name = "flag-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        var plan = Runs.AddAndSelect(name, from, to, "BACKUP", "ALL_FILES");
        PlanManager plans = MainWindow.Field<PlanManager>(MainWindow.Form, "planManager");
        BackupSchedular s = Scheduler;
        MainWindow.Do(() =>
        {
            SyncroKnightDS ds = MainWindow.Field<SyncroKnightDS>(plans, "syncroKnightDS1");
            s.setSyncroKnightPlans(ref ds, plan);
            s.Show();
            s.setNewBackupPlanSchedule(plan, true);
            MainWindow.Field<Button>(s, "buttonAdd").PerformClick();
            s.Hide();
        });
        Assert.Contains("not set to SCHEDULE", MainWindow.Do(() => PlanRow(name).GetColumnError("Monitor")));
        Assert.Contains(name, File.ReadAllText(Path.Combine(NetworkMate.DirectoryListData, "appointments.xml")));
        int reloaded = MainWindow.Do(() =>
        {
            using (var restarted = (BackupSchedular)Activator.CreateInstance(typeof(BackupSchedular), true))
                return restarted.AppointmentList._Appointments.Select("[Subject] = '" + name + "'").Length;
        });
        Assert.Equal(1, reloaded);

        MainWindow.Do(() => s.clearAllAppointmentsForPlan(name));
        Assert.Equal("", MainWindow.Do(() => PlanRow(name).GetColumnError("Monitor")));
    }
}
