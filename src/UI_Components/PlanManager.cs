using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using FortitudeITUtilities;
using SyncroKnightApp.UI;
using SyncroKnightApp.Utilities.DataSets;
using SyncroKnightApp.Utilities.Interfaces;
using SyncroKnightApp.Utilities.Managers.Transfer;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SyncroKnightApp.UI_Components
{
    public class PlanManager : XtraUserControl, IBackGroundWorkerRegister
    {
        public class WatchedFilesChangedEventArgs : EventArgs
        {
            SYNCData syncData;


            public WatchedFilesChangedEventArgs(SYNCData syncData)
            {
                this.syncData = syncData;
            }

            public SYNCData SyncData
            {
                get { return syncData; }
            }
        }

        public class ScheduledPlanReadyEventArgs : EventArgs
        {
            SYNCData syncData;


            public ScheduledPlanReadyEventArgs(SYNCData syncData)
            {
                this.syncData = syncData;
            }

            public SYNCData SyncData
            {
                get { return syncData; }
            }
        }


        public class ManualPlanRerunLogFileEventArgs : EventArgs
        {
            SYNCData syncData;


            public ManualPlanRerunLogFileEventArgs(SYNCData syncData)
            {
                this.syncData = syncData;
            }

            public SYNCData SyncData
            {
                get { return syncData; }
            }
        }

        public class RestorePlanEventArgs : EventArgs
        {
            SYNCData syncData;


            public RestorePlanEventArgs(SYNCData syncData)
            {
                this.syncData = syncData;
            }

            public SYNCData SyncData
            {
                get { return syncData; }
            }
        }

        public class LoadLogOnlyEventArgs : EventArgs
        {
            SYNCData syncData;


            public LoadLogOnlyEventArgs(SYNCData syncData)
            {
                this.syncData = syncData;
            }

            public SYNCData SyncData
            {
                get { return syncData; }
            }
        }

        public class ManualRunPlansEventArgs : EventArgs
        {
            SYNCData syncData;


            public ManualRunPlansEventArgs(SYNCData syncData)
            {
                this.syncData = syncData;
            }

            public SYNCData SyncData
            {
                get { return syncData; }
            }
        }

        public class MonitorModeChangedEventArgs : EventArgs
        {
            SyncroKnight.MONITOR_TYPES newMonitorMode;
            SyncroKnight.MONITOR_TYPES oldMonitorMode;
            public MonitorModeChangedEventArgs(SyncroKnight.MONITOR_TYPES newMonitorMode, SyncroKnight.MONITOR_TYPES oldMonitorMode)
            {
                this.oldMonitorMode = oldMonitorMode;
                this.newMonitorMode = newMonitorMode;
            }

            public SyncroKnight.MONITOR_TYPES NewMonitorMode
            {
                get { return newMonitorMode; }
            }

            public SyncroKnight.MONITOR_TYPES OldMonitorMode
            {
                get { return oldMonitorMode; }
            }
        }

        public class NeedToUpgradeFileWatchersEventArgs : EventArgs
        {
            public NeedToUpgradeFileWatchersEventArgs()
            {

            }

        }

        public class ToggleAllTimersEventArgs : EventArgs
        {
            bool starting;

            public ToggleAllTimersEventArgs(bool starting)
            {
                this.starting = starting;
            }

            public bool Starting
            {
                get { return starting; }
            }

        }

        /// <summary>
        /// The control subscribes to the singleton scheduler, which outlives it. These handlers are
        /// never removed in Dispose.
        /// </summary>
        public PlanManager()
        {
            InitializeComponent();
            backupSchedular = BackupSchedular.Instance;
            backupSchedular.AppointmentReminderDoWork += new BackupSchedular.AppointmentReminderEventHandler(SyncroSchedular_AppointmentReminderDoWork);
            backupSchedular.AppointmentsChangedDoWork += new BackupSchedular.AppointmentsChangedEventHandler(syncroKnightSchedular_AppointmentsChangedDoWork);
            // A worker is built here with an unused result. This still advances the name counter.
            backgroundWorkerChangedFilesPlanFinderInit();
        }

        #region Delegates and Events

        public delegate void WatchedFilesChangedEventHandler(object sender, WatchedFilesChangedEventArgs e);
        public delegate void ScheduledPlanReadyEventHandler(object sender, ScheduledPlanReadyEventArgs e);
        public delegate void ManualPlanRerunLogFileEventHandler(object sender, ManualPlanRerunLogFileEventArgs e);
        public delegate void RestorePlanEventHandler(object sender, RestorePlanEventArgs e);
        public delegate void LoadLogOnlyEventHandler(object sender, LoadLogOnlyEventArgs e);
        public delegate void ManualRunPlansEventHandler(object sender, ManualRunPlansEventArgs e);
        public delegate void MonitorModeChangedEventHandler(object sender, MonitorModeChangedEventArgs e);
        public delegate void NeedToUpgradeFileWatchersEventHandler(object sender, NeedToUpgradeFileWatchersEventArgs e);
        public delegate void ToggleAllTimersEventHandler(object sender, ToggleAllTimersEventArgs e);

        private delegate void UpdateSyncPlansDataSourceDelegate(SyncroKnightDS cloneSyncroPlanDS);

        private delegate void AskToCreateNewPlanNewDriveInsertedDelegate(SYNCData syncData, string volumeLabelMessage, string tempVolumeLabel);

        /// <summary>
        /// Static, so worker names stay unique across all PlanManager instances.
        /// </summary>
        private static int FILE_WATCHER_COUNT = 0;

        /// <summary>
        /// The first-run suite prompt appears only while the plan count is at or below this number.
        /// </summary>
        private int NUMBER_PLAN_ROWS_To_SHOW_WIZARD_DIALOGUE = 1;
        private static readonly object _WatchedFilesChangedDoWork = new object();
        [Category("Behavior")]
        [Description("Fires immediately after the timer ticks --- sends current list of changed files(if any)...")]
        public event WatchedFilesChangedEventHandler WatchedFilesChangedDoWork
        {
            add { Events.AddHandler(_WatchedFilesChangedDoWork, value); }
            remove { Events.RemoveHandler(_WatchedFilesChangedDoWork, value); }
        }

        protected virtual void RaiseWatchedFilesChangedEvent(SYNCData syncData)
        {
            // Handlers live in the component's EventHandlerList under a private key object. A null
            // entry means no subscribers, and nothing is raised.
            WatchedFilesChangedEventHandler handler = (WatchedFilesChangedEventHandler)Events[_WatchedFilesChangedDoWork];
            if (handler != null)
            {
                WatchedFilesChangedEventArgs e = new WatchedFilesChangedEventArgs(syncData);
                handler(this, e);
            }
        }

        private static readonly object _ScheduledPlanReadyDoWork = new object();
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event ScheduledPlanReadyEventHandler ScheduledPlanReadyDoWork
        {
            add { Events.AddHandler(_ScheduledPlanReadyDoWork, value); }
            remove { Events.RemoveHandler(_ScheduledPlanReadyDoWork, value); }
        }

        protected virtual void RaiseScheduledPlanReadyEvent(SYNCData syncData)
        {
            ScheduledPlanReadyEventHandler handler = (ScheduledPlanReadyEventHandler)Events[_ScheduledPlanReadyDoWork];
            if (handler != null)
            {
                ScheduledPlanReadyEventArgs e = new ScheduledPlanReadyEventArgs(syncData);
                handler(this, e);
            }
        }

        private static readonly object _ManualPlanRerunLogFileDoWork = new object();
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event ManualPlanRerunLogFileEventHandler ManualPlanRerunLogFileDoWork
        {
            add { Events.AddHandler(_ManualPlanRerunLogFileDoWork, value); }
            remove { Events.RemoveHandler(_ManualPlanRerunLogFileDoWork, value); }
        }

        protected virtual void RaiseManualPlanRerunLogFileEvent(SYNCData syncData)
        {
            ManualPlanRerunLogFileEventHandler handler = (ManualPlanRerunLogFileEventHandler)Events[_ManualPlanRerunLogFileDoWork];
            if (handler != null)
            {
                ManualPlanRerunLogFileEventArgs e = new ManualPlanRerunLogFileEventArgs(syncData);
                handler(this, e);
            }
        }

        private static readonly object _RestorePlanDoWork = new object();
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event RestorePlanEventHandler RestorePlanDoWork
        {
            add { Events.AddHandler(_RestorePlanDoWork, value); }
            remove { Events.RemoveHandler(_RestorePlanDoWork, value); }
        }

        protected virtual void RaiseRestorePlanEvent(SYNCData syncData)
        {
            RestorePlanEventHandler handler = (RestorePlanEventHandler)Events[_RestorePlanDoWork];
            if (handler != null)
            {
                RestorePlanEventArgs e = new RestorePlanEventArgs(syncData);
                handler(this, e);
            }
        }

        private static readonly object _LoadLogOnlyDoWork = new object();
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event LoadLogOnlyEventHandler LoadLogOnlyDoWork
        {
            add { Events.AddHandler(_LoadLogOnlyDoWork, value); }
            remove { Events.RemoveHandler(_LoadLogOnlyDoWork, value); }
        }

        protected virtual void RaiseLoadLogOnlyEvent(SYNCData syncData)
        {
            LoadLogOnlyEventHandler handler = (LoadLogOnlyEventHandler)Events[_LoadLogOnlyDoWork];
            if (handler != null)
            {
                LoadLogOnlyEventArgs e = new LoadLogOnlyEventArgs(syncData);
                handler(this, e);
            }
        }

        private static readonly object _ManualRunPlansDoWork = new object();
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event ManualRunPlansEventHandler ManualRunPlansDoWork
        {
            add { Events.AddHandler(_ManualRunPlansDoWork, value); }
            remove { Events.RemoveHandler(_ManualRunPlansDoWork, value); }
        }

        protected virtual void RaiseManualRunPlansEvent(SYNCData syncData)
        {
            ManualRunPlansEventHandler handler = (ManualRunPlansEventHandler)Events[_ManualRunPlansDoWork];
            if (handler != null)
            {
                ManualRunPlansEventArgs e = new ManualRunPlansEventArgs(syncData);
                handler(this, e);
            }
        }

        private static readonly object _MonitorModeChangedDoWork = new object();
        [Category("Behavior")]
        [Description("Fires immediately after the monitoring mode has been changed while editing a plan -- must cause the host to addFileSystemWatchers and any other action necessary")]
        public event MonitorModeChangedEventHandler MonitorModeChangedDoWork
        {
            add { Events.AddHandler(_MonitorModeChangedDoWork, value); }
            remove { Events.RemoveHandler(_MonitorModeChangedDoWork, value); }
        }

        protected virtual void RaiseMonitorModeChangedEvent(SyncroKnight.MONITOR_TYPES newMonitorMode, SyncroKnight.MONITOR_TYPES oldMonitorMode)
        {
            MonitorModeChangedEventHandler handler = (MonitorModeChangedEventHandler)Events[_MonitorModeChangedDoWork];
            if (handler != null)
            {
                MonitorModeChangedEventArgs e = new MonitorModeChangedEventArgs(newMonitorMode, oldMonitorMode);
                handler(this, e);
            }
        }

        private static readonly object _NeedToUpgradeFileWatchersDoWork = new object();
        [Category("Behavior")]
        [Description("")]
        public event NeedToUpgradeFileWatchersEventHandler NeedToUpgradeFileWatchersDoWork
        {
            add { Events.AddHandler(_NeedToUpgradeFileWatchersDoWork, value); }
            remove { Events.RemoveHandler(_NeedToUpgradeFileWatchersDoWork, value); }
        }

        protected virtual void RaiseNeedToUpgradeFileWatchersEvent()
        {
            NeedToUpgradeFileWatchersEventHandler handler = (NeedToUpgradeFileWatchersEventHandler)Events[_NeedToUpgradeFileWatchersDoWork];
            if (handler != null)
            {
                NeedToUpgradeFileWatchersEventArgs e = new NeedToUpgradeFileWatchersEventArgs();
                handler(this, e);
            }
        }

        private static readonly object _ToggleAllTimersDoWork = new object();
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event ToggleAllTimersEventHandler ToggleAllTimersDoWork
        {
            add { Events.AddHandler(_ToggleAllTimersDoWork, value); }
            remove { Events.RemoveHandler(_ToggleAllTimersDoWork, value); }
        }

        protected virtual void RaiseToggleAllTimersEvent(bool starting)
        {
            ToggleAllTimersEventHandler handler = (ToggleAllTimersEventHandler)Events[_ToggleAllTimersDoWork];
            if (handler != null)
            {
                ToggleAllTimersEventArgs e = new ToggleAllTimersEventArgs(starting);
                handler(this, e);
            }
        }
        #endregion

        #region Schedule Routines

        private void setScheduleForPlan(SyncroKnightDS.SyncroKnightDataRow planToFilterBy)
        {
            backupSchedular.setSyncroKnightPlans(ref syncroKnightDS1, planToFilterBy);
            backupSchedular.Show();
            backupSchedular.showActivate();
        }

        /// <summary>
        /// With adding false, all of the plan's appointments are removed and the scheduler is not
        /// shown. With adding true, the scheduler opens filtered to this plan and a new schedule is
        /// started for it.
        /// </summary>
        private void setScheduleForPlan(SyncroKnightDS.SyncroKnightDataRow selectedRow, bool adding)
        {
            try
            {
                backupSchedular = BackupSchedular.Instance;
                if (!adding)
                {
                    backupSchedular.clearAllAppointmentsForPlan(selectedRow.Plan_Name);
                    return;
                }

                backupSchedular.setSyncroKnightPlans(ref syncroKnightDS1, selectedRow);
                backupSchedular.Show();
                backupSchedular.showActivate();
                backupSchedular.setNewBackupPlanSchedule(selectedRow, adding);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// Handles due schedule reminders. Each is marked handled and dismissed whether or not it
        /// starts a plan, so one reminder never fires twice.
        /// </summary>
        private void SyncroSchedular_AppointmentReminderDoWork(object sender, BackupSchedular.AppointmentReminderEventArgs e)
        {
            try
            {
                foreach (DevExpress.XtraScheduler.ReminderAlertNotification notification in e.ReminderAlertNotificationCollction)
                {
                    notification.Handled = true;
                    DevExpress.XtraScheduler.Reminder reminder = notification.Reminder;
                    DevExpress.XtraScheduler.Appointment apptmnt = reminder.Appointment;
                    Console.WriteLine("Full Name To" + apptmnt.CustomFields["Full Name To"]);
                    Console.WriteLine("Full Name From" + apptmnt.CustomFields["Full Name From"]);
                    // Plans are found by their From/To key pair stored on the appointment, not by
                    // Subject. A plan whose paths changed after scheduling is not found and is
                    // skipped.
                    SyncroKnightDS.SyncroKnightDataRow planRow = SyncroKnightDSList.SyncroKnightData.FindByFull_Name_FromFull_Name_To(apptmnt.CustomFields["Full Name From"].ToString(), apptmnt.CustomFields["Full Name To"].ToString());
                    // A plan that has since left SCHEDULE mode does not run, even though its
                    // appointment still fires.
                    if (planRow != null &&
                        Regex.IsMatch(planRow.Monitor, SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString(), RegexOptions.IgnoreCase))
                    {
                        SYNCData syncData = new SYNCData(planRow);
                        syncData.SyncroKnightFTPDS = getFtpRow(planRow);
                        RaiseScheduledPlanReadyEvent(syncData);
                    }
                    reminder.Dismiss();
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// Any change to the appointments re-checks every plan's Monitor flag against the new list.
        /// </summary>
        private void syncroKnightSchedular_AppointmentsChangedDoWork(object sender, BackupSchedular.AppointmentsChangedEventArgs e)
        {
            updatePlanModeCheckifScheduleMatchesFlag();
        }

        /// <summary>
        /// Flags the Monitor column when the plan's schedule and its monitor mode disagree.
        /// Appointments exist but the mode is not SCHEDULE, or the mode is SCHEDULE but there are
        /// none. The error is cleared first, so a row that now agrees loses an old flag.
        /// </summary>
        private void checkScheduleMatchesPlanMonitroExtracted(Appointments appointments, SyncroKnightDS.SyncroKnightDataRow planRow)
        {
            try
            {
                int apptCount = getAppointmentCountForPlan(planRow, appointments);
                // Regex.IsMatch is a substring test here, so any Monitor text containing
                // "SCHEDULE" in any case counts as schedule mode.
                bool isScheduleMode = Regex.IsMatch(planRow.Monitor, SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString(), RegexOptions.IgnoreCase);
                planRow.SetColumnError("Monitor", null);
                if (apptCount > 0)
                {
                    if (!isScheduleMode)
                        planRow.SetColumnError("Monitor", "There is a backup schedule set for this plan - but it is not set to " + SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString());
                }
                else
                {
                    if (isScheduleMode)
                        planRow.SetColumnError("Monitor", "There is no backup schedule set for this plan - but it is set to " + SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString());
                }

            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// Checks every plan against one snapshot of the appointments, so all flags agree with the
        /// same list.
        /// </summary>
        private void checkScheduleMatchesPlanMonitro(Appointments appointments)
        {
            foreach (SyncroKnightDS.SyncroKnightDataRow planRow in syncroKnightDS1.SyncroKnightData.Rows)
                checkScheduleMatchesPlanMonitroExtracted(appointments, (planRow));
        }

        private void updatePlanModeCheckifScheduleMatchesFlag()
        {
            Appointments appointments = this.backupSchedular.AppointmentList;
            checkScheduleMatchesPlanMonitro(appointments);
        }

        /// <summary>
        /// Appointments are tied to plans by Subject equal to the plan name. Renaming a plan
        /// therefore detaches its appointments. Null means none were found or the lookup failed,
        /// never an empty array.
        /// </summary>
        private Appointments.AppointmentsRow[] getAppointmentsForPlan(SyncroKnightDS.SyncroKnightDataRow planRow, Appointments appointments)
        {
            try
            {
                if (appointments == null)
                    return null;
                // Single quotes are doubled so a plan name containing an apostrophe still forms a
                // valid DataTable filter.
                DataRow[] atRows = appointments._Appointments.Select("[Subject] = '" + escapeFilterValue(planRow.Plan_Name) + "'");
                if (atRows == null || atRows.Length < 1)
                    return null;
                return (Appointments.AppointmentsRow[])atRows;
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
                return null;
            }
        }

        /// <summary>
        /// Returns 0 for no scheduler data, no match or a failed lookup.
        /// </summary>
        private int getAppointmentCountForPlan(SyncroKnightDS.SyncroKnightDataRow planRow, Appointments appointments)
        {
            try
            {
                if (appointments == null)
                    return 0;
                DataRow[] atRows = appointments._Appointments.Select("[Subject] = '" + escapeFilterValue(planRow.Plan_Name) + "'");
                if (atRows == null || atRows.Length < 1)
                    return 0;
                return atRows.Length;
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
                return 0;
            }
        }

        public void setScheduleForPlan()
        {
            setScheduleForPlan(null);
        }

        /// <summary>
        /// The plan is switched to SCHEDULE and saved before the scheduler opens. The grid editor
        /// is validated and committed first, so a pending edit is not lost when the save accepts
        /// changes.
        /// </summary>
        public void showScheduleForPlan()
        {
            SyncroKnightDS.SyncroKnightDataRow[] selectedRows = getSelectedSyncRows();
            if (selectedRows == null || selectedRows.Length != 1)
                return;
            selectedRows[0].Monitor = SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString();
            this.gridViewSyncPlansList.ValidateEditor();
            this.gridViewSyncPlansList.UpdateCurrentRow();
            saveSyncLists();
            setScheduleForPlan(selectedRows[0], true);
        }
        #endregion

        #region Calbacks

        /// <summary>
        /// Replaces the grid's data source with a new dataset and then puts the focus back on the
        /// plan that had it before. The focus is found again by plan name, because row handles in
        /// the new source need not match the old ones.
        /// </summary>
        private void UpdateSyncPlansGridDataSource(SyncroKnightDS cloneSyncroPlanDS)
        {
            try
            {
                int index = this.gridViewSyncPlansList.FocusedRowHandle;
                // Read the focused plan's name before the data source changes. After the swap,
                // FocusedRowHandle refers to the new data.
                object o = this.gridViewSyncPlansList.GetRowCellValue(index, "Plan Name");
                gridControlSyncList.DataSource = cloneSyncroPlanDS;
                // Keep the field and the grid bound to the same instance. Later reads and saves
                // then see the updated values.
                syncroKnightDS1 = cloneSyncroPlanDS;
                int rc = this.gridViewSyncPlansList.RowCount;
                for (int i = 0; i < rc; i++)
                {
                    object ob = this.gridViewSyncPlansList.GetRowCellValue(i, "Plan Name");
                    // Example: if "Flash Drive IMAGES" had the focus at handle 3 and now sits at
                    // handle 5, the loop finds it at 5 and focuses it. If no row matches, the grid
                    // keeps whatever focus the rebind gave it.
                    if (ob.Equals(o))
                    {
                        this.gridViewSyncPlansList.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        public void updatePlanTransferEffect(SYNCResultPlanData resultPlanData)
        {
            SyncroKnightDS.SyncroKnightDataRow transferPlanRow = null;
            try
            {
                // The update is applied to a copy of the dataset, which then replaces the grid's
                // data source on the UI thread. This method may be called from a worker thread,
                // and it never edits the bound rows directly.
                SyncroKnightDS syncDSClone = this.SyncroKnightDSList;
                DataRow[] atRows = syncDSClone.SyncroKnightData.Select(string.Format("[Plan Name]  = '{0}'", escapeFilterValue(resultPlanData.PlanName)));
                // Plan names are expected to be unique. Zero matches or more than one both count
                // as failure, so progress is never written to the wrong plan.
                if (atRows == null || atRows.Length != 1)
                    throw new Exception("Unable to find Plan for file update");
                transferPlanRow = (SyncroKnightDS.SyncroKnightDataRow)atRows[0];
                // BeginEdit/EndEdit group the five field changes into one edit. The catch block
                // below calls EndEdit so a failed update does not leave the row stuck in edit
                // mode.
                transferPlanRow.BeginEdit();
                transferPlanRow.Sync_Time = DateTime.Now;
                transferPlanRow.Progress = resultPlanData.Progress;
                transferPlanRow.File_Count = resultPlanData.FileNumOf;
                transferPlanRow.Completion_Mode = resultPlanData.TrasnferStatus.ToString();
                transferPlanRow.RowError = resultPlanData.ErrorMessage;
                transferPlanRow.EndEdit();
                UpdateSyncPlansDataSourceDelegate updateSyncPlansDataSourceDelegate = new UpdateSyncPlansDataSourceDelegate(UpdateSyncPlansGridDataSource);
                // BeginInvoke posts the swap to the grid's thread and returns at once. The worker
                // thread never waits on the UI, and the data-source change always happens on the
                // thread that owns the grid.
                gridControlSyncList.BeginInvoke(updateSyncPlansDataSourceDelegate, syncDSClone);
            }
            catch (Exception)
            {
                if (transferPlanRow != null)
                    transferPlanRow.EndEdit();
                throw;
            }
        }
        #endregion

        #region Properties and Methods
        /// <summary>
        /// -1 stands for "no rows array". In practice Select never returns null, so this gives the
        /// row count, 0 when empty.
        /// </summary>
        public int PlanRowsCount
        {
            get { return (PlanRows == null) ? -1 : PlanRows.Length; }
        }

        public SyncroKnightDS.SyncroKnightDataRow[] PlanRows
        {
            get
            {
                // Select() with no filter returns every current row as a new array. Changes to the
                // array do not affect the table.
                return (SyncroKnightDS.SyncroKnightDataRow[])syncroKnightDS1.SyncroKnightData.Select();
            }
        }

        public SyncroKnightFTPDS SyncroKnightFTPDSList
        {
            get
            {
                return this.syncroKnightFTPDS1;
            }
        }

        /// <summary>
        /// Every read returns a new deep copy of the plan dataset. Callers may edit or hand off the
        /// result without touching the grid's data, but each access pays for copying every row.
        /// </summary>
        public SyncroKnightDS SyncroKnightDSList
        {
            get
            {
                return (SyncroKnightDS)syncroKnightDS1.Copy();
            }
        }

        /// <summary>
        /// saving chooses between writing and reading the grid layout in baseDirectory.
        /// </summary>
        public void saveGridLayout(string baseDirectory, bool saving)
        {
            GridMate.saveGridLayout(this.gridControlSyncList, baseDirectory, saving);
        }

        /// <summary>
        /// Reads the plan and FTP lists from disk, if present, and re-derives each plan's status.
        /// Each file is handled on its own, so a bad FTP file does not stop the plans from loading.
        /// </summary>
        public void loadSyncLists()
        {
            Cursor oldCursor = Cursor.Current;
            string pathPlanList = NetworkMate.FullPathSyncListPlanList;
            string pathSyncListFtpList = NetworkMate.FullPathSyncListFTPList;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    if (File.Exists(pathPlanList))
                    {
                        // Clear before ReadXml, because ReadXml merges into what is already there.
                        // Without Clear, a reload would duplicate rows or break the key
                        // constraints.
                        this.syncroKnightDS1.Clear();
                        this.syncroKnightDS1.ReadXml(pathPlanList);
                        InitSyncLists();
                    }
                }
                catch (Exception exception)
                {
                    AppMate.HandleException(exception);
                }
                try
                {
                    if (File.Exists(pathSyncListFtpList))
                    {
                        this.syncroKnightFTPDS1.Clear();
                        this.syncroKnightFTPDS1.ReadXml(pathSyncListFtpList);
                    }
                }
                catch (Exception exception)
                {
                    AppMate.HandleException(exception);
                }
            }
            finally
            {
                // Saving in finally writes back the normalized values from resetSyncRow. If a read
                // failed, the file is rewritten from whatever the dataset holds at that point.
                saveSyncLists();
                Cursor.Current = oldCursor;
            }
        }


        /// <summary>
        /// AcceptChanges comes before writing, so the XML holds only current values with no
        /// row-state history. Added and Modified states are lost after every save.
        /// </summary>
        public void saveSyncLists()
        {
            Cursor oldCursor = Cursor.Current;

            string pathPlanList = NetworkMate.FullPathSyncListPlanList;
            string pathSyncListFtpList = NetworkMate.FullPathSyncListFTPList;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    syncroKnightDS1.AcceptChanges();
                    NetworkMate.checkCreateDirectory(new FileInfo(pathPlanList), false);
                    this.syncroKnightDS1.WriteXml(pathPlanList);
                }
                catch (Exception exception)
                {
                    AppMate.HandleException(exception);
                }
                try
                {
                    syncroKnightFTPDS1.AcceptChanges();
                    NetworkMate.checkCreateDirectory(new FileInfo(pathSyncListFtpList), false);
                    this.syncroKnightFTPDS1.WriteXml(pathSyncListFtpList);
                }
                catch (Exception exception)
                {
                    AppMate.HandleException(exception);
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Refreshes the derived, non-persisted state of one plan: drive type, drive letter, volume
        /// label, readiness, schedule consistency and the full-name image items. newEdit is passed
        /// down to the drive lookup for rows being created or edited.
        /// </summary>
        private void InitSyncList(SyncroKnightDS.SyncroKnightDataRow row, bool newEdit)
        {
            try
            {
                // Progress, readiness and status are cleared first. A plan that does not resolve
                // below then shows as not ready, not with values left from a previous run.
                row.Progress = 0;
                row.Was_Ready = "N";
                resetSyncRow(row);
                bool isReady = false;
                bool volumeOK = false;
                String volumeLabelTo = (row.IsVolume_Label_ToNull()) ? null : row.Volume_Label_To;
                String volumeLabelFrom = (row.IsVolume_Label_FromNull()) ? null : row.Volume_Label_From;
                String driveFrom = null;
                String driveTo = null;
                // The From side writes its readiness into volumeOK and the To side writes into
                // isReady. Was_Ready is "Y" only when both sides report ready.
                row.Drive_Type_From = getDriveInfoType(row.Full_Name_From, ref volumeOK, ref volumeLabelFrom, ref driveFrom, newEdit);
                row.Drive_Type_To = getDriveInfoType(row.Full_Name_To, ref isReady, ref volumeLabelTo, ref driveTo, newEdit);
                row.Drive_To = driveTo;
                row.Drive_From = driveFrom;
                row.Volume_Label_From = volumeLabelFrom;
                row.Volume_Label_To = volumeLabelTo;
                row.SetCompletion_ModeNull();
                row.Was_Ready = (isReady && volumeOK) ? "Y" : "N";
                // A plan without a name gets From and To joined together. Example: "C:\Pics" +
                // "E:\Pics" gives "C:\PicsE:\Pics".
                if (row.IsPlan_NameNull())
                {
                    row.Plan_Name = row.Full_Name_From + row.Full_Name_To;
                }

                // The scheduler lookup is wrapped separately, so a scheduler failure skips only
                // the schedule check. The drive fields set above are kept.
                Appointments appointments = null;
                try
                {
                    appointments = this.backupSchedular.AppointmentList;
                }
                catch (Exception exception)
                {
                    AppMate.HandleException(exception);
                }
                if (appointments != null)
                {
                    checkScheduleMatchesPlanMonitroExtracted(appointments, row);
                }
                setFullNameIMagesToDriveTypeImages(row.Drive_Type_From, row.Full_Name_From);
                setFullNameIMagesToDriveTypeImages(row.Drive_Type_To, row.Full_Name_To);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// Re-derives the status of every loaded plan, then sizes the columns to fit the refreshed
        /// values.
        /// </summary>
        private void InitSyncLists()
        {
            foreach (SyncroKnightDS.SyncroKnightDataRow row in syncroKnightDS1.SyncroKnightData.Rows)
            {
                InitSyncList(row, false);
            }
            gridViewSyncPlansList.BestFitColumns();
        }

        //NOTE: init uses this -- even for new manual transfer.. if some combo value is bad it can crah a manual transfer
        public void resetSyncRow(SyncroKnightDS.SyncroKnightDataRow row)
        {
            // The Mode checks run in order and each one overwrites the last. A value matching
            // several patterns ends up with the last match, and any FTP destination is forced to
            // BACKUP afterwards, whatever came before.
            if (Regex.IsMatch(row.Mode, "Move", RegexOptions.IgnoreCase))
                row.Mode = SyncroKnight.SYNC_MODE.SYNC.ToString();

            if (Regex.IsMatch(row.Mode, SyncroKnight.SYNC_MODE.MOVE.ToString(), RegexOptions.IgnoreCase))
                row.Mode = SyncroKnight.SYNC_MODE.SYNC.ToString();

            if (Regex.IsMatch(row.Mode, "Sync", RegexOptions.IgnoreCase))
                row.Mode = SyncroKnight.SYNC_MODE.SYNC.ToString();

            if (Regex.IsMatch(row.Mode, "Backup", RegexOptions.IgnoreCase))
                row.Mode = SyncroKnight.SYNC_MODE.BACKUP.ToString();

            // Internet (FTP) destinations are always stored as BACKUP plans, whatever mode was
            // chosen.
            if (NetworkMate.isInternetPath(row.Full_Name_To))
                row.Mode = SyncroKnight.SYNC_MODE.BACKUP.ToString();

            // Monitor defaults to AUTOMATIC when nothing matches, including an empty string.
            // Filter has no such fallback, so an unrecognized Filter is left as it is.
            if (Regex.IsMatch(row.Monitor, "Auto", RegexOptions.IgnoreCase) ||
                Regex.IsMatch(row.Monitor, "Automatic", RegexOptions.IgnoreCase))
                row.Monitor = SyncroKnight.MONITOR_TYPES.AUTOMATIC.ToString();
            else if (Regex.IsMatch(row.Monitor, "Manual", RegexOptions.IgnoreCase))
                row.Monitor = SyncroKnight.MONITOR_TYPES.MANUAL.ToString();
            else if (Regex.IsMatch(row.Monitor, "Schedule", RegexOptions.IgnoreCase))
                row.Monitor = SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString();
            else
                row.Monitor = SyncroKnight.MONITOR_TYPES.AUTOMATIC.ToString();


            // The order matters. "ALL_FILES" and "ALL_MEDIA" are tested before the single media
            // types, so the first pattern that matches decides the value.
            if (Regex.IsMatch(row.Filter, "Files", RegexOptions.IgnoreCase))
                row.Filter = SyncroKnight.FILTER_TYPES.ALL_FILES.ToString();
            else if (Regex.IsMatch(row.Filter, "Media", RegexOptions.IgnoreCase))
                row.Filter = SyncroKnight.FILTER_TYPES.ALL_MEDIA.ToString();
            else if (Regex.IsMatch(row.Filter, "Audio", RegexOptions.IgnoreCase))
                row.Filter = SyncroKnight.FILTER_TYPES.MUSIC.ToString();
            else if (Regex.IsMatch(row.Filter, "Video", RegexOptions.IgnoreCase))
                row.Filter = SyncroKnight.FILTER_TYPES.VIDEOS.ToString();
            else if (Regex.IsMatch(row.Filter, "Image", RegexOptions.IgnoreCase))
                row.Filter = SyncroKnight.FILTER_TYPES.IMAGES.ToString();


            // A null or empty column is treated as "no action", so the combo editors always have a
            // value they can display.
            if ((row.IsDefault_DirectoryNull()) || row.Default_Directory.Length < 1)
            {
                row.Default_Directory = SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.NONE_AS_IS.ToString();
            }

            if ((row.IsPrepend_NamesNull()) || row.Prepend_Names.Length < 1)
            {
                row.Prepend_Names = SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS.ToString();
            }
        }

        /// <summary>
        /// Registers an image item for a full path, so the path column shows the drive-type icon.
        /// The image indices must match the order of imageCollectionDriveTypeLarger. Null maps to
        /// the "no root" image 6, and unknown types fall back to 0.
        /// </summary>
        private void setFullNameIMagesToDriveTypeImages(string driveType, string fullName)
        {
            int fImIndex = 0;
            if (driveType == null)
            {
                fImIndex = 6;//NoRootDirectory
            }
            else if (Regex.IsMatch(driveType, DriveType.Fixed.ToString(), RegexOptions.IgnoreCase))
            {
                fImIndex = 0;
            }
            else if (Regex.IsMatch(driveType, DriveType.Network.ToString(), RegexOptions.IgnoreCase))
            {
                fImIndex = 1;
            }
            else if (Regex.IsMatch(driveType, DriveType.Removable.ToString(), RegexOptions.IgnoreCase))
            {
                fImIndex = 2;
            }
            else if (Regex.IsMatch(driveType, DriveType.CDRom.ToString(), RegexOptions.IgnoreCase))
            {
                fImIndex = 3;
            }
            else if (Regex.IsMatch(driveType, "^Remote", RegexOptions.IgnoreCase))
            {
                fImIndex = 4;
            }
            else if (Regex.IsMatch(driveType, DriveType.NoRootDirectory.ToString(), RegexOptions.IgnoreCase))
            {
                fImIndex = 6;
            }
            else if (Regex.IsMatch(driveType, "^Managed Remote", RegexOptions.IgnoreCase))
            {
                fImIndex = 7;
            }
            ImageComboBoxItem fullNameItem = new ImageComboBoxItem(fullName, fImIndex);
            // Items are added only once, so reloading plans does not pile up duplicate entries for
            // the same path.
            if (!repositoryItemImageComboBoxFullName.Items.Contains(fullNameItem))
                repositoryItemImageComboBoxFullName.Items.Add(fullNameItem);
        }

        public void askToCreatPlanNewDriveInserted(SYNCData syncData, string volumeLabelMessage, string tempVolumeLabel)
        {
            AskToCreateNewPlanNewDriveInsertedDelegate d = new AskToCreateNewPlanNewDriveInsertedDelegate(AskToCreateNewPlanNewDriveInserted);
            // Invoke blocks the calling thread until the user answers on the UI thread, so the
            // prompt owns the form and the caller does not continue before the choice is made.
            Invoke(d, syncData, volumeLabelMessage, tempVolumeLabel);
        }

        private void AskToCreateNewPlanNewDriveInserted(SYNCData syncData, string volumeLabelMessage, string tempVolumeLabel)
        {
            try
            {
                DialogResult result = MessageBox.Show(this, volumeLabelMessage + Environment.NewLine + "Would you like to create a new Transfer Plan?", "Create new Plan?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                    return;
                SyncroKnightDS.SyncroKnightDataRow syncPlanRowTemplate = syncData.Plan;
                // This renames the row held in syncData before newSyncPlan copies it. The caller's
                // plan row is changed as well.
                syncPlanRowTemplate.Plan_Name = tempVolumeLabel;
                newSyncPlan(syncPlanRowTemplate);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        public void loadLogFileForSelectedPlan_Local()
        {
            SyncroKnightDS.SyncroKnightDataRow[] selectedPlans = getSelectedSyncRowsCopy();
            if (selectedPlans == null || selectedPlans.Length != 1)
                return;

            SYNCData syncData = new SYNCData(selectedPlans[0]);
            // Mode NONE tells the handler to load the log, not to run a transfer.
            syncData.Mode = SYNCData.TRANSFER_MODE.NONE;//set transfer mode to none -- we want to load the file not do transfer
            syncData.LogLoadLocation = SyncroKnight.LOG_LOAD_LOCATION.LOCAL;
            syncData.SyncroKnightFTPDS = getFtpRow(selectedPlans[0]);
            RaiseLoadLogOnlyEvent(syncData);
        }

        public void loadLogFileForSelectedPlan_Remote()
        {
            SyncroKnightDS.SyncroKnightDataRow[] selectedPlans = getSelectedSyncRowsCopy();
            if (selectedPlans == null || selectedPlans.Length != 1)
                return;

            SYNCData syncData = new SYNCData(selectedPlans[0]);
            syncData.Mode = SYNCData.TRANSFER_MODE.NONE;//set transfer mode to none -- we want to load the file not do transfer
            syncData.LogLoadLocation = SyncroKnight.LOG_LOAD_LOCATION.REMOTE;
            syncData.SyncroKnightFTPDS = getFtpRow(selectedPlans[0]);
            RaiseLoadLogOnlyEvent(syncData);
        }

        /// <summary>
        /// Unlike the Local and Remote variants, this one passes the live grid row, not a copy.
        /// </summary>
        public void loadLogFileForSelectedPlan_Delete()
        {
            SyncroKnightDS.SyncroKnightDataRow[] selectedPlans = getSelectedSyncRows();
            if (selectedPlans == null || selectedPlans.Length != 1)
                return;

            SYNCData syncData = new SYNCData(selectedPlans[0]);
            syncData.Mode = SYNCData.TRANSFER_MODE.NONE;//set transfer mode to none -- we want to load the file not do transfer
            syncData.LogLoadLocation = SyncroKnight.LOG_LOAD_LOCATION.DELETE;
            syncData.SyncroKnightFTPDS = getFtpRow(selectedPlans[0]);
            RaiseLoadLogOnlyEvent(syncData);
        }

        #endregion

        #region Image Helpers

        /// <summary>
        /// The out defaults are not used here. Only the item lists fill the grid editors.
        /// </summary>
        private void InitImageCombos()
        {
            int __garbage__;
            int[] __userListChoices__;
            ImageComboBoxItem[] driveTypeItems = getDriveTypeItems(out __garbage__, out __userListChoices__);
            foreach (ImageComboBoxItem cmbitm in driveTypeItems)
                repositoryItemImageComboBoxDriveTypes.Items.Add(cmbitm);

            ImageComboBoxItem[] filterTypeItems = getMediaFilterItems(out __garbage__);
            foreach (ImageComboBoxItem cmbitm in filterTypeItems)
                repositoryItemImageComboBoxMediaFilters.Items.Add(cmbitm);

            ImageComboBoxItem[] monitorItems = getMonitorItems(out __garbage__);
            foreach (ImageComboBoxItem cmbitm in monitorItems)
                repositoryItemImageComboBoxMonitor.Items.Add(cmbitm);

            ImageComboBoxItem[] planTypeItems = getPlanTypeItems(out __garbage__);
            foreach (ImageComboBoxItem cmbitm in planTypeItems)
                repositoryItemImageComboBoxPlanType.Items.Add(cmbitm);

            ImageComboBoxItem[] defDirItems = getDefaultDirectoryTypeItems(out __garbage__);
            foreach (ImageComboBoxItem cmbitm in defDirItems)
                repositoryItemImageComboBoxDefaultDirectoryAction.Items.Add(cmbitm);

            ImageComboBoxItem[] defFileItems = getDefaultFileTypeItems(out __garbage__);
            foreach (ImageComboBoxItem cmbitm in defFileItems)
                repositoryItemImageComboBoxFileNamePrependActions.Items.Add(cmbitm);

            ImageComboBoxItem[] encryptItems = getEncryptItems(out __garbage__);
            foreach (ImageComboBoxItem cmbitm in encryptItems)
                repositoryItemImageComboBoxEncrypt.Items.Add(cmbitm);

            ImageComboBoxItem[] statusItems = getStatusItems(out __garbage__);
            foreach (ImageComboBoxItem cmbitm in statusItems)
                repositoryItemImageComboBoxStstus.Items.Add(cmbitm);
        }

        private ImageComboBoxItem[] getStatusItems(out int defaultIndex)
        {
            ImageComboBoxItem[] itms = new ImageComboBoxItem[]  {
                    new ImageComboBoxItem(SyncroKnight.TRANSFER_STATUS.STARTING.ToString(),0),
                    new ImageComboBoxItem(SyncroKnight.TRANSFER_STATUS.WORKING.ToString(),1),
                    new ImageComboBoxItem(SyncroKnight.TRANSFER_STATUS.COMPLETED.ToString(),2),
                    new ImageComboBoxItem(SyncroKnight.TRANSFER_STATUS.ERROR.ToString(),3),
                    new ImageComboBoxItem(SyncroKnight.TRANSFER_STATUS.CANCELLED.ToString(),4)
                };
            defaultIndex = 0;
            return itms;
        }

        private ImageComboBoxItem[] getEncryptItems(out int defaultIndex)
        {
            ImageComboBoxItem[] itms = new ImageComboBoxItem[] {
                    new ImageComboBoxItem("N",0),
                    new ImageComboBoxItem("Y",1)
                };
            defaultIndex = 0;
            return itms;
        }

        /// <summary>
        /// Index 5 is skipped and 6 is used twice, for NoRootDirectory and for DBNull, so an empty
        /// drive type shows the same icon as an unreachable path. userList holds the image indices
        /// offered as destination buttons in the wizard: Network, Remote and Managed Remote.
        /// </summary>
        private ImageComboBoxItem[] getDriveTypeItems(out int defaultIndex, out int[] userList)
        {
            ImageComboBoxItem[] itms = new ImageComboBoxItem[] {
                    new ImageComboBoxItem(DriveType.Fixed.ToString(),0),
                    new ImageComboBoxItem(DriveType.Network.ToString(),1),
                    new ImageComboBoxItem(DriveType.Removable.ToString(),2),
                    new ImageComboBoxItem(DriveType.CDRom.ToString(),3),
                    new ImageComboBoxItem("Remote",4),
                    new ImageComboBoxItem(DriveType.NoRootDirectory.ToString(),6),
                    new ImageComboBoxItem(DBNull.Value,6),
                    new ImageComboBoxItem("Managed Remote",7)
                    };
            userList = new int[] { 1, 4, 7 };
            defaultIndex = 0;
            return itms;
        }

        private ImageComboBoxItem[] getMediaFilterItems(out int defaultIndex)
        {
            ImageComboBoxItem[] itms = new ImageComboBoxItem[] {
                    new ImageComboBoxItem(SyncroKnight.FILTER_TYPES.IMAGES.ToString(),0),
                    new ImageComboBoxItem(SyncroKnight.FILTER_TYPES.VIDEOS.ToString(),1),
                    new ImageComboBoxItem(SyncroKnight.FILTER_TYPES.MUSIC.ToString(),2),
                    new ImageComboBoxItem(SyncroKnight.FILTER_TYPES.ALL_MEDIA.ToString(),3),
                    new ImageComboBoxItem(SyncroKnight.FILTER_TYPES.ALL_FILES.ToString(),4)
                    };
            defaultIndex = 4;
            return itms;
        }

        private ImageComboBoxItem[] getMonitorItems(out int defaultIndex)
        {
            ImageComboBoxItem[] itms = new ImageComboBoxItem[] {
                    new ImageComboBoxItem(SyncroKnight.MONITOR_TYPES.AUTOMATIC.ToString(),0),
                    new ImageComboBoxItem(SyncroKnight.MONITOR_TYPES.MANUAL.ToString(),1),
                    new ImageComboBoxItem(SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString(),2)
                    };
            // Index 1 selects MANUAL, so new plans do not start monitoring until the user chooses
            // to.
            defaultIndex = 1;
            // DefaultIndex 1 means Manual Index in the above list
            return itms;
        }

        private ImageComboBoxItem[] getPlanTypeItems(out int defaultIndex)
        {
            ImageComboBoxItem[] itms = new ImageComboBoxItem[] {
                    new ImageComboBoxItem(SyncroKnight.SYNC_MODE.BACKUP.ToString(),0),
                    new ImageComboBoxItem(SyncroKnight.SYNC_MODE.SYNC.ToString(),1),
                    };
            defaultIndex = 0;
            return itms;
        }

        private ImageComboBoxItem[] getDefaultDirectoryTypeItems(out int defaultIndex)
        {
            ImageComboBoxItem[] itms = new ImageComboBoxItem[] {
                    new ImageComboBoxItem(SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.NONE_AS_IS.ToString(),0),
                    new ImageComboBoxItem(SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME.ToString(),1),
                    new ImageComboBoxItem(SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.MACHINE.ToString(),2),
                    new ImageComboBoxItem(SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.USER.ToString(),4),
                    new ImageComboBoxItem(SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DATE.ToString(),5),
                    new ImageComboBoxItem(SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.PROMPT.ToString(),5)
                    };
            // Two entries share image 5, and index 3 is not used. The image indices follow the
            // image collection, not the list position.
            defaultIndex = 0; // DefaultIndex 0 means None/Default
            return itms;
        }

        private ImageComboBoxItem[] getDefaultFileTypeItems(out int defaultIndex)
        {
            ImageComboBoxItem[] itms = new ImageComboBoxItem[] {
                    new ImageComboBoxItem(SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS.ToString(),0),
                    new ImageComboBoxItem(SyncroKnight.PREPEND_FILE_DEFAULTS.DEVICE_NAME.ToString(),1),
                    new ImageComboBoxItem(SyncroKnight.PREPEND_FILE_DEFAULTS.MACHINE.ToString(),2),
                    new ImageComboBoxItem(SyncroKnight.PREPEND_FILE_DEFAULTS.USER.ToString(),4),
                    new ImageComboBoxItem(SyncroKnight.PREPEND_FILE_DEFAULTS.DATE.ToString(),5),
                    new ImageComboBoxItem(SyncroKnight.PREPEND_FILE_DEFAULTS.PROMPT.ToString(),5)
                    };
            defaultIndex = 0;
            // DefaultIndex 0 means None/Default
            return itms;
        }

        /// <summary>
        /// Internet, UNC network and managed-remote paths are classified by text alone and return
        /// early, without touching the file system. The ready flag and volume label are left
        /// unchanged for them. Local paths are probed, and on failure a type is guessed from
        /// dirInfo.
        /// </summary>
        private string getDriveInfoType(string fullName, ref bool ready, ref string volumeLabel, ref string drive, bool newEdit)
        {
            try
            {
                DirectoryInfo dirInfo = null;
                string driveType = null;
                try
                {
                    if (NetworkMate.isInternetPath(fullName))
                    {
                        driveType = "Remote";
                        drive = "Remote";
                        return driveType;
                    }
                    else if (NetworkMate.isNetworkPath(fullName))
                    {
                        driveType = DriveType.Network.ToString();
                        drive = DriveType.Network.ToString();
                        return driveType;
                    }
                    else if (NetworkMate.isManagedRemotePath(fullName))
                    {
                        driveType = "Managed Remote";
                        drive = "Managed Remote";
                        return driveType;
                    }

                    dirInfo = new DirectoryInfo(fullName);
                    driveType = NetworkMate.getDriveInfoType(dirInfo, ref ready, ref volumeLabel, ref drive, newEdit);
                }
                catch (Exception exception)
                {
                    AppMate.HandleException(exception);
                    // dirInfo is still null here if the DirectoryInfo constructor threw.
                    NetworkMate.getNetworFTP(dirInfo, ref driveType);
                }
                return driveType;
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
                return null;
            }
        }

        #endregion

        #region SyncRow Query Helpers

        /// <summary>
        /// DataTable.Select filter literals are delimited by single quotes, and a quote inside is
        /// written as two. Example: O'Neil becomes O''Neil. Null passes through unchanged.
        /// </summary>
        private static string escapeFilterValue(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns copies of the selected rows, taken from a fresh copy of the whole dataset, so a
        /// transfer running on another thread holds rows that later edits in the grid cannot
        /// change. Each copy is found again by its From/To key pair, so the result has the same
        /// length and order as the selection.
        /// </summary>
        private SyncroKnightDS.SyncroKnightDataRow[] getSelectedSyncRowsCopy()
        {
            /// We need to be able to backgroundThread Transfers
            /// So we copy the rows into new datarows so that other places
            /// can hold on these row references with copies that 
            /// Do not change..
            SyncroKnightDS.SyncroKnightDataRow[] selectedRows = getSelectedSyncRows();
            int numRows = selectedRows.Length;
            SyncroKnightDS.SyncroKnightDataRow[] selectedRowsCopy = new SyncroKnightDS.SyncroKnightDataRow[numRows];
            // SyncroKnightDSList returns a copy of the whole dataset on every read. It is read
            // once here, not once per row, so all copies come from the same snapshot.
            SyncroKnightDS ds = SyncroKnightDSList;
            for (int off = 0; off < numRows; off++)
            {
                selectedRowsCopy[off] = ds.SyncroKnightData.FindByFull_Name_FromFull_Name_To(selectedRows[off].Full_Name_From,
                        selectedRows[off].Full_Name_To);
            }
            return selectedRowsCopy;
        }

        /// <summary>
        /// Returns the live bound rows for the current selection, in selection order, or an empty
        /// array when nothing is selected.
        /// </summary>
        private SyncroKnightDS.SyncroKnightDataRow[] getSelectedSyncRows()
        {
            int[] idxAr = this.gridViewSyncPlansList.GetSelectedRows();
            SyncroKnightDS.SyncroKnightDataRow[] vars = new SyncroKnightDS.SyncroKnightDataRow[idxAr.Length];
            for (int off = 0; off < idxAr.Length; off++)
            {
                vars[off] = (SyncroKnightDS.SyncroKnightDataRow)(this.gridViewSyncPlansList.GetDataRow(idxAr[off]));
            }

            return vars;
        }

        /// <summary>
        /// Only internet destinations have FTP settings. Every other path returns null without a
        /// lookup.
        /// </summary>
        private SyncroKnightFTPDS.FTP_SettingsRow getFtpRow(string fullNameTo)
        {
            if (!NetworkMate.isInternetPath(fullNameTo))
                return null;

            return syncroKnightFTPDS1.FTP_Settings.FindByAddressDirectory(fullNameTo);
        }

        private SyncroKnightFTPDS.FTP_SettingsRow getFtpRow(SyncroKnightDS.SyncroKnightDataRow row)
        {
            string fullNameTo = row.Full_Name_To;
            return getFtpRow(fullNameTo);
        }

        /// <summary>
        /// Returns null when the focus is not on a data row.
        /// </summary>
        private SyncroKnightDS.SyncroKnightDataRow getFocusedSyncRow()
        {
            int index = this.gridViewSyncPlansList.FocusedRowHandle;
            SyncroKnightDS.SyncroKnightDataRow row = (SyncroKnightDS.SyncroKnightDataRow)
                (this.gridViewSyncPlansList.GetDataRow(index));
            return row;
        }

        /// <summary>
        /// Looks the plan up in a fresh dataset copy, so the returned row is detached from the
        /// grid. An unknown name throws IndexOutOfRange from the [0] index, and callers catch this.
        /// </summary>
        private SyncroKnightDS.SyncroKnightDataRow getSyncPlanRowCopy(string planName)
        {
            SyncroKnightDS.SyncroKnightDataRow planRow = (SyncroKnightDS.SyncroKnightDataRow)
                (this.SyncroKnightDSList.SyncroKnightData.Select(string.Format("[Plan Name] = '{0}'", escapeFilterValue(planName)))[0]);
            return planRow;
        }
        #endregion

        #region Grid Event Callbacks

        private void gridViewSyncList_RowCountChanged(object sender, EventArgs e)
        {
            RaiseNeedToUpgradeFileWatchersEvent();
        }

        /// <summary>
        /// A row with any placeholder value still in it is rejected, and the grid keeps the user on
        /// that row.
        /// </summary>
        void gridViewSyncList_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            try
            {
                GridView view = sender as GridView;
                int rowNum = e.RowHandle;
                view.ClearColumnErrors();
                if (!validateSyncListRow(view, rowNum))
                {
                    view.SetColumnError(null, "Correct errors");
                    e.Valid = false;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// On an unexpected error the row is rejected and the exception is shown.
        /// </summary>
        private bool validateSyncListRow(GridView view, int rowNum)
        {
            try
            {
                bool valid = true;
                string fromTestName =
                     view.GetRowCellValue(rowNum, "Full Name From").ToString();
                // These strings are the placeholder values of an unset row. A row is invalid while
                // any of them is still present.
                if (fromTestName.Equals("Set FROM Directory..."))
                {
                    view.SetColumnError(view.Columns["Full Name From"],
                        "Full Name From must be set to valid directory"
                        );
                    valid = false;
                }
                string toTestName =
                    view.GetRowCellValue(rowNum, "Full Name To").ToString();
                if (toTestName.Equals("Set TO Directory..."))
                {
                    view.SetColumnError(view.Columns["Full Name To"],
                        "Full Name To must be set to valid directory"
                        );
                    valid = false;
                }

                string planTestName =
                   view.GetRowCellValue(rowNum, "Plan Name").ToString();
                if (planTestName.Equals("Set Unique Plan Name..."))
                {
                    view.SetColumnError(view.Columns["Plan Name"],
                        "Plan Name must be set to  a unique value"
                        );
                    valid = false;
                }
                return valid;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
                return false;
            }
        }

        private void toolTipControllerPlans_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            try
            {
                DevExpress.Utils.SuperToolTip ballonTip = new DevExpress.Utils.SuperToolTip();
                DevExpress.Utils.SuperToolTipSetupArgs setupArgs = new DevExpress.Utils.SuperToolTipSetupArgs();
                if (e.ToolTip.StartsWith(SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString()))
                {
                    setupArgs.Title.Text = "Monitor schedule";
                }
                else if (e.ToolTip.StartsWith("Drive is"))
                {
                    setupArgs.Title.Text = "Drive Info";
                }

                setupArgs.Contents.Text = e.ToolTip;
                ballonTip.Setup(setupArgs);
                e.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
                e.SuperTip = ballonTip;
                e.Show = true;
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// Builds tooltip text on demand. Monitor cells in SCHEDULE mode show the plan's coming
        /// appointments. From/To cells show drive info for that side.
        /// </summary>
        private void toolTipControllerPlans_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                if (e.Info == null && e.SelectedControl == this.gridControlSyncList)
                {
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridView view = this.gridControlSyncList.FocusedView as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
                    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);

                    if (info.InRowCell)
                    {
                        // The object key combines hit type and row handle, so the tooltip
                        // refreshes when the mouse moves to another row.
                        object o = info.HitTest.ToString() + info.RowHandle;
                        if (info.Column.Equals(this.colMonitor))
                        {
                            string tip = view.GetRowCellDisplayText(info.RowHandle, info.Column);
                            if (Regex.IsMatch(tip, SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString()))
                            {
                                string planName = view.GetRowCellDisplayText(info.RowHandle, "Plan Name");
                                // 7 is passed through to findNextAppointmentsForPlan unchanged.
                                tip = SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString() + backupSchedular.findNextAppointmentsForPlan(planName, 7);
                                e.Info = new DevExpress.Utils.ToolTipControlInfo(o, tip);
                            }
                        }
                        else if (info.Column.Equals(colDriveFrom) || info.Column.Equals(colFullNameFrom) || info.Column.Equals(colDriveTypeFrom))
                        {
                            string fullName = view.GetRowCellDisplayText(info.RowHandle, "Full Name From");
                            string drive = view.GetRowCellDisplayText(info.RowHandle, "Drive From");
                            string tip = NetworkMate.getDriveInfo(fullName, drive);
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(o, tip);
                        }
                        else if (info.Column.Equals(colDriveTo) || info.Column.Equals(colFullNameTo) || info.Column.Equals(colDriveTypeTo))
                        {
                            string fullName = view.GetRowCellDisplayText(info.RowHandle, "Full Name To");
                            string drive = view.GetRowCellDisplayText(info.RowHandle, "Drive To");
                            string tip = NetworkMate.getDriveInfo(fullName, drive);
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(o, tip);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// Toggles the glyph alignment of all image-combo columns. If half or more of the columns
        /// count towards the centered tally, all become Near. Otherwise all become Center.
        /// </summary>
        public void togglePlanDetailsText()
        {
            int cnt = this.gridViewSyncPlansList.Columns.Count;
            int glyphLeftAlignCIount = 0;
            DevExpress.Utils.HorzAlignment newAlign = DevExpress.Utils.HorzAlignment.Center;
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gridViewSyncPlansList.Columns)
            {
                if (!(column.ColumnEdit is RepositoryItemImageComboBox))
                    continue;
                RepositoryItemImageComboBox rImage = column.ColumnEdit as RepositoryItemImageComboBox;
                if (rImage.GlyphAlignment == DevExpress.Utils.HorzAlignment.Center)
                    glyphLeftAlignCIount++;
            }
            // cnt counts every column, not just the image combos. Example: 20 columns need at
            // least 10 centered to switch to Near.
            if (glyphLeftAlignCIount * 2 >= cnt)
                newAlign = DevExpress.Utils.HorzAlignment.Near;

            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gridViewSyncPlansList.Columns)
            {
                if (!(column.ColumnEdit is RepositoryItemImageComboBox))
                    continue;
                RepositoryItemImageComboBox rImage = column.ColumnEdit as RepositoryItemImageComboBox;
                rImage.GlyphAlignment = newAlign;
            }
        }

        /// <summary>
        /// This is a substring, case-insensitive test, so it matches any Mode containing "BACKUP".
        /// </summary>
        public static bool isBackupPlan(SyncroKnightDS.SyncroKnightDataRow syncRow)
        {
            return Regex.IsMatch(syncRow.Mode, SyncroKnight.SYNC_MODE.BACKUP.ToString(), RegexOptions.IgnoreCase);

        }

        public static bool isSyncPlan(SyncroKnightDS.SyncroKnightDataRow syncRow)
        {
            return Regex.IsMatch(syncRow.Mode, SyncroKnight.SYNC_MODE.SYNC.ToString(), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// This is the only accaptable plan type --we can't move off the device - readonly already
        /// Move should look like a sync plan - but be removed after the sync
        /// </summary>
        /// <param name="syncRow"></param>
        /// <returns></returns>
        private bool isValidSyncPlan(SyncroKnightDS.SyncroKnightDataRow syncRow)
        {
            //This is the only accaptable plan type --we can't move off the device - readonly already
            if (isSyncPlan(syncRow) &&
                 Regex.IsMatch(syncRow.Drive_Type_From, System.IO.DriveType.Removable.ToString(), RegexOptions.IgnoreCase))
                return true;
            return false;
        }

        /// <summary>
        /// Runs the selected plans, or all plans, as separate events. For a move, every plan must
        /// be a SYNC plan from a removable drive. The user confirms once per plan, and any refusal
        /// or invalid plan aborts the whole batch before any run.
        /// </summary>
        public void executeSelectedPlansManual(bool move, bool allPlans)
        {
            try
            {
                SyncroKnightDS.SyncroKnightDataRow[] selectedRows = null;
                if (allPlans)
                {
                    // All plans come from a fresh dataset copy. Marking them MOVE below never
                    // changes the grid's rows.
                    selectedRows = (SyncroKnightDS.SyncroKnightDataRow[])this.SyncroKnightDSList.SyncroKnightData.Select();
                }
                else
                {
                    selectedRows = getSelectedSyncRowsCopy();
                }
                if (selectedRows == null)
                {
                    Console.WriteLine("No row Selected");
                    return;
                }
                if (move)
                {
                    foreach (SyncroKnightDS.SyncroKnightDataRow syncRow in selectedRows)
                    {
                        if (isValidSyncPlan(syncRow))
                        {
                            if (MessageBox.Show(this, "Are you sure you wish to move all files", "Move All Files", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                                return;
                        }
                        else
                        {
                            MessageBox.Show(this, "Unable to set plans to move.\nAll plans must be of type Sync and Drive From must be removable type", "Aborted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    foreach (SyncroKnightDS.SyncroKnightDataRow syncRow in selectedRows)
                    {
                        if (isBackupPlan(syncRow))
                        {
                            MessageBox.Show(this, "Unable to set plans to move.\nAll plans must be of type Sync", "Aborted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Only the copies get MOVE. The stored plan keeps SYNC, so a move applies
                        // to this run only.
                        syncRow.Mode = SyncroKnight.SYNC_MODE.MOVE.ToString();
                    }

                }
                foreach (SyncroKnightDS.SyncroKnightDataRow syncRow in selectedRows)
                {
                    SYNCData syncData = new SYNCData(syncRow);
                    syncData.SyncroKnightFTPDS = getFtpRow(syncRow);
                    // A single selected run may ask to queue. A run of all plans never asks.
                    syncData.AskToQueue = !allPlans;
                    RaiseManualRunPlansEvent(syncData);
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        public void executeSpecificPlanFromLogList(DirectoryInfo[] diList, string planName)
        {
            try
            {
                SyncroKnightDS.SyncroKnightDataRow planRow = getSyncPlanRowCopy(planName);
                SYNCData syncData = new SYNCData(planRow, diList);
                syncData.SyncroKnightFTPDS = getFtpRow(planRow);
                RaiseManualPlanRerunLogFileEvent(syncData);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        public void executeSpecificPlanFromLogList(ArrayList files, string planName)
        {
            try
            {
                SyncroKnightDS.SyncroKnightDataRow planRow = getSyncPlanRowCopy(planName);
                SYNCData syncData = new SYNCData(planRow, files);
                syncData.SyncroKnightFTPDS = getFtpRow(planRow);
                RaiseManualPlanRerunLogFileEvent(syncData);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// Each call builds a new worker with a unique name, so bursts of file-change notifications
        /// never share a busy worker. RunWorkerAsync would throw if a single worker were reused
        /// while still running.
        /// </summary>
        public void executeSpecificPlan_s_ForChangedFiles(System.Array fullPaths)
        {
            BackgroundWorkerExtended worker = backgroundWorkerChangedFilesPlanFinderInit();
            worker.RunWorkerAsync(fullPaths);

        }

        /// <summary>
        /// Matches changed files to BACKUP plans only. A file belongs to a plan when its directory
        /// path starts with the plan's From path, so files in sub-folders match as well.
        /// </summary>
        private void executeSpecificPlan_s_ForChangedFilesThreaded(System.Array fullPaths)
        {
            SyncroKnightDS syncData = this.SyncroKnightDSList;
            foreach (SyncroKnightDS.SyncroKnightDataRow syncRow in syncData.SyncroKnightData.Rows)
            {
                // This is an exact, case-sensitive comparison with the enum text, not the
                // case-insensitive regex that isBackupPlan uses. Rows pass through resetSyncRow on
                // load, which writes the enum text.
                if (syncRow.Mode.Equals(SyncroKnight.SYNC_MODE.BACKUP.ToString()))
                {
                    ArrayList files = new ArrayList();
                    foreach (Object o in fullPaths)
                    {
                        FileInfo fi = new FileInfo(o.ToString());
                        DirectoryInfo fiDir = fi.Directory;
                        // The prefix ends at a folder separator. Example: with From = C:\Data, a
                        // file in C:\Data\Sub\x.txt matches and one in C:\Database\x.txt does not.
                        if ((fiDir.FullName + Path.DirectorySeparatorChar).StartsWith(syncRow.Full_Name_From.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                        {
                            files.Add(fi);
                        }
                    }
                    // One event is raised per plan that has at least one matching file. A single
                    // change can therefore start several plans whose From paths overlap.
                    if (files != null && files.Count > 0)
                    {
                        SYNCData tranSyncData = new SYNCData(syncRow, files);
                        tranSyncData.SyncroKnightFTPDS = getFtpRow(syncRow);
                        tranSyncData.LogLoadLocation = SyncroKnight.LOG_LOAD_LOCATION.LOCAL;
                        RaiseWatchedFilesChangedEvent(tranSyncData);
                    }
                }
            }
        }

        /// <summary>
        /// Restore works on exactly one BACKUP plan. The overwrite confirmation in the private
        /// overload gates the actual restore event.
        /// </summary>
        public void restoreSelectedPlans(SyncroKnight.LOG_LOAD_LOCATION logLocation)
        {

            try
            {
                SyncroKnightDS.SyncroKnightDataRow[] selectedRows = getSelectedSyncRows();
                if (selectedRows == null || selectedRows.Length != 1)
                {
                    MessageBox.Show(this, "Only one plan can be selected to restore at a time" + Environment.NewLine + "Please try again", "Aborted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SyncroKnightDS.SyncroKnightDataRow syncRow = selectedRows[0];
                if (!isBackupPlan(syncRow))
                {
                    MessageBox.Show(this, "Unable to restore.\nAll plans must be of type " + SyncroKnight.SYNC_MODE.BACKUP.ToString(), "Aborted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SYNCData syncData = new SYNCData(syncRow);
                syncData.SyncroKnightFTPDS = getFtpRow(syncRow);
                syncData.LogLoadLocation = logLocation;
                restoreSelectedPlans(syncData);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
                MessageBox.Show(this, "Error occured - " + exception.Message, "Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void restoreSelectedPlanFromLogList(ArrayList files, string planName)
        {
            try
            {
                SyncroKnightDS.SyncroKnightDataRow syncRow = getSyncPlanRowCopy(planName);
                SYNCData syncData = new SYNCData(syncRow, files);
                syncData.SyncroKnightFTPDS = getFtpRow(syncRow);
                restoreSelectedPlans(syncData);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// No means no restore. Only Yes raises the event, and Cancel behaves like No.
        /// </summary>
        private void restoreSelectedPlans(SYNCData syncData)
        {
            try
            {
                if (MessageBox.Show(this, "Warning" +
                    Environment.NewLine + "The restore process will overwrite any existing files in the original location" +
                    Environment.NewLine + "Select 'YES' to proceed",
                    "Overwrite Existing Files?",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
                RaiseRestorePlanEvent(syncData);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        private BackgroundWorkerExtended backgroundWorkerChangedFilesPlanFinderInit()
        {
            // FILE_WATCHER_COUNT is static and is incremented after use. The name suffix counts up
            // across all instances: 0, 1, 2 and so on.
            BackgroundWorkerExtended worker = new BackgroundWorkerExtended(this, SyncroKnightApp.Properties.Settings.Default.WorkerNameChangedFilesBackupPlanFinder + FILE_WATCHER_COUNT++);
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = false;
            worker.DoWork += new DoWorkEventHandler(backgroundWorkerChangedFilesPlanFinder_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerChangedFilesPlanFinder_ProgressChanged);
            return worker;
        }

        void backgroundWorkerChangedFilesPlanFinder_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                BackgroundWorkerExtended worker = sender as BackgroundWorkerExtended;
                if (worker.CancellationPending)
                    return;
                // Only the start marker carries the path array. Other progress values, and a start
                // without a payload, are ignored.
                if (BackgroundWorkerExtended.isStart(e.ProgressPercentage) && e.UserState != null)
                {
                    executeSpecificPlan_s_ForChangedFilesThreaded(e.UserState as System.Array);
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// The background thread only forwards the paths back through ReportProgress. The real
        /// matching runs in ProgressChanged, on the thread that created the worker, so the events
        /// raised there reach their handlers on that thread too.
        /// </summary>
        void backgroundWorkerChangedFilesPlanFinder_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorkerExtended worker = sender as BackgroundWorkerExtended;
                if (worker.CancellationPending)
                    return;
                worker.reportProgressStart(e.Argument);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// OK builds the suite from the devices that were ticked. Any other close with "do not show
        /// again" ticked turns off the first-run prompt.
        /// </summary>
        public void creatStandardPlanSuite()
        {
            try
            {
                CreateStandardPlanSuite std = new CreateStandardPlanSuite();
                int garbage;
                int[] list;
                ImageComboBoxItem[] driveTypeItems = getDriveTypeItems(out garbage, out list);
                std.setIMageComboStuff(imageCollectionDriveTypeLarger, driveTypeItems);
                DialogResult dRes = std.ShowDialog(this);
                if (dRes == DialogResult.OK)
                {
                    string remoteDrive = null;
                    if (std.UseRemote)
                    {
                        remoteDrive = std.DriveRemoteDrive;
                    }
                    string flashDrive = null;
                    if (std.UseFlashDrive)
                    {
                        flashDrive = std.DriveFlashDrive;
                    }
                    String cameraCard = null;
                    if (std.UseFlashCard)
                    {
                        cameraCard = std.DriveFlashCard;
                    }
                    String cdRomDrive = null;
                    if (std.UseCD)
                    {
                        cdRomDrive = std.DriveCD;
                    }
                    String dvdDrive = null;
                    if (std.UseDVD)
                    {
                        dvdDrive = std.DriveDVD;
                    }

                    creatStandardPlanSuite(remoteDrive, flashDrive, cdRomDrive, dvdDrive, cameraCard);
                }
                else if (std.DoNotShowAgain)
                {
                    SyncroKnightApp.Properties.Settings.Default.RunFirstAskToCreatePlanSuite = false;
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// Adds a fixed set of plans for each device passed in as non-null. Null skips that device.
        /// All rows are added inside BeginLoadData/EndLoadData, and the user may then re-point each
        /// device. The list is always saved in finally.
        /// </summary>
        public void creatStandardPlanSuite(string remoteDirectory, string keyRingDirectory, string cdromDirectory, string dvdDirectory, string cameraCardDirectory)
        {
            Cursor oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                syncroKnightDS1.SyncroKnightData.BeginLoadData();
                // Example: user "ann" on machine "PC1" gives SyncroKnight_Backup\ann\PC1. This is
                // appended to the flash-drive and remote destinations so each user and machine
                // gets its own folder.
                String remoteSubDirectory = Path.Combine("SyncroKnight_Backup", Environment.UserName);
                remoteSubDirectory = Path.Combine(remoteSubDirectory, Environment.MachineName);
                String dateDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                String myPicDir = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                String myMusAudDir = System.Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                /// goes to assume the value for Music/Audio folder for across language -- change to the vid folder
                String myMusVidDir = Regex.Replace(myMusAudDir, @"Music$", "Videos", RegexOptions.IgnoreCase);
                SyncroKnight.MONITOR_TYPES monitorType = SyncroKnight.MONITOR_TYPES.AUTOMATIC;
                // msgs starts as null. String concatenation treats null as empty, so the first +=
                // works.
                String msgs = null;
                bool setDVDAdded = false;
                String dvdLab = "DVD Drive";
                // Optical drives and flash cards are sources copied into the user's folders. The
                // flash drive and the remote drive are destinations, with the user's folders as
                // the source.
                if (dvdDirectory != null)
                {
                    msgs += addSyncroStandardPlanPlanRow(dvdLab, dvdDirectory, dateDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.ALL_FILES,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setDVDAdded);
                    msgs += addSyncroStandardPlanPlanRow(dvdLab, dvdDirectory, myPicDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.IMAGES,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setDVDAdded);
                    msgs += addSyncroStandardPlanPlanRow(dvdLab, dvdDirectory, myMusVidDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.VIDEOS,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setDVDAdded);
                    msgs += addSyncroStandardPlanPlanRow(dvdLab, dvdDirectory, myMusAudDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.MUSIC,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setDVDAdded);
                }
                bool setCDAdded = false;
                String cdLab = "CD Drive";
                if (cdromDirectory != null)
                {
                    msgs += addSyncroStandardPlanPlanRow(cdLab, cdromDirectory, dateDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.ALL_FILES,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setCDAdded);
                    msgs += addSyncroStandardPlanPlanRow(cdLab, cdromDirectory, myPicDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.IMAGES,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setCDAdded);
                    msgs += addSyncroStandardPlanPlanRow(cdLab, cdromDirectory, myMusVidDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.VIDEOS,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setCDAdded);
                    msgs += addSyncroStandardPlanPlanRow(cdLab, cdromDirectory, myMusAudDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.MUSIC,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setCDAdded);
                }
                bool setFlshCardAdded = false;
                String camLab = "Flash Card";
                if (cameraCardDirectory != null)
                {
                    msgs += addSyncroStandardPlanPlanRow(camLab, cameraCardDirectory, myPicDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.IMAGES,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setFlshCardAdded);
                    msgs += addSyncroStandardPlanPlanRow(camLab, cameraCardDirectory, myMusVidDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.VIDEOS,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setFlshCardAdded);
                    msgs += addSyncroStandardPlanPlanRow(camLab, cameraCardDirectory, myMusAudDir,
                        SyncroKnight.SYNC_MODE.SYNC, monitorType, SyncroKnight.FILTER_TYPES.MUSIC,
                        SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setFlshCardAdded);
                }

                bool setKeyRingAdded = false;
                String fdLab = "Flash Drive";
                if (keyRingDirectory != null)
                {
                    // keyRingDirectory is reassigned to the full destination. The later re-point
                    // query must search for this combined path, not the drive the user picked.
                    keyRingDirectory = Path.Combine(keyRingDirectory, remoteSubDirectory);
                    msgs += addSyncroStandardPlanPlanRow(fdLab, dateDir, keyRingDirectory, SyncroKnight.SYNC_MODE.SYNC, monitorType,
                        SyncroKnight.FILTER_TYPES.ALL_FILES, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME,
                        SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setKeyRingAdded);
                }
                bool setRemAdded = false;

                string remLab = "Remote Drive";
                if (remoteDirectory != null)
                {
                    remoteDirectory = Path.Combine(remoteDirectory, remoteSubDirectory);
                    // Only the remote set is BACKUP and keeps files "as is". The device sets use
                    // SYNC with a per-device sub-folder.
                    msgs += addSyncroStandardPlanPlanRow(remLab, dateDir, remoteDirectory, SyncroKnight.SYNC_MODE.BACKUP, monitorType, SyncroKnight.FILTER_TYPES.ALL_FILES, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.NONE_AS_IS, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setRemAdded);
                    msgs += addSyncroStandardPlanPlanRow(remLab, myPicDir, remoteDirectory, SyncroKnight.SYNC_MODE.BACKUP, monitorType, SyncroKnight.FILTER_TYPES.IMAGES, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.NONE_AS_IS, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setRemAdded);
                    msgs += addSyncroStandardPlanPlanRow(remLab, myMusVidDir, remoteDirectory, SyncroKnight.SYNC_MODE.BACKUP, monitorType, SyncroKnight.FILTER_TYPES.VIDEOS, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.NONE_AS_IS, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setRemAdded);
                    msgs += addSyncroStandardPlanPlanRow(remLab, myMusAudDir, remoteDirectory, SyncroKnight.SYNC_MODE.BACKUP, monitorType, SyncroKnight.FILTER_TYPES.MUSIC, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.NONE_AS_IS, SyncroKnight.PREPEND_FILE_DEFAULTS.NONE_AS_IS, ref setRemAdded);
                }
                syncroKnightDS1.SyncroKnightData.EndLoadData();
                gridControlSyncList.RefreshDataSource();
                MessageBox.Show(
                        "Following results from attempt to add default Plan Suite." + Environment.NewLine +
                        msgs + Environment.NewLine +
                        "You will be given the opprortunity to edit any Plans that were added"
                        );
                if (setRemAdded)
                {
                    msgs = "Sync Plans were automatically added to syncronize between Windows Directories and a Remote Hard Drive."
                       + Environment.NewLine + Environment.NewLine
                       + "The default remote drive was automatically set to: " + remoteDirectory + Environment.NewLine + Environment.NewLine
                       + "Please confirm the correct location of the Remote Hard Drive, if any." + Environment.NewLine
                       + "Make sure to 'Map the Newtork Drive'" + Environment.NewLine + Environment.NewLine
                       + "Yes - Leave as is (You can edit/delete at any time)" + Environment.NewLine
                       + "No - Set the Drive to the correct location.";
                    DialogResult mRes = MessageBox.Show(this, msgs, "Set Remote Hard Drive", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (mRes == DialogResult.No)
                    {
                        this.folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;

                        if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                        {
                            string tempDrive = folderBrowserDialog1.SelectedPath;
                            // DataViewRowState.Added limits the match to rows created in this pass
                            // and not yet accepted. This must run before the finally block's save,
                            // which accepts all changes and would leave nothing to match.
                            DataRow[] remRows = syncroKnightDS1.SyncroKnightData.Select("[Full Name To] = '" + escapeFilterValue(remoteDirectory) + "'", "", DataViewRowState.Added);
                            foreach (DataRow remRow in remRows)
                            {
                                remRow["Full Name To"] = tempDrive;
                            }

                        }
                    }

                }
                if (setDVDAdded)
                {
                    msgs = "Sync Plans were automatically added to syncronize between a DVD Drive and default Windows Media directories."
                       + Environment.NewLine + Environment.NewLine
                       + "The default drive was automatically set to: " + dvdDirectory + Environment.NewLine + Environment.NewLine
                       + "Please confirm the correct location of the DVD Drive, if any." + Environment.NewLine + Environment.NewLine
                       + "Yes  - Leave as is (You can edit/delete at any time)" + Environment.NewLine
                       + "No - Set the Drive to the correct location.";
                    DialogResult mRes = MessageBox.Show(this, msgs, "Set DVD Drive", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (mRes == DialogResult.No)
                    {
                        this.folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;

                        if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                        {
                            string tempDrive = folderBrowserDialog1.SelectedPath;
                            DataRow[] remRows = syncroKnightDS1.SyncroKnightData.Select("[Full Name From] = '" + escapeFilterValue(dvdDirectory) + "'", "", DataViewRowState.Added);
                            foreach (DataRow remRow in remRows)
                            {
                                remRow["Full Name From"] = tempDrive;
                            }
                        }
                    }

                }
                if (setCDAdded)
                {
                    msgs = "Sync Plans were automatically added to syncronize between a CD Rom Drive and default Windows Media directories."
                       + Environment.NewLine + Environment.NewLine
                       + "The default drive was automatically set to: " + cdromDirectory + Environment.NewLine + Environment.NewLine
                       + "Please confirm the correct location of the CD Rom Drive, if any." + Environment.NewLine + Environment.NewLine
                       + "Yes  - Leave as is (You can edit/delete at any time)" + Environment.NewLine
                       + "No - Set the Drive to the correct location.";
                    DialogResult mRes = MessageBox.Show(this, msgs, "Set CD Rom Drive", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (mRes == DialogResult.No)
                    {
                        this.folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;

                        if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                        {
                            string tempDrive = folderBrowserDialog1.SelectedPath;
                            DataRow[] remRows = syncroKnightDS1.SyncroKnightData.Select("[Full Name From] = '" + escapeFilterValue(cdromDirectory) + "'", "", DataViewRowState.Added);
                            foreach (DataRow remRow in remRows)
                            {
                                remRow["Full Name From"] = tempDrive;
                            }
                        }
                    }
                }
                if (setFlshCardAdded)
                {
                    msgs = "Sync Plans were automatically added to syncronize between a Flash Card and default Windows Media directories."
                       + Environment.NewLine + Environment.NewLine
                       + "The default drive was automatically set to: " + cameraCardDirectory + Environment.NewLine + Environment.NewLine
                       + "Please confirm the correct location of the Flash Card, if any." + Environment.NewLine + Environment.NewLine
                       + "Yes  - Leave as is (You can edit/delete at any time)" + Environment.NewLine
                       + "No - Set the Drive to the correct location. (Please insert the Flash Card to verify the correct location)";
                    DialogResult mRes = MessageBox.Show(this, msgs, "Set Flash Card Drive", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (mRes == DialogResult.No)
                    {
                        this.folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;

                        if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                        {
                            string tempDrive = folderBrowserDialog1.SelectedPath;
                            DataRow[] remRows = syncroKnightDS1.SyncroKnightData.Select("[Full Name From] = '" + escapeFilterValue(cameraCardDirectory) + "'", "", DataViewRowState.Added);
                            foreach (DataRow remRow in remRows)
                            {
                                remRow["Full Name From"] = tempDrive;
                            }
                        }
                    }
                }


                if (setKeyRingAdded)
                {
                    msgs = "Sync Plans were automatically added to syncronize between My Documents and a Flash Drive."
                       + Environment.NewLine + Environment.NewLine
                       + "The default drive was automatically set to: " + keyRingDirectory + Environment.NewLine + Environment.NewLine
                       + "Please confirm the correct location of the Flash Drive, if any." + Environment.NewLine + Environment.NewLine
                       + "Yes  - Leave as is (You can edit/delete at any time)" + Environment.NewLine
                       + "No - Set the Drive to the correct location. (Please insert the Flash Drive to verify the correct location)";
                    DialogResult mRes = MessageBox.Show(this, msgs, "Set Flash Drive", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (mRes == DialogResult.No)
                    {
                        this.folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;

                        if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                        {
                            string tempDrive = folderBrowserDialog1.SelectedPath;
                            DataRow[] remRows = syncroKnightDS1.SyncroKnightData.Select("[Full Name To] = '" + escapeFilterValue(keyRingDirectory) + "'", "", DataViewRowState.Added);
                            foreach (DataRow remRow in remRows)
                            {
                                remRow["Full Name To"] = tempDrive;
                            }

                        }
                    }

                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
            finally
            {
                saveSyncLists();
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Adds one standard plan unless its From/To pair or its "&lt;device&gt; &lt;FILTER&gt;"
        /// name already exists. Returns one line for the summary message. setAdded is only ever set
        /// to true, so across several calls it records whether any row was added.
        /// </summary>
        private string addSyncroStandardPlanPlanRow(string planName, string fullNameFrom, string fullNameTo,
            SyncroKnight.SYNC_MODE mode, SyncroKnight.MONITOR_TYPES monitorType, SyncroKnight.FILTER_TYPES filterType,
            SyncroKnight.DEFAULT_TRANSFER_DIRECTORY defaultTrasnferSubDirectory, SyncroKnight.PREPEND_FILE_DEFAULTS prependFileAction,
            ref bool setAdded)
        {
            try
            {
                if (syncroKnightDS1.SyncroKnightData.FindByFull_Name_FromFull_Name_To(fullNameFrom, fullNameTo) != null)
                    return string.Format("Primary key exists {0}\t{1} - not adding{2}", fullNameFrom, fullNameTo, Environment.NewLine);
                // Example: planName "CD Drive" with IMAGES gives "CD Drive IMAGES". This name is
                // also what the uniqueness check tests.
                string name = string.Format("{0} {1}", planName, filterType);
                DataRow[] rows = syncroKnightDS1.SyncroKnightData.Select(string.Format("[Plan Name] = '{0}'", escapeFilterValue(name)));
                if (rows != null && rows.Length > 0)
                {
                    if (rows[0]["Plan Name"].Equals(name))
                        return string.Format("Plan Name {0} exists - not adding{1}", name, Environment.NewLine);
                }
                SyncroKnightDS.SyncroKnightDataRow row = syncroKnightDS1.SyncroKnightData.NewSyncroKnightDataRow();
                row.Filter = filterType.ToString();
                row.Full_Name_From = fullNameFrom;
                row.Full_Name_To = fullNameTo;
                row.Plan_Name = name;
                row.Mode = mode.ToString();
                row.Monitor = monitorType.ToString();
                row.Default_Directory = defaultTrasnferSubDirectory.ToString();
                row.Prepend_Names = prependFileAction.ToString();
                // The row is initialized before AddSyncroKnightDataRow, so the constraint check
                // sees the final Plan_Name and the normalized columns.
                InitSyncList(row, true);
                syncroKnightDS1.SyncroKnightData.AddSyncroKnightDataRow(row);
                setAdded = true;
                return planName + " added" + Environment.NewLine;
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
                return planName + " error not added- " + exception.Message + Environment.NewLine;
            }
        }

        /// <summary>
        /// Timers are stopped while the wizard is open and restarted in finally, so scheduled or
        /// automatic runs cannot start against a plan that is half edited. The list is saved even
        /// if the wizard is cancelled.
        /// </summary>
        public void newSyncPlan()
        {
            try
            {
                RaiseToggleAllTimersEvent(false);
                int garbage = 0;
                NewPlanWizard npw = getSetNewPlanWizard(ref garbage);
                SyncroKnightDS.SyncroKnightDataRow planRow = syncroKnightDS1.SyncroKnightData.NewSyncroKnightDataRow();
                SyncroKnightFTPDS.FTP_SettingsRow ftpRow = null;
                addEditSyncPlan(false, ref ftpRow, ref planRow, npw);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
            finally
            {
                saveSyncLists();
                RaiseToggleAllTimersEvent(true);
            }
        }

        public void newSyncPlan(SyncroKnightDS.SyncroKnightDataRow syncPlanRowTemplate)
        {
            try
            {
                RaiseToggleAllTimersEvent(false);
                int garbage = 0;
                NewPlanWizard npw = getSetNewPlanWizard(ref garbage);
                SyncroKnightDS.SyncroKnightDataRow planRow = syncroKnightDS1.SyncroKnightData.NewSyncroKnightDataRow();
                // Copies every column from the template, including the key columns, into a new
                // detached row. The template row itself is never changed.
                planRow.ItemArray = syncPlanRowTemplate.ItemArray;
                SyncroKnightFTPDS.FTP_SettingsRow ftpRow = syncroKnightFTPDS1.FTP_Settings.FindByAddressDirectory(planRow.Full_Name_To);
                npw.setPlanRowValues(planRow);
                npw.setFTPValues(ftpRow);
                addEditSyncPlan(false, ref ftpRow, ref planRow, npw);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
            finally
            {
                saveSyncLists();
                RaiseToggleAllTimersEvent(true);
            }
        }

        private enum TRANSFER_PLAN_ADD_EDIT_MODE
        {
            EDIT,
            NEW,
            TEMPLATE
        }

        public void editSyncPlan()
        {
            try
            {
                RaiseToggleAllTimersEvent(false);
                int defaultINdex = 0;
                NewPlanWizard npw = getSetNewPlanWizard(ref defaultINdex);
                SyncroKnightDS.SyncroKnightDataRow[] syncRows = this.getSelectedSyncRows();
                if (syncRows == null || syncRows.Length != 1)
                    return;
                SyncroKnightDS.SyncroKnightDataRow syncRow = syncRows[0];
                SyncroKnightFTPDS.FTP_SettingsRow ftpRow = syncroKnightFTPDS1.FTP_Settings.FindByAddressDirectory(syncRow.Full_Name_To);
                npw.setPlanRowValues(syncRow);
                npw.setFTPValues(ftpRow);
                addEditSyncPlan(true, ref ftpRow, ref syncRow, npw);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
            finally
            {
                saveSyncLists();
                RaiseToggleAllTimersEvent(true);
            }
        }

        /// <summary>
        /// Builds a wizard whose combos hold the same items as the grid editors, each preselected
        /// to its list's default index. defaultINdex ends up holding the last list's default.
        /// Because each call overwrites it, callers cannot rely on its value.
        /// </summary>
        private NewPlanWizard getSetNewPlanWizard(ref int defaultINdex)
        {
            bool testing = false;
            NewPlanWizard npw = new NewPlanWizard();

            int[] userList = null;
            getDriveTypeItems(out defaultINdex, out userList);
            npw.setDestinationButtonImages(imageCollectionDriveTypeLarger, userList);


            npw.FilterCombo.Properties.LargeImages = imageCollectionMediaType;
            ImageComboBoxItem[] fItms = getMediaFilterItems(out defaultINdex);
            foreach (ImageComboBoxItem cmbitm in fItms)
                npw.FilterCombo.Properties.Items.Add(cmbitm);
            if (!testing)
                ((ComboBoxEdit)npw.FilterCombo).SelectedIndex = defaultINdex;

            npw.PlanTypeCombo.Properties.LargeImages = imageCollectionPlanType;
            ImageComboBoxItem[] pItms = getPlanTypeItems(out defaultINdex);
            foreach (ImageComboBoxItem cmbitm in pItms)
                npw.PlanTypeCombo.Properties.Items.Add(cmbitm);
            if (!testing)
                ((ComboBoxEdit)npw.PlanTypeCombo).SelectedIndex = defaultINdex;

            npw.MonitorCombo.Properties.LargeImages = imageCollectionMonitor;
            ImageComboBoxItem[] mItms = getMonitorItems(out defaultINdex);
            foreach (ImageComboBoxItem cmbitm in mItms)
                npw.MonitorCombo.Properties.Items.Add(cmbitm);
            if (!testing)
                ((ComboBoxEdit)npw.MonitorCombo).SelectedIndex = defaultINdex;

            npw.DefaultDirectoryActionCombo.Properties.LargeImages = imageCollectionDefaultDirectoryActions;
            ImageComboBoxItem[] defListItms = getDefaultDirectoryTypeItems(out defaultINdex);
            foreach (ImageComboBoxItem cmbitm in defListItms)
                npw.DefaultDirectoryActionCombo.Properties.Items.Add(cmbitm);
            if (!testing)
                ((ComboBoxEdit)npw.DefaultDirectoryActionCombo).SelectedIndex = defaultINdex;

            npw.DefaultFileActionCombo.Properties.LargeImages = imageCollectionDefaultFileActions;
            ImageComboBoxItem[] fileNameItms = getDefaultFileTypeItems(out defaultINdex);
            foreach (ImageComboBoxItem cmbitm in fileNameItms)
                npw.DefaultFileActionCombo.Properties.Items.Add(cmbitm);
            if (!testing)
                ((ComboBoxEdit)npw.DefaultFileActionCombo).SelectedIndex = defaultINdex;

            npw.EncryptCombo.Properties.LargeImages = imageCollectionEncrypt;
            ImageComboBoxItem[] encryptItms = getEncryptItems(out defaultINdex);
            foreach (ImageComboBoxItem cmbitm in encryptItms)
                npw.EncryptCombo.Properties.Items.Add(cmbitm);
            if (!testing)
                ((ComboBoxEdit)npw.EncryptCombo).SelectedIndex = defaultINdex;
            return npw;

        }

        /// <summary>
        /// Shows the wizard and copies its values into the plan. New plans are added to the table,
        /// while edits change the row in place. A key clash shows a message and lets the user retry
        /// by re-opening the same wizard, recursively. The FTP row and the schedule are synced
        /// afterwards.
        /// </summary>
        private void addEditSyncPlan(bool editing, ref SyncroKnightFTPDS.FTP_SettingsRow ftpRow, ref SyncroKnightDS.SyncroKnightDataRow syncPlan, NewPlanWizard npw)
        {
            try
            {
                // Anything but OK leaves the plan untouched and adds nothing.
                if (npw.ShowDialog(this) != DialogResult.OK)
                    return;
                // The old monitor mode is recorded before the wizard values are copied. This lets
                // a plan leaving SCHEDULE mode have its appointments removed below.
                bool scheduleSpecified = syncPlan.Monitor == SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString();

                try
                {
                    syncPlan.Filter = npw.Filter;
                    syncPlan.Full_Name_From = npw.SourceDirectory;
                    syncPlan.Full_Name_To = npw.DestinationDirectory;
                    syncPlan.Plan_Name = npw.PlanName;
                    syncPlan.Mode = npw.Mode;
                    syncPlan.Monitor = npw.Monitor;
                    syncPlan.Default_Directory = npw.DefaultDirectoryAction;
                    syncPlan.Prepend_Names = npw.DefaultFileAction;
                    syncPlan.Encrypt = npw.Encrypt;
                    InitSyncList(syncPlan, true);
                    // AddSyncroKnightDataRow enforces the unique From/To key and plan name. It
                    // throws ConstraintException, handled below, on a duplicate.
                    if (!editing)
                        syncroKnightDS1.SyncroKnightData.AddSyncroKnightDataRow(syncPlan);
                }
                catch (ConstraintException exception)
                {
                    AppMate.HandleException(exception);
                    string msg = exception.Message;
                    // The clash is identified from the exception text. A message mentioning "Full
                    // Name To" means a duplicate From/To pair, and "Plan Name" means a duplicate
                    // name.
                    if (Regex.IsMatch(exception.Message, "Full Name To"))
                        msg = "Source " + npw.SourceDirectory + " and " + Environment.NewLine +
                            "Destination " + npw.DestinationDirectory + " combination ";
                    else if (Regex.IsMatch(exception.Message, "Plan Name"))
                        msg = "Plan Name " + npw.PlanName;
                    msg += " already exists." + Environment.NewLine +
                        "And must be unique!" + Environment.NewLine +
                        "Press OK to edit values." + Environment.NewLine +
                        "Cancel to abort";
                    DialogResult res = MessageBox.Show(this, msg, "Adjust?", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (res == DialogResult.OK)
                    {
                        // OK re-opens the wizard with the values the user entered. When the retry
                        // returns, execution continues below, so the FTP and schedule steps run
                        // again for this plan.
                        addEditSyncPlan(editing, ref ftpRow, ref syncPlan, npw);
                    }
                    else
                    {
                        return;
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }

                if (NetworkMate.isInternetPath(npw.DestinationDirectory))
                {
                    ftpRow = syncroKnightFTPDS1.FTP_Settings.FindByAddressDirectory(npw.FtpSettings.FTPAddressInitialDirectory);
                    // FTP settings are keyed by address plus initial directory. A new entry also
                    // rewrites the plan's destination to that key, so getFtpRow can find it later.
                    if (ftpRow == null)
                    {
                        ftpRow = syncroKnightFTPDS1.FTP_Settings.NewFTP_SettingsRow();
                        ftpRow.AddressDirectory = npw.FtpSettings.FTPAddressInitialDirectory;
                        syncPlan.Full_Name_To = npw.FtpSettings.FTPAddressInitialDirectory;
                        ftpRow.Address = npw.FtpSettings.FTPAddress;
                        syncroKnightFTPDS1.FTP_Settings.Rows.Add(ftpRow);
                    }
                    ftpRow.Address = npw.FtpSettings.FTPAddress;
                    ftpRow.Directory = npw.FtpSettings.InitialDirectory;
                    ftpRow.Port = npw.FtpSettings.Port;
                    ftpRow.User_Name = npw.FtpSettings.UserName;
                    ftpRow.Password = npw.FtpSettings.Passoword;
                }
                if (npw.Monitor == SyncroKnight.MONITOR_TYPES.SCHEDULE.ToString())
                {
                    setScheduleForPlan(syncPlan, true);
                }
                else
                {
                    // Appointments are only cleared when the plan was SCHEDULE before this edit.
                    // Other mode changes leave the scheduler alone.
                    if(scheduleSpecified)
                        setScheduleForPlan(syncPlan, false);
                }

            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// The finally block always calls EndLoadData and saves, so cancelling or a failure
        /// rewrites the file from current state. EndLoadData without BeginLoadData is harmless.
        /// </summary>
        public void deleteAllPlans()
        {
            try
            {
                if (MessageBox.Show(this, "Delete all Plans?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    syncroKnightDS1.SyncroKnightData.BeginLoadData();
                    this.syncroKnightDS1.Clear();
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
            finally
            {
                syncroKnightDS1.SyncroKnightData.EndLoadData();
                saveSyncLists();
            }
        }

        public void deleteSelectedPlan()
        {
            try
            {
                DialogResult res = MessageBox.Show(this, "Delete Selected Plan?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res != DialogResult.Yes)
                    return;
                syncroKnightDS1.SyncroKnightData.BeginLoadData();
                // Handles are taken before deletion, and each DeleteRow can shift later handles.
                // The list is always saved afterwards, even if the user cancels.
                int[] vars = this.gridViewSyncPlansList.GetSelectedRows();
                for (int off = 0; off < vars.Length; off++)
                {
                    this.gridViewSyncPlansList.DeleteRow(vars[off]);
                }
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
            finally
            {
                syncroKnightDS1.SyncroKnightData.EndLoadData();
                saveSyncLists();
            }
        }
        #endregion

        #region BackgroundWorker Management for Cancelling threads

        /// <summary>
        /// Asks every registered worker to cancel. It does not wait for them to finish.
        /// </summary>
        public void cancelBackgroundWorkers()
        {
            foreach (Object key in backgroundWorkerStore.Keys)
            {
                BackgroundWorkerExtended worker = (BackgroundWorkerExtended)backgroundWorkerStore[key];
                SyncroKnight.cancelBackGroundWorker(worker);
            }
        }

        public bool isBackgroundWorkersRunning()
        {
            foreach (Object key in backgroundWorkerStore.Keys)
            {
                BackgroundWorkerExtended worker = (BackgroundWorkerExtended)backgroundWorkerStore[key];
                if (worker.IsBusy)
                    return true;
            }
            return false;
        }

        public Hashtable getRegisteredWorkers()
        {
            return this.backgroundWorkerStore;
        }

        private Hashtable backgroundWorkerStore = new Hashtable();
        /// <summary>
        /// Workers are keyed by name, and only the first registration under a name is kept. Later
        /// workers with the same name are not tracked.
        /// </summary>
        public void registerBackgroundWorkers(BackgroundWorkerExtended worker, string workerUserName)
        {
            if (!backgroundWorkerStore.Contains(workerUserName))
                backgroundWorkerStore.Add(workerUserName, worker);
        }

        #endregion

        /// <summary>
        /// The combos are filled on Load rather than in the constructor, so the designer-set
        /// editors exist before items are added.
        /// </summary>
        void SyncListManager_Load(object sender, EventArgs e)
        {
            InitImageCombos();
            gridViewSyncPlansList.BestFitColumns();
        }

        public void checkRunFirstTime()
        {
            try
            {
                if (!SyncroKnightApp.Properties.Settings.Default.RunFirstAskToCreatePlanSuite)
                {
                    return;
                }

                // The first-run suite is offered only while there is at most one plan. With more
                // plans the prompt is switched off for good.
                if (PlanRowsCount > NUMBER_PLAN_ROWS_To_SHOW_WIZARD_DIALOGUE)
                {
                    SyncroKnightApp.Properties.Settings.Default.RunFirstAskToCreatePlanSuite = false;
                    return;
                }
                creatStandardPlanSuite();
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
        }

        #region Component Designer generated code

        private BackupSchedular backupSchedular;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControlSyncList;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewSyncPlansList;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandFrom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFullNameFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFullNameFrom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDriveFrom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colVolumeLabelFrom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDriveTypeFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxDriveTypes;
        private DevExpress.Utils.ImageCollection imageCollectionDriveTypeLarger;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandTo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFullNameTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFolderDialog;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDriveTo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colVolumeLabelTo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDriveTypeTo;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMonitor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxMonitor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxYesNo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSyncTime1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrependNames;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMode1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxPlanType;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumnPlanName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFilter;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxMediaFilters;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colWasReady;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditYesNoWorking;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumnFileCOunt;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxFilters;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditMonitor;
        private DevExpress.Utils.ToolTipController toolTipControllerPlans;
        private SyncroKnightDS syncroKnightDS1;
        private DevExpress.Utils.ImageCollection imageCollectionMediaType;
        private DevExpress.Utils.ImageCollection imageCollectionMonitor;
        private DevExpress.Utils.ImageCollection imageCollectionPlanType;
        private SyncroKnightFTPDS syncroKnightFTPDS1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxDefaultDirectoryAction;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxFileNamePrependActions;
        private DevExpress.Utils.ImageCollection imageCollectionDefaultFileActions;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxEncrypt;
        private DevExpress.Utils.ImageCollection imageCollectionEncrypt;
        private DevExpress.Utils.ImageCollection imageCollectionDefaultDirectoryActions;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxFullName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn3;
        private DevExpress.Utils.ImageCollection imageCollectionStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxStstus;

        /// <summary>
        /// Only the designer container is disposed. The scheduler subscriptions remain.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanManager));
            this.gridControlSyncList = new DevExpress.XtraGrid.GridControl();
            this.syncroKnightDS1 = new SyncroKnightApp.Utilities.DataSets.SyncroKnightDS();
            this.gridViewSyncPlansList = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBandFrom = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colFullNameFrom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBoxFullName = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionDriveTypeLarger = new DevExpress.Utils.ImageCollection(this.components);
            this.colDriveFrom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colVolumeLabelFrom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDriveTypeFrom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBoxDriveTypes = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridBandTo = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colFullNameTo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDriveTo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colVolumeLabelTo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDriveTypeTo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandedGridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBoxEncrypt = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionEncrypt = new DevExpress.Utils.ImageCollection(this.components);
            this.bandedGridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBoxDefaultDirectoryAction = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionDefaultDirectoryActions = new DevExpress.Utils.ImageCollection(this.components);
            this.colPrependNames = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBoxFileNamePrependActions = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionDefaultFileActions = new DevExpress.Utils.ImageCollection(this.components);
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colMonitor = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBoxMonitor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionMonitor = new DevExpress.Utils.ImageCollection(this.components);
            this.bandedGridColumnPlanName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMode1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBoxPlanType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionPlanType = new DevExpress.Utils.ImageCollection(this.components);
            this.colFilter = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBoxMediaFilters = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionMediaType = new DevExpress.Utils.ImageCollection(this.components);
            this.colWasReady = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemCheckEditYesNoWorking = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSyncTime1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumnFileCOunt = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBoxStstus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionStatus = new DevExpress.Utils.ImageCollection(this.components);
            this.colProgress = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemComboBoxFilters = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBoxYesNo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBoxMode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckEditMode = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemButtonEditFolderDialog = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEditMonitor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemButtonEditFullNameFrom = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.toolTipControllerPlans = new DevExpress.Utils.ToolTipController(this.components);
            this.syncroKnightFTPDS1 = new SyncroKnightApp.Utilities.DataSets.SyncroKnightFTPDS();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSyncList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncroKnightDS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSyncPlansList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFullName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionDriveTypeLarger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxDriveTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxEncrypt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionEncrypt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxDefaultDirectoryAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionDefaultDirectoryActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFileNamePrependActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionDefaultFileActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxPlanType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionPlanType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxMediaFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionMediaType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditYesNoWorking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStstus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxYesNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFolderDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFullNameFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncroKnightFTPDS1)).BeginInit();
            this.SuspendLayout();

            this.gridControlSyncList.DataMember = "SyncroKnightData";
            this.gridControlSyncList.DataSource = this.syncroKnightDS1;
            this.gridControlSyncList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlSyncList.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlSyncList.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlSyncList.EmbeddedNavigator.Name = "";
            this.gridControlSyncList.FormsUseDefaultLookAndFeel = false;
            this.gridControlSyncList.Location = new System.Drawing.Point(0, 0);
            this.gridControlSyncList.MainView = this.gridViewSyncPlansList;
            this.gridControlSyncList.Name = "gridControlSyncList";
            this.gridControlSyncList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxFilters,
            this.repositoryItemComboBoxYesNo,
            this.repositoryItemProgressBar1,
            this.repositoryItemComboBoxMode,
            this.repositoryItemCheckEditMode,
            this.repositoryItemMemoEdit1,
            this.repositoryItemPictureEdit1,
            this.repositoryItemImageComboBoxDriveTypes,
            this.repositoryItemButtonEditFolderDialog,
            this.repositoryItemImageComboBoxMediaFilters,
            this.repositoryItemCheckEditYesNoWorking,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEditMonitor,
            this.repositoryItemImageComboBoxMonitor,
            this.repositoryItemButtonEditFullNameFrom,
            this.repositoryItemImageComboBoxPlanType,
            this.repositoryItemImageComboBoxDefaultDirectoryAction,
            this.repositoryItemImageComboBoxFileNamePrependActions,
            this.repositoryItemImageComboBoxEncrypt,
            this.repositoryItemImageEdit1,
            this.repositoryItemImageComboBoxFullName,
            this.repositoryItemImageComboBoxStstus});
            this.gridControlSyncList.Size = new System.Drawing.Size(1280, 1024);
            this.gridControlSyncList.TabIndex = 5;
            this.gridControlSyncList.ToolTipController = this.toolTipControllerPlans;
            this.gridControlSyncList.UseEmbeddedNavigator = true;
            this.gridControlSyncList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSyncPlansList});

            this.syncroKnightDS1.DataSetName = "SyncroKnightDS";
            this.syncroKnightDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            this.gridViewSyncPlansList.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewSyncPlansList.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewSyncPlansList.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandFrom,
            this.gridBandTo,
            this.gridBand4,
            this.gridBand1,
            this.gridBand3});
            this.gridViewSyncPlansList.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colFullNameFrom,
            this.colFullNameTo,
            this.colVolumeLabelTo,
            this.colDriveTo,
            this.colDriveTypeTo,
            this.colVolumeLabelFrom,
            this.colDriveFrom,
            this.colDriveTypeFrom,
            this.colMonitor,
            this.colWasReady,
            this.colFilter,
            this.colProgress,
            this.colPrependNames,
            this.colMode1,
            this.colSyncTime1,
            this.bandedGridColumnPlanName,
            this.bandedGridColumnFileCOunt,
            this.bandedGridColumn1,
            this.bandedGridColumn2,
            this.bandedGridColumn3});
            this.gridViewSyncPlansList.CustomizationFormBounds = new System.Drawing.Rectangle(1649, 298, 225, 230);
            this.gridViewSyncPlansList.GridControl = this.gridControlSyncList;
            this.gridViewSyncPlansList.Name = "gridViewSyncPlansList";
            this.gridViewSyncPlansList.OptionsBehavior.Editable = false;
            this.gridViewSyncPlansList.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewSyncPlansList.OptionsView.ShowGroupPanel = false;
            this.gridViewSyncPlansList.RowCountChanged += new System.EventHandler(this.gridViewSyncList_RowCountChanged);
            this.gridViewSyncPlansList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewSyncList_ValidateRow);

            this.gridBandFrom.Caption = "From";
            this.gridBandFrom.Columns.Add(this.colFullNameFrom);
            this.gridBandFrom.Columns.Add(this.colDriveFrom);
            this.gridBandFrom.Columns.Add(this.colVolumeLabelFrom);
            this.gridBandFrom.Columns.Add(this.colDriveTypeFrom);
            this.gridBandFrom.Name = "gridBandFrom";
            this.gridBandFrom.Width = 151;

            this.colFullNameFrom.Caption = "Full Name From";
            this.colFullNameFrom.ColumnEdit = this.repositoryItemImageComboBoxFullName;
            this.colFullNameFrom.FieldName = "Full Name From";
            this.colFullNameFrom.Name = "colFullNameFrom";
            this.colFullNameFrom.Visible = true;
            this.colFullNameFrom.Width = 151;

            this.repositoryItemImageComboBoxFullName.AutoHeight = false;
            this.repositoryItemImageComboBoxFullName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxFullName.LargeImages = this.imageCollectionDriveTypeLarger;
            this.repositoryItemImageComboBoxFullName.Name = "repositoryItemImageComboBoxFullName";

            this.imageCollectionDriveTypeLarger.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollectionDriveTypeLarger.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionDriveTypeLarger.ImageStream")));

            this.colDriveFrom.Caption = "Drive From";
            this.colDriveFrom.FieldName = "Drive From";
            this.colDriveFrom.Name = "colDriveFrom";
            this.colDriveFrom.OptionsColumn.AllowEdit = false;
            this.colDriveFrom.Width = 120;

            this.colVolumeLabelFrom.Caption = "Volume Label From";
            this.colVolumeLabelFrom.FieldName = "Volume Label From";
            this.colVolumeLabelFrom.Name = "colVolumeLabelFrom";
            this.colVolumeLabelFrom.OptionsColumn.AllowEdit = false;
            this.colVolumeLabelFrom.Width = 110;

            this.colDriveTypeFrom.Caption = "Drive Type From";
            this.colDriveTypeFrom.ColumnEdit = this.repositoryItemImageComboBoxDriveTypes;
            this.colDriveTypeFrom.FieldName = "Drive Type From";
            this.colDriveTypeFrom.Name = "colDriveTypeFrom";
            this.colDriveTypeFrom.OptionsColumn.AllowEdit = false;
            this.colDriveTypeFrom.Width = 82;

            this.repositoryItemImageComboBoxDriveTypes.AutoHeight = false;
            this.repositoryItemImageComboBoxDriveTypes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxDriveTypes.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBoxDriveTypes.Name = "repositoryItemImageComboBoxDriveTypes";
            this.repositoryItemImageComboBoxDriveTypes.SmallImages = this.imageCollectionDriveTypeLarger;

            this.gridBandTo.Caption = "To";
            this.gridBandTo.Columns.Add(this.colFullNameTo);
            this.gridBandTo.Columns.Add(this.colDriveTo);
            this.gridBandTo.Columns.Add(this.colVolumeLabelTo);
            this.gridBandTo.Columns.Add(this.colDriveTypeTo);
            this.gridBandTo.Name = "gridBandTo";
            this.gridBandTo.Width = 114;

            this.colFullNameTo.Caption = "Full Name To";
            this.colFullNameTo.ColumnEdit = this.repositoryItemImageComboBoxFullName;
            this.colFullNameTo.FieldName = "Full Name To";
            this.colFullNameTo.Name = "colFullNameTo";
            this.colFullNameTo.Visible = true;
            this.colFullNameTo.Width = 114;

            this.colDriveTo.Caption = "Drive To";
            this.colDriveTo.FieldName = "Drive To";
            this.colDriveTo.Name = "colDriveTo";
            this.colDriveTo.OptionsColumn.AllowEdit = false;
            this.colDriveTo.Width = 98;

            this.colVolumeLabelTo.Caption = "Volume Label To";
            this.colVolumeLabelTo.FieldName = "Volume Label To";
            this.colVolumeLabelTo.Name = "colVolumeLabelTo";
            this.colVolumeLabelTo.OptionsColumn.AllowEdit = false;
            this.colVolumeLabelTo.Width = 123;

            this.colDriveTypeTo.Caption = "Drive Type To";
            this.colDriveTypeTo.ColumnEdit = this.repositoryItemImageComboBoxDriveTypes;
            this.colDriveTypeTo.FieldName = "Drive Type To";
            this.colDriveTypeTo.Name = "colDriveTypeTo";
            this.colDriveTypeTo.OptionsColumn.AllowEdit = false;
            this.colDriveTypeTo.Width = 82;

            this.gridBand4.Caption = "Options";
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.Visible = false;
            this.gridBand4.Width = 59;

            this.gridBand1.Caption = "Advanced";
            this.gridBand1.Columns.Add(this.bandedGridColumn2);
            this.gridBand1.Columns.Add(this.bandedGridColumn1);
            this.gridBand1.Columns.Add(this.colPrependNames);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 256;

            this.bandedGridColumn2.Caption = "Encrypt";
            this.bandedGridColumn2.ColumnEdit = this.repositoryItemImageComboBoxEncrypt;
            this.bandedGridColumn2.FieldName = "Encrypt";
            this.bandedGridColumn2.Name = "bandedGridColumn2";
            this.bandedGridColumn2.Visible = true;
            this.bandedGridColumn2.Width = 82;

            this.repositoryItemImageComboBoxEncrypt.AutoHeight = false;
            this.repositoryItemImageComboBoxEncrypt.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxEncrypt.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBoxEncrypt.LargeImages = this.imageCollectionEncrypt;
            this.repositoryItemImageComboBoxEncrypt.Name = "repositoryItemImageComboBoxEncrypt";

            this.imageCollectionEncrypt.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollectionEncrypt.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionEncrypt.ImageStream")));

            this.bandedGridColumn1.Caption = "Directory Action";
            this.bandedGridColumn1.ColumnEdit = this.repositoryItemImageComboBoxDefaultDirectoryAction;
            this.bandedGridColumn1.FieldName = "Default Directory";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.Visible = true;
            this.bandedGridColumn1.Width = 107;

            this.repositoryItemImageComboBoxDefaultDirectoryAction.AutoHeight = false;
            this.repositoryItemImageComboBoxDefaultDirectoryAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxDefaultDirectoryAction.LargeImages = this.imageCollectionDefaultDirectoryActions;
            this.repositoryItemImageComboBoxDefaultDirectoryAction.Name = "repositoryItemImageComboBoxDefaultDirectoryAction";

            this.imageCollectionDefaultDirectoryActions.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollectionDefaultDirectoryActions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionDefaultDirectoryActions.ImageStream")));

            this.colPrependNames.Caption = "File Action";
            this.colPrependNames.ColumnEdit = this.repositoryItemImageComboBoxFileNamePrependActions;
            this.colPrependNames.FieldName = "Prepend Names";
            this.colPrependNames.Name = "colPrependNames";
            this.colPrependNames.ToolTip = "File Name Prepend";
            this.colPrependNames.Visible = true;
            this.colPrependNames.Width = 67;

            this.repositoryItemImageComboBoxFileNamePrependActions.AutoHeight = false;
            this.repositoryItemImageComboBoxFileNamePrependActions.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxFileNamePrependActions.LargeImages = this.imageCollectionDefaultFileActions;
            this.repositoryItemImageComboBoxFileNamePrependActions.Name = "repositoryItemImageComboBoxFileNamePrependActions";

            this.imageCollectionDefaultFileActions.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollectionDefaultFileActions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionDefaultFileActions.ImageStream")));

            this.gridBand3.Caption = "Details";
            this.gridBand3.Columns.Add(this.colMonitor);
            this.gridBand3.Columns.Add(this.bandedGridColumnPlanName);
            this.gridBand3.Columns.Add(this.colMode1);
            this.gridBand3.Columns.Add(this.colFilter);
            this.gridBand3.Columns.Add(this.colWasReady);
            this.gridBand3.Columns.Add(this.colSyncTime1);
            this.gridBand3.Columns.Add(this.bandedGridColumnFileCOunt);
            this.gridBand3.Columns.Add(this.bandedGridColumn3);
            this.gridBand3.Columns.Add(this.colProgress);
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.Width = 533;

            this.colMonitor.Caption = "Monitor";
            this.colMonitor.ColumnEdit = this.repositoryItemImageComboBoxMonitor;
            this.colMonitor.FieldName = "Monitor";
            this.colMonitor.Name = "colMonitor";
            this.colMonitor.Visible = true;
            this.colMonitor.Width = 55;

            this.repositoryItemImageComboBoxMonitor.AutoHeight = false;
            this.repositoryItemImageComboBoxMonitor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxMonitor.LargeImages = this.imageCollectionMonitor;
            this.repositoryItemImageComboBoxMonitor.Name = "repositoryItemImageComboBoxMonitor";

            this.imageCollectionMonitor.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollectionMonitor.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionMonitor.ImageStream")));

            this.bandedGridColumnPlanName.Caption = "Plan Name";
            this.bandedGridColumnPlanName.FieldName = "Plan Name";
            this.bandedGridColumnPlanName.Name = "bandedGridColumnPlanName";
            this.bandedGridColumnPlanName.Visible = true;
            this.bandedGridColumnPlanName.Width = 52;

            this.colMode1.Caption = "Plan Type";
            this.colMode1.ColumnEdit = this.repositoryItemImageComboBoxPlanType;
            this.colMode1.FieldName = "Mode";
            this.colMode1.Name = "colMode1";
            this.colMode1.OptionsColumn.AllowEdit = false;
            this.colMode1.Visible = true;
            this.colMode1.Width = 59;

            this.repositoryItemImageComboBoxPlanType.AutoHeight = false;
            this.repositoryItemImageComboBoxPlanType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxPlanType.LargeImages = this.imageCollectionPlanType;
            this.repositoryItemImageComboBoxPlanType.Name = "repositoryItemImageComboBoxPlanType";

            this.imageCollectionPlanType.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollectionPlanType.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionPlanType.ImageStream")));

            this.colFilter.Caption = "Filter";
            this.colFilter.ColumnEdit = this.repositoryItemImageComboBoxMediaFilters;
            this.colFilter.FieldName = "Filter";
            this.colFilter.Name = "colFilter";
            this.colFilter.Visible = true;
            this.colFilter.Width = 46;

            this.repositoryItemImageComboBoxMediaFilters.AutoHeight = false;
            this.repositoryItemImageComboBoxMediaFilters.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxMediaFilters.LargeImages = this.imageCollectionMediaType;
            this.repositoryItemImageComboBoxMediaFilters.Name = "repositoryItemImageComboBoxMediaFilters";

            this.imageCollectionMediaType.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollectionMediaType.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionMediaType.ImageStream")));

            this.colWasReady.Caption = "Ready?";
            this.colWasReady.ColumnEdit = this.repositoryItemCheckEditYesNoWorking;
            this.colWasReady.FieldName = "Was Ready";
            this.colWasReady.Name = "colWasReady";
            this.colWasReady.OptionsColumn.AllowEdit = false;
            this.colWasReady.Width = 79;

            this.repositoryItemCheckEditYesNoWorking.AutoHeight = false;
            this.repositoryItemCheckEditYesNoWorking.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditYesNoWorking.Name = "repositoryItemCheckEditYesNoWorking";
            this.repositoryItemCheckEditYesNoWorking.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEditYesNoWorking.PictureChecked")));
            this.repositoryItemCheckEditYesNoWorking.PictureGrayed = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEditYesNoWorking.PictureGrayed")));
            this.repositoryItemCheckEditYesNoWorking.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEditYesNoWorking.PictureUnchecked")));
            this.repositoryItemCheckEditYesNoWorking.ValueChecked = "Y";
            this.repositoryItemCheckEditYesNoWorking.ValueUnchecked = "N";

            this.colSyncTime1.Caption = "Latest Transfer";
            this.colSyncTime1.DisplayFormat.FormatString = "g";
            this.colSyncTime1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colSyncTime1.FieldName = "Sync Time";
            this.colSyncTime1.Name = "colSyncTime1";
            this.colSyncTime1.OptionsColumn.AllowEdit = false;
            this.colSyncTime1.Visible = true;
            this.colSyncTime1.Width = 55;

            this.bandedGridColumnFileCOunt.Caption = "File Count";
            this.bandedGridColumnFileCOunt.FieldName = "File Count";
            this.bandedGridColumnFileCOunt.Name = "bandedGridColumnFileCOunt";
            this.bandedGridColumnFileCOunt.Visible = true;

            this.bandedGridColumn3.Caption = "Status";
            this.bandedGridColumn3.ColumnEdit = this.repositoryItemImageComboBoxStstus;
            this.bandedGridColumn3.FieldName = "Completion Mode";
            this.bandedGridColumn3.Name = "bandedGridColumn3";
            this.bandedGridColumn3.Visible = true;

            this.repositoryItemImageComboBoxStstus.AutoHeight = false;
            this.repositoryItemImageComboBoxStstus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxStstus.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBoxStstus.LargeImages = this.imageCollectionStatus;
            this.repositoryItemImageComboBoxStstus.Name = "repositoryItemImageComboBoxStstus";

            this.imageCollectionStatus.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollectionStatus.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionStatus.ImageStream")));

            this.colProgress.Caption = "Progress";
            this.colProgress.ColumnEdit = this.repositoryItemProgressBar1;
            this.colProgress.FieldName = "Progress";
            this.colProgress.Name = "colProgress";
            this.colProgress.OptionsColumn.AllowEdit = false;
            this.colProgress.Visible = true;
            this.colProgress.Width = 116;

            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            this.repositoryItemProgressBar1.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.repositoryItemProgressBar1.Step = 1;

            this.repositoryItemComboBoxFilters.AutoHeight = false;
            this.repositoryItemComboBoxFilters.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxFilters.Name = "repositoryItemComboBoxFilters";

            this.repositoryItemComboBoxYesNo.AutoHeight = false;
            this.repositoryItemComboBoxYesNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxYesNo.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.repositoryItemComboBoxYesNo.Name = "repositoryItemComboBoxYesNo";

            this.repositoryItemComboBoxMode.AutoHeight = false;
            this.repositoryItemComboBoxMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxMode.Items.AddRange(new object[] {
            "SYNC",
            "MOVE",
            "BACKUP"});
            this.repositoryItemComboBoxMode.Name = "repositoryItemComboBoxMode";

            this.repositoryItemCheckEditMode.AutoHeight = false;
            this.repositoryItemCheckEditMode.Name = "repositoryItemCheckEditMode";

            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";

            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";

            this.repositoryItemButtonEditFolderDialog.AutoHeight = false;
            this.repositoryItemButtonEditFolderDialog.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left, "Dir", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Click to select To directory"),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up, "FTP", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Click to choose FTP Settings")});
            this.repositoryItemButtonEditFolderDialog.Name = "repositoryItemButtonEditFolderDialog";

            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";

            this.repositoryItemCheckEditMonitor.AutoHeight = false;
            this.repositoryItemCheckEditMonitor.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditMonitor.Name = "repositoryItemCheckEditMonitor";
            this.repositoryItemCheckEditMonitor.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEditMonitor.PictureChecked")));
            this.repositoryItemCheckEditMonitor.PictureGrayed = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEditMonitor.PictureGrayed")));
            this.repositoryItemCheckEditMonitor.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEditMonitor.PictureUnchecked")));
            this.repositoryItemCheckEditMonitor.ValueChecked = "Auto";
            this.repositoryItemCheckEditMonitor.ValueGrayed = "Schedule";
            this.repositoryItemCheckEditMonitor.ValueUnchecked = "Manual";

            this.repositoryItemButtonEditFullNameFrom.AutoHeight = false;
            this.repositoryItemButtonEditFullNameFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditFullNameFrom.Name = "repositoryItemButtonEditFullNameFrom";

            this.repositoryItemImageEdit1.AutoHeight = false;
            this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageEdit1.Images = this.imageCollectionDriveTypeLarger;
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            this.repositoryItemImageEdit1.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.repositoryItemImageEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;

            this.toolTipControllerPlans.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipControllerPlans.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipControllerPlans_GetActiveObjectInfo);
            this.toolTipControllerPlans.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipControllerPlans_BeforeShow);

            this.syncroKnightFTPDS1.DataSetName = "SyncroKnightFTPDS";
            this.syncroKnightFTPDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlSyncList);
            this.Name = "PlanManager";
            this.Size = new System.Drawing.Size(1280, 1024);
            this.toolTipControllerPlans.SetSuperTip(this, null);
            this.Load += new System.EventHandler(this.SyncListManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSyncList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncroKnightDS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSyncPlansList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFullName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionDriveTypeLarger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxDriveTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxEncrypt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionEncrypt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxDefaultDirectoryAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionDefaultDirectoryActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFileNamePrependActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionDefaultFileActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxPlanType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionPlanType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxMediaFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionMediaType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditYesNoWorking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStstus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxYesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFolderDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFullNameFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncroKnightFTPDS1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
