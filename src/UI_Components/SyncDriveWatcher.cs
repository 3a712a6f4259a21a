/*
 * Detects when the drives of sync plans become available and tells subscribers once per arrival. A
 * 5-second timer only raises ReadyToScanPlansForSyncDriveDoWork; scanning starts when scanPlanList
 * is given a plan dataset and runs on a background worker, skipped while an earlier scan is busy.
 * The scan checks each sync plan's drives for readiness and expected volume labels, and
 * syncPlanStatus records which plans or label keys were already reported. Results travel as
 * progress reports, so SyncRemovableDriveReadyDoWork and
 * SyncRemovableDriveReadyNewVolumeLabelDoWork fire from the ProgressChanged handler rather than
 * inside the scan loop.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SyncroKnightApp.UI;
using SyncroKnightApp.Utilities.DataSets;
using SyncroKnightApp.Utilities.Interfaces;
using FortitudeITUtilities;
using SyncroKnightApp.Properties;
using SyncroKnightApp.Utilities.Managers.Transfer;

namespace SyncroKnightApp.UI_Components
{
  public class SyncDriveWatcher : DevExpress.XtraEditors.XtraUserControl, IBackGroundWorkerRegister
  {
    /// <summary>
    /// The timer always raises this event with a null ArgName.
    /// </summary>
    public class ReadyToScanPlansForSyncDriveEventArgs : System.EventArgs
    {

      private string ArgName;

      public ReadyToScanPlansForSyncDriveEventArgs(string ArgName)
      {
        this.ArgName = ArgName;
      }

      public string _ArgName
      {
        get
        {
          return ArgName;
        }
      }
    }

    public class SyncRemovableDriveReadyEventArgs : EventArgs
    {
      private SYNCData syncData;

      public SyncRemovableDriveReadyEventArgs(SYNCData syncData)
      {
        this.syncData = syncData;
      }

      public SYNCData SyncData
      {
        get
        {
          return syncData;
        }
      }
    }

    /// <summary>
    /// VolumeLabelTEMP carries the key the scan used for this report, built by
    /// checkVolumeLabelsMatch from the drives' current volume labels.
    /// </summary>
    public class SyncRemovableDriveReadyNewVolumeLabelEventArgs : EventArgs
    {
      private SYNCData syncData;
      private string message;
      private string volumeLabelTEMP;


      public SyncRemovableDriveReadyNewVolumeLabelEventArgs(SYNCData syncData, string message, string volumeLabelTEMP)
      {
        this.syncData = syncData;
        this.message = message;
        this.volumeLabelTEMP = volumeLabelTEMP;
      }

      public SYNCData SyncData
      {
        get
        {
          return syncData;
        }
      }

      public string VolumeLabelMessage
      {
        get
        {
          return message;
        }
      }

      public string VolumeLabelTEMP
      {
        get
        {
          return volumeLabelTEMP;
        }
      }
    }

    public delegate void ReadyToScanPlansForSyncDriveEventHandler(object sender, SyncDriveWatcher.ReadyToScanPlansForSyncDriveEventArgs e);

    public delegate void SyncRemovableDriveReadyEventHandler(object sender, SyncDriveWatcher.SyncRemovableDriveReadyEventArgs e);

    public delegate void SyncRemovableDriveReadyNewVolumeLabelEventHandler(object sender, SyncDriveWatcher.SyncRemovableDriveReadyNewVolumeLabelEventArgs e);

    /// <summary>
    /// Created in the constructor and recreated by scanPlanList only if null; its IsBusy flag keeps
    /// two scans from running at once.
    /// </summary>
    private FortitudeITUtilities.BackgroundWorkerExtended backgroundWorkerSyncWatcher = null;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer timerPortWatcher;
    /// <summary>
    /// Maps a plan name, or a key built from unexpected labels, to whether it was already reported
    /// as ready; written only by the scan. A report fires only when a key moves from absent or
    /// false to ready, and a plan's entry drops back to false on a scan where its drives are not
    /// both ready and no label differs.
    /// </summary>
    private Hashtable syncPlanStatus = new Hashtable();
    private static readonly object _ReadyToScanPlansForSyncDriveDoWork = new object();
    private static readonly object _SyncRemovableDriveReadyDoWork = new object();
    private static readonly object _SyncRemovableDriveReadyNewVolumeLabelDoWork = new object();
    /// <summary>
    /// Name-to-worker table filled through registerBackgroundWorkers; the cancel and busy checks
    /// below walk this table, not backgroundWorkerSyncWatcher directly.
    /// </summary>
    private Hashtable backgroundWorkerStore = new Hashtable();

    public SyncDriveWatcher()
    {
      InitializeComponent();
      backgroundWorkerSyncWatcherInit();
    }

    protected virtual void RaiseReadyToScanPlansForSyncDriveEvent(string ArgName)
    {

      SyncDriveWatcher.ReadyToScanPlansForSyncDriveEventHandler handler = (SyncDriveWatcher.ReadyToScanPlansForSyncDriveEventHandler)Events[_ReadyToScanPlansForSyncDriveDoWork];

      if ((handler != null))
      {
        SyncDriveWatcher.ReadyToScanPlansForSyncDriveEventArgs e = new ReadyToScanPlansForSyncDriveEventArgs(ArgName);
        handler(this, e);
      }
    }

    [Category("Behavior"), Description("Fires immediately after a...")]
    public event ReadyToScanPlansForSyncDriveEventHandler ReadyToScanPlansForSyncDriveDoWork
    {
      add
      {
        Events.AddHandler(_ReadyToScanPlansForSyncDriveDoWork, value);
      }
      remove
      {
        Events.RemoveHandler(_ReadyToScanPlansForSyncDriveDoWork, value);
      }
    }

    protected virtual void RaiseSyncRemovableDriveReadyEvent(SYNCData syncData)
    {
      SyncDriveWatcher.SyncRemovableDriveReadyEventHandler handler = (SyncDriveWatcher.SyncRemovableDriveReadyEventHandler)Events[_SyncRemovableDriveReadyDoWork];
      if ((handler != null))
      {
        SyncDriveWatcher.SyncRemovableDriveReadyEventArgs e = new SyncRemovableDriveReadyEventArgs(syncData);
        handler(this, e);
      }
    }

    [Category("Behavior"), Description("Fires immediately after a...")]
    public event SyncRemovableDriveReadyEventHandler SyncRemovableDriveReadyDoWork
    {
      add
      {
        Events.AddHandler(_SyncRemovableDriveReadyDoWork, value);
      }
      remove
      {
        Events.RemoveHandler(_SyncRemovableDriveReadyDoWork, value);
      }
    }

    protected virtual void RaiseSyncRemovableDriveReadyNewVolumeLabelEvent(SYNCData syncData, string message, string volumeLabelTEMP)
    {
      SyncDriveWatcher.SyncRemovableDriveReadyNewVolumeLabelEventHandler handler = (SyncDriveWatcher.SyncRemovableDriveReadyNewVolumeLabelEventHandler)Events[_SyncRemovableDriveReadyNewVolumeLabelDoWork];
      if ((handler != null))
      {
        SyncDriveWatcher.SyncRemovableDriveReadyNewVolumeLabelEventArgs e = new SyncRemovableDriveReadyNewVolumeLabelEventArgs(syncData, message, volumeLabelTEMP);
        handler(this, e);
      }
    }

    [Category("Behavior"), Description("Fires immediately after a...")]
    public event SyncRemovableDriveReadyNewVolumeLabelEventHandler SyncRemovableDriveReadyNewVolumeLabelDoWork
    {
      add
      {
        Events.AddHandler(_SyncRemovableDriveReadyNewVolumeLabelDoWork, value);
      }
      remove
      {
        Events.RemoveHandler(_SyncRemovableDriveReadyNewVolumeLabelDoWork, value);
      }
    }

    /// <summary>
    /// True while the timer is enabled; it says nothing about whether a scan is running on the
    /// worker.
    /// </summary>
    public bool SyncWatcherRunning
    {
      get
      {
        return timerPortWatcher.Enabled;
      }
    }

    public void stopSyncWatcher()
    {
      timerPortWatcher.Enabled = false;
    }

    public void startSyncWatcher()
    {
      timerPortWatcher.Enabled = true;
    }

    /// <summary>
    /// The tick does no scanning itself; a subscriber failure is logged and the timer keeps ticking
    /// every 5 seconds.
    /// </summary>
    private void timerPortWatcher_Tick(System.Object sender, System.EventArgs e)
    {
      try
      {
        RaiseReadyToScanPlansForSyncDriveEvent(null);
      }
      catch (Exception ex)
      {
        FortitudeITUtilities.AppMate.HandleException(ex);
      }
    }

    /// <summary>
    /// Unknown names are recorded as not ready before returning false, so the first call for a plan
    /// both answers and creates its entry.
    /// </summary>
    private bool planWasReady(string planName)
    {
      if ((syncPlanStatus.ContainsKey(planName)))
      {
        bool wasReady = System.Convert.ToBoolean(syncPlanStatus[planName]);
        return wasReady;
      }

      addPlanToStatusLog(planName, false);

      return false;
    }

    /// <summary>
    /// Inserts or overwrites, so repeated calls for one key keep only the last value.
    /// </summary>
    private void addPlanToStatusLog(string planName, bool wasReady)
    {
      if ((syncPlanStatus.ContainsKey(planName)))
      {
        syncPlanStatus[planName] = wasReady;
        return;
      }

      syncPlanStatus.Add(planName, wasReady);
    }

    /// <summary>
    /// A failed check makes the scan skip the row before any drive is queried, leaving its status
    /// entry unchanged.
    /// </summary>
    private bool isValidSyncTest(SyncroKnightDS.SyncroKnightDataRow planRow)
    {
      //DO NOT SCAN FOR signals from RECYCLED/DELETED plans
      if (planRow == null || planRow.RowState == System.Data.DataRowState.Detached)
      {
        return false;
      }

      //DO NOT SCAN FOR signals from BACKUP plans
      if (!PlanManager.isSyncPlan(planRow))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// When a scan is still running the request is dropped rather than queued; the dataset is then
    /// read on the worker thread while the caller continues.
    /// </summary>
    public void scanPlanList(SyncroKnightDS syncListClone)
    {
      try
      {
        if (backgroundWorkerSyncWatcher == null) backgroundWorkerSyncWatcherInit();

        if (!backgroundWorkerSyncWatcher.IsBusy)
          backgroundWorkerSyncWatcher.RunWorkerAsync(syncListClone);
      }
      catch (System.Exception ee)
      {
        AppMate.HandleException(ee);
      }
    }

    /// <summary>
    /// Runs on the worker thread, so it raises no events directly; both the first-time ready case
    /// and a drive with a new label go through reportProgressUpdate and reach subscribers in the
    /// ProgressChanged handler.
    /// </summary>
    private void syncWatcherScanPlans(SyncroKnightDS syncListClone, FortitudeITUtilities.BackgroundWorkerExtended worker)
    {
      try
      {
        bool syncPlanPreparingToStart;

        foreach (SyncroKnightDS.SyncroKnightDataRow planRow in syncListClone.SyncroKnightData.Rows)
        {
          syncPlanPreparingToStart = false;

          String planName = planRow.Plan_Name;
          try
          {
            if (!isValidSyncTest(planRow))
              continue;

            System.IO.DriveInfo driveInfoFrom = new System.IO.DriveInfo(planRow.Drive_From);
            System.IO.DriveInfo driveInfoTo = new System.IO.DriveInfo(planRow.Drive_To);
            string message = null;
            bool fromIsReady;
            bool toIsReady;
            // planName is passed by ref: when a ready drive's label differs from the stored one it
            // is replaced by the label-derived key, so the status log below tracks that inserted
            // drive instead of the plan.
            bool removableDriveInserted = checkVolumeLabelsMatch(planRow, driveInfoFrom, driveInfoTo, out message, ref planName, out fromIsReady, out toIsReady);

            if (fromIsReady && toIsReady)
            {

              SYNCData sYNCData = new SYNCData(planRow);


              // The new-label event goes through ReportProgress too, so its handlers run on the UI
              // thread.
              if (removableDriveInserted)//drive inserted into from/to path but not volume label match
              {
                bool wasReady = planWasReady(planName);
                // Only the first scan that sees this key reports it; the key is then held as true,
                // so the same labels are not reported again while that entry stays true.
                if (!wasReady)//NEW Drive not Synced yet
                {
                  addPlanToStatusLog(planName, true);
                  worker.reportProgressUpdate(new SyncRemovableDriveReadyNewVolumeLabelEventArgs(sYNCData, message, planName));
                }
              }
              else//DRIVE VOLUME LABELS ARE NUMBERED AS CONFIGURED...
              {
                bool wasReady = planWasReady(planName);
                // Plans not set to automatic monitoring are logged false and never reported, even
                // with both drives ready.
                if (!planRow.Monitor.Equals(UI.SyncroKnight.MONITOR_TYPES.AUTOMATIC.ToString()))
                {
                  syncPlanPreparingToStart = false;//do not sync-leave if un-monitored
                }
                else if (wasReady)
                {
                  syncPlanPreparingToStart = true;//preparing to sync but is already synced-NOT NEW
                }
                else
                {
                  syncPlanPreparingToStart = true;//preparing to sync for the first time
                  worker.reportProgressUpdate(sYNCData);
                }
                // Stored after the checks above, so an automatic plan stays true while both drives
                // remain ready and is reported once per arrival. Example: scans seeing ready,
                // ready, not ready, ready report on the first and fourth.
                addPlanToStatusLog(planName, syncPlanPreparingToStart);
              }
            }
            else
            {
              syncPlanPreparingToStart = false;
              addPlanToStatusLog(planName, syncPlanPreparingToStart);
            }
          }
          catch (Exception e)
          {
            // A failure on one plan is logged and the scan moves on; marking the key true keeps a
            // first-time report from being sent for it until a later scan sets it back to false.
            AppMate.HandleException(e);
            syncPlanPreparingToStart = true;
            addPlanToStatusLog(planName, syncPlanPreparingToStart);
          }
        }
      }
      catch (System.Exception e) { AppMate.HandleException(e); }
    }

    /// <summary>
    /// Sets both readiness flags and returns true when a ready drive's label differs from the
    /// plan's stored label. The anchored, escaped, IgnoreCase regex makes this a whole-string match
    /// ignoring case: stored Backup matches label BACKUP; a null stored label skips that side.
    /// Example: from label DATA matches, to label SPARE2 against stored SPARE1 gives true, one
    /// message line for the to drive, and planName DATASPARE2.
    /// </summary>
    private bool checkVolumeLabelsMatch(SyncroKnightDS.SyncroKnightDataRow planRow, System.IO.DriveInfo driveInfoFrom, System.IO.DriveInfo driveInfoTo, out string message, ref string planName, out bool fromIsReady, out bool toIsReady)
    {
      bool removableDriveInserted = false;
      message = null;
      String processingText = "";
      // A drive that is gone resolves to the drive that held its mount point, which is not the plan's drive.
      fromIsReady = driveInfoFrom.IsReady && driveInfoFrom.Name == planRow.Drive_From;
      toIsReady = driveInfoTo.IsReady && driveInfoTo.Name == planRow.Drive_To;
      if (fromIsReady && driveInfoFrom.VolumeLabel != null)
      {
        processingText = driveInfoFrom.VolumeLabel;
        if (!planRow.IsVolume_Label_FromNull() && !Regex.IsMatch(planRow.Volume_Label_From, "^" + Regex.Escape(driveInfoFrom.VolumeLabel) + "$", RegexOptions.IgnoreCase))
        {
          removableDriveInserted = true;
          message = "A new drive was inserted into " + driveInfoFrom.Name + " with name (Volume Label) of : " + driveInfoFrom.VolumeLabel;
        }
      }

      if (toIsReady && driveInfoTo.VolumeLabel != null)
      {
        processingText += driveInfoTo.VolumeLabel;
        if (!planRow.IsVolume_Label_ToNull() && !Regex.IsMatch(planRow.Volume_Label_To, "^" + Regex.Escape(driveInfoTo.VolumeLabel) + "$", RegexOptions.IgnoreCase))
        {
          removableDriveInserted = true;
          // message starts null, so a second mismatch is joined to the first with a newline while
          // a lone one has no leading newline.
          message += (message == null ? "" : System.Environment.NewLine) + "A new drive was inserted into " + driveInfoTo.Name + " with name (Volume Label) of : " + driveInfoTo.VolumeLabel;
        }
      }

      if (removableDriveInserted)
      {
        // When both current labels are empty the key falls back to the two full plan paths joined,
        // so a drive without a label still gets a key.
        if (!String.IsNullOrEmpty(processingText) && processingText.Length > 0)
          planName = processingText;
        else
          planName = planRow.Full_Name_To + planRow.Full_Name_From;
      }

      return removableDriveInserted;
    }

    /// <summary>
    /// Progress reporting is needed because every event reaches subscribers through
    /// ProgressChanged; with cancellation enabled, DoWork and ProgressChanged return early once
    /// CancellationPending is set.
    /// </summary>
    private void backgroundWorkerSyncWatcherInit()
    {
      backgroundWorkerSyncWatcher = new BackgroundWorkerExtended(this, Settings.Default.WorkerNameSyncRemovableDriveWatcher);
      backgroundWorkerSyncWatcher.WorkerReportsProgress = true;
      backgroundWorkerSyncWatcher.WorkerSupportsCancellation = true;
      backgroundWorkerSyncWatcher.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorkerSyncWatcher_ProgressChanged);
      backgroundWorkerSyncWatcher.DoWork += new DoWorkEventHandler(this.backgroundWorkerSyncWatcher_DoWork);
      backgroundWorkerSyncWatcher.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerSyncWatcher_RunWorkerCompleted);
    }

    private void backgroundWorkerSyncWatcher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      try
      {
        bool cancelled = e.Cancelled;
      }
      catch (System.Exception ee)
      {
        AppMate.HandleException(ee);
      }
    }

    /// <summary>
    /// An argument that is not a SyncroKnightDS is ignored, so the worker completes without
    /// scanning.
    /// </summary>
    void backgroundWorkerSyncWatcher_DoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        BackgroundWorkerExtended worker = sender as BackgroundWorkerExtended;
        if (worker.CancellationPending)
          return;

        if (e.Argument is SyncroKnightDS)
        {
          syncWatcherScanPlans(e.Argument as SyncroKnightDS, worker);
        }
      }
      catch (System.Exception ee)
      {
        AppMate.HandleException(ee);
      }
    }

    /// <summary>
    /// Start-type progress is ignored; update progress is dispatched by UserState type, a SYNCData
    /// becoming a ready event and label event args being re-raised with their own values. Any other
    /// progress type throws and is logged by the catch below.
    /// </summary>
    void backgroundWorkerSyncWatcher_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      try
      {
        BackgroundWorkerExtended worker = sender as BackgroundWorkerExtended;
        if (worker.CancellationPending)
          return;

        if (!BackgroundWorkerExtended.isStart(e.ProgressPercentage))
        {
          if (BackgroundWorkerExtended.isUpdate(e.ProgressPercentage))
          {
            if (e.UserState is SYNCData)
            {
              RaiseSyncRemovableDriveReadyEvent(e.UserState as SYNCData);
            }
            else if (e.UserState is SyncRemovableDriveReadyNewVolumeLabelEventArgs)
            {
              SyncRemovableDriveReadyNewVolumeLabelEventArgs newLabel = (SyncRemovableDriveReadyNewVolumeLabelEventArgs)e.UserState;
              RaiseSyncRemovableDriveReadyNewVolumeLabelEvent(newLabel.SyncData, newLabel.VolumeLabelMessage, newLabel.VolumeLabelTEMP);
            }
          }
          else
          {
            throw new System.InvalidOperationException("Unkown worker progress type");
          }
        }
      }
      catch (System.Exception ee)
      {
        AppMate.HandleException(ee);
      }
    }

    /// <summary>
    /// Cancels each registered worker through SyncroKnight.cancelBackGroundWorker; workers never
    /// registered are not touched.
    /// </summary>
    public void cancelBackgroundWorkers()
    {
      foreach (object key in backgroundWorkerStore.Keys)
      {

        BackgroundWorkerExtended worker = (BackgroundWorkerExtended)backgroundWorkerStore[key];
        SyncroKnight.cancelBackGroundWorker(worker);
      }
    }

    public bool isBackgroundWorkersRunning()
    {
      foreach (object key in backgroundWorkerStore.Keys)
      {

        BackgroundWorkerExtended worker = (BackgroundWorkerExtended)backgroundWorkerStore[key];
        if (worker.IsBusy)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Returns the table itself, so callers see later registrations.
    /// </summary>
    public System.Collections.Hashtable getRegisteredWorkers()
    {
      return backgroundWorkerStore;
    }

    /// <summary>
    /// A name already present keeps its first worker; later registrations under it are ignored.
    /// </summary>
    public void registerBackgroundWorkers(FortitudeITUtilities.BackgroundWorkerExtended worker, string workerUserName)
    {
      if (!backgroundWorkerStore.Contains(workerUserName))
        backgroundWorkerStore.Add(workerUserName, worker);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The timer is created disabled with a 5000 ms interval, so startSyncWatcher is needed before
    /// any scan request is raised.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.timerPortWatcher = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      this.timerPortWatcher.Interval = 5000;
      this.timerPortWatcher.Tick += new System.EventHandler(this.timerPortWatcher_Tick);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SyncDriveWatcher";
      this.ResumeLayout(false);
    }
  }
}
