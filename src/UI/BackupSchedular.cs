/*
 * Keeps each plan's appointments in a DataSet table, stores them as XML and lists them in a grid
 * sorted by next run. The private constructor loads the file, binds a StartDate-sorted DataView to
 * the grid and starts the reminder timer, so nothing fires until Instance is first read. Every
 * add, delete or dismissal goes through appointmentsChanged, which commits, writes the file and
 * raises AppointmentsChangedDoWork. On each tick the due rows become notifications whose callbacks
 * are tied to dismissAppointment; after the handlers run, each is dismissed, which moves a
 * recurring row on or deletes a one-off row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using FortitudeITUtilities;
using SyncroKnightApp.Utilities.DataSets;

namespace SyncroKnightApp.UI
{
    /// <summary>
    /// The one schedule window. It keeps the plans' appointments (Subject = plan name, custom fields
    /// "Full Name From"/"Full Name To" = the plan's key), saved in the list-data folder, and while the
    /// program runs raises AppointmentReminderDoWork once for each appointment whose run time has come.
    /// </summary>
    public partial class BackupSchedular : Form
    {
        /// <summary>
        /// The handlers get the same list that the tick dismisses afterwards, so they act on
        /// exactly the reminders that are then cleared.
        /// </summary>
        public class AppointmentReminderEventArgs : EventArgs
        {
            List<ReminderAlertNotification> notifications;

            public AppointmentReminderEventArgs(List<ReminderAlertNotification> notifications)
            {
                this.notifications = notifications;
            }

            public List<ReminderAlertNotification> ReminderAlertNotificationCollction
            {
                get { return notifications; }
            }
        }

        /// <summary>
        /// Carries no data; it only signals that the appointments were saved after a change.
        /// </summary>
        public class AppointmentsChangedEventArgs : EventArgs
        {
        }

        public delegate void AppointmentReminderEventHandler(object sender, AppointmentReminderEventArgs e);
        public delegate void AppointmentsChangedEventHandler(object sender, AppointmentsChangedEventArgs e);

        public event AppointmentReminderEventHandler AppointmentReminderDoWork;
        public event AppointmentsChangedEventHandler AppointmentsChangedDoWork;

        /// <summary>
        /// These strings are both the recurrence combo's items and the values stored in
        /// RecurrenceInfo; getNextRun matches on them, so any other stored text counts as a
        /// one-off.
        /// </summary>
        private const string ONCE = "Once";
        private const string DAILY = "Daily";
        private const string WEEKLY = "Weekly";
        private const string MONTHLY = "Monthly";

        private static BackupSchedular instance;
        private Appointments appointments = new Appointments();
        private DataView appointmentsView;

        private BackupSchedular()
        {
            InitializeComponent();
            comboBoxRecurrence.Items.AddRange(new object[] { ONCE, DAILY, WEEKLY, MONTHLY });
            comboBoxRecurrence.SelectedItem = ONCE;
            loadAppointments();
            // Built after loadAppointments so the view holds the loaded rows; CurrentRows keeps
            // deleted rows out of the grid.
            appointmentsView = new DataView(appointments._Appointments, null, "StartDate", DataViewRowState.CurrentRows);
            dataGridViewAppointments.DataSource = appointmentsView;
            timerReminder.Start();
        }

        public static BackupSchedular Instance
        {
            get
            {
                // A form that was disposed, for a close not started by the user, is replaced by a
                // new one, which reads the file again.
                if (instance == null || instance.IsDisposed)
                {
                    instance = new BackupSchedular();
                }
                return instance;
            }
        }

        public Appointments AppointmentList
        {
            get { return appointments; }
        }

        private static string AppointmentsFileName
        {
            get { return Path.Combine(NetworkMate.DirectoryListData, Properties.Settings.Default.AppoinmentsFileName); }
        }

        /// <summary>
        /// The plans that can be scheduled, and the plan the list is filtered to (null: all plans).
        /// </summary>
        public void setSyncroKnightPlans(ref SyncroKnightDS syncroKnightDS, SyncroKnightDS.SyncroKnightDataRow filterPlan)
        {
            comboBoxPlan.Items.Clear();
            // An empty filter selects every plan, sorted by plan name for the combo.
            foreach (SyncroKnightDS.SyncroKnightDataRow plan in syncroKnightDS.SyncroKnightData.Select("", "[Plan Name]"))
            {
                comboBoxPlan.Items.Add(plan);
            }
            if (filterPlan == null)
            {
                appointmentsView.RowFilter = "";
                Text = "Schedule - all plans";
                if (comboBoxPlan.Items.Count > 0)
                {
                    comboBoxPlan.SelectedIndex = 0;
                }
            }
            else
            {
                // Single quotes are doubled for the filter expression, so the plan O'Neil gives
                // [Subject] = 'O''Neil'.
                appointmentsView.RowFilter = "[Subject] = '" + filterPlan.Plan_Name.Replace("'", "''") + "'";
                Text = "Schedule - " + filterPlan.Plan_Name;
                comboBoxPlan.SelectedItem = filterPlan;
            }
        }

        public void showActivate()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
        }

        /// <summary>
        /// Starts a new appointment for the plan: the user sets when it first runs and how it recurs,
        /// then adds it.
        /// </summary>
        public void setNewBackupPlanSchedule(SyncroKnightDS.SyncroKnightDataRow plan, bool adding)
        {
            comboBoxPlan.SelectedItem = plan;
            if (adding)
            {
                DateTime now = DateTime.Now;
                // Seconds are dropped and five minutes added: at 14:32:47 the picker shows 14:37.
                dateTimePickerStart.Value = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddMinutes(5);
                comboBoxRecurrence.SelectedItem = DAILY;
                dateTimePickerStart.Focus();
            }
        }

        public void clearAllAppointmentsForPlan(string planName)
        {
            // Delete only marks the rows; the AcceptChanges in appointmentsChanged removes them
            // from the table.
            foreach (DataRow row in appointments._Appointments.Select("[Subject] = '" + planName.Replace("'", "''") + "'"))
            {
                row.Delete();
            }
            appointmentsChanged();
        }

        /// <summary>
        /// The plan's next count run times, one a line, each line starting with a line break.
        /// </summary>
        public string findNextAppointmentsForPlan(string planName, int count)
        {
            List<DateTime> runs = new List<DateTime>();
            // Each appointment for the plan gives up to count runs from its stored StartDate; a
            // one-off gives just one.
            foreach (Appointments.AppointmentsRow row in appointments._Appointments.Select("[Subject] = '" + planName.Replace("'", "''") + "'"))
            {
                if (row.IsStartDateNull())
                {
                    continue;
                }
                DateTime run = row.StartDate;
                for (int i = 0; i < count; i++)
                {
                    runs.Add(run);
                    if (!getNextRun(row, ref run))
                    {
                        break;
                    }
                }
            }
            // Runs of all the plan's appointments are merged, then only the first count are kept.
            // With count 3, a daily 09:00 and a weekly 12:00 both starting on day 1 give day 1
            // 09:00, day 1 12:00, day 2 09:00.
            runs.Sort();
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < runs.Count && i < count; i++)
            {
                text.Append(Environment.NewLine).Append(runs[i].ToString("g"));
            }
            return text.ToString();
        }

        /// <summary>
        /// Moves run on by the appointment's recurrence; false for a one-off appointment.
        /// </summary>
        private static bool getNextRun(Appointments.AppointmentsRow row, ref DateTime run)
        {
            // A null RecurrenceInfo is treated as a one-off.
            string recurrence = row.IsRecurrenceInfoNull() ? ONCE : row.RecurrenceInfo;
            switch (recurrence)
            {
                case DAILY:
                    run = run.AddDays(1);
                    return true;
                case WEEKLY:
                    run = run.AddDays(7);
                    return true;
                case MONTHLY:
                    // AddMonths clamps to the month's end, so Jan 31 becomes Feb 28 and later
                    // steps go on from the 28th, since run carries over.
                    run = run.AddMonths(1);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A dismissed reminder moves a recurring appointment on to its first run still to come; a
        /// one-off appointment is done and goes.
        /// </summary>
        private void dismissAppointment(Appointments.AppointmentsRow row)
        {
            // The row may have been deleted by a handler, by Delete or by
            // clearAllAppointmentsForPlan before this callback runs; reading StartDate of a
            // deleted row would throw.
            if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
            {
                return;
            }
            DateTime run = row.StartDate;
            bool recurs;
            // The loop skips runs that were missed: a daily 09:00 appointment dismissed three days
            // late at 10:00 moves to the next 09:00 still to come, not one day on.
            do
            {
                recurs = getNextRun(row, ref run);
            } while (recurs && run <= DateTime.Now);
            if (recurs)
            {
                row.StartDate = run;
            }
            else
            {
                row.Delete();
            }
        }

        private void timerReminder_Tick(object sender, EventArgs e)
        {
            List<ReminderAlertNotification> due = new List<ReminderAlertNotification>();
            // Select() with no filter returns every current row of the table.
            foreach (Appointments.AppointmentsRow row in appointments._Appointments.Select())
            {
                // Every row due at or before now is gathered; a dismissed row has moved past now
                // or is gone, so it is not due again on the next tick.
                if (!row.IsStartDateNull() && row.StartDate <= DateTime.Now)
                {
                    Appointment appointment = new Appointment();
                    // Only the plan's key fields are copied; handlers identify the plan by these,
                    // not by the Subject.
                    appointment.CustomFields["Full Name From"] = row.IsFull_Name_FromNull() ? null : row.Full_Name_From;
                    appointment.CustomFields["Full Name To"] = row.IsFull_Name_ToNull() ? null : row.Full_Name_To;
                    // A separate local each pass, so each callback keeps its own row whatever way
                    // the foreach variable is captured.
                    Appointments.AppointmentsRow dueRow = row;
                    due.Add(new ReminderAlertNotification(new Reminder(appointment, () => dismissAppointment(dueRow))));
                }
            }
            if (due.Count == 0)
            {
                return;
            }
            // The timer waits while the handlers run, so a handler's dialog can't raise the same
            // reminder again; reminders the handlers left are dismissed here, so each is raised once.
            timerReminder.Stop();
            try
            {
                if (AppointmentReminderDoWork != null)
                {
                    AppointmentReminderDoWork(this, new AppointmentReminderEventArgs(due));
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
            finally
            {
                foreach (ReminderAlertNotification notification in due)
                {
                    notification.Reminder.Dismiss();
                }
                // One save and one change event cover all dismissals of this tick.
                appointmentsChanged();
                timerReminder.Start();
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when there are no plans, and the plan row may have been deleted
            // since the combo was filled.
            SyncroKnightDS.SyncroKnightDataRow plan = comboBoxPlan.SelectedItem as SyncroKnightDS.SyncroKnightDataRow;
            if (plan == null || plan.RowState == DataRowState.Deleted || plan.RowState == DataRowState.Detached)
            {
                MessageBox.Show(this, "Choose the plan to schedule.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The plan name becomes the Subject, which the grid, the filter and the per-plan
            // lookups all match on; the recurrence combo is a drop-down list, so the text is one
            // of the four constants.
            appointments._Appointments.AddAppointmentsRow(plan.Plan_Name, plan.Full_Name_From, plan.Full_Name_To,
                dateTimePickerStart.Value, (string)comboBoxRecurrence.SelectedItem);
            appointmentsChanged();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Each DataBoundItem is a DataRowView, because the grid is bound to appointmentsView.
            foreach (DataGridViewRow gridRow in dataGridViewAppointments.SelectedRows)
            {
                ((DataRowView)gridRow.DataBoundItem).Row.Delete();
            }
            appointmentsChanged();
        }

        private void comboBoxPlan_Format(object sender, ListControlConvertEventArgs e)
        {
            // Without this the combo would show the row's own ToString; deleted or detached rows
            // keep that default text, since reading Plan_Name from them would throw.
            SyncroKnightDS.SyncroKnightDataRow plan = e.ListItem as SyncroKnightDS.SyncroKnightDataRow;
            if (plan != null && plan.RowState != DataRowState.Deleted && plan.RowState != DataRowState.Detached)
            {
                e.Value = plan.Plan_Name;
            }
        }

        /// <summary>
        /// Saves the appointments and tells the listeners after every insert, change or delete.
        /// </summary>
        private void appointmentsChanged()
        {
            // Commits first, so deleted rows leave the table and every remaining row is back to
            // Unchanged before it is written.
            appointments.AcceptChanges();
            try
            {
                // A failed write is reported, but the in-memory appointments stay as edited and
                // the listeners are still told.
                appointments.WriteXml(AppointmentsFileName);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
            if (AppointmentsChangedDoWork != null)
            {
                AppointmentsChangedDoWork(this, new AppointmentsChangedEventArgs());
            }
        }

        private void loadAppointments()
        {
            try
            {
                // With no file the table simply stays empty.
                if (File.Exists(AppointmentsFileName))
                {
                    appointments.ReadXml(AppointmentsFileName);
                    appointments.AcceptChanges();
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// The user's close only hides the window; the same instance is shown again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closes for any other reason go through and dispose the form, so the next Instance
            // builds a new one.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
