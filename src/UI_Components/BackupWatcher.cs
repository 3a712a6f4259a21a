/*
 * Watches the source folders of automatically monitored backup plans and hands the files that
 * changed in them to subscribers in batches. addFileSystemWatchers builds FileSystemWatchers whose
 * Created, Changed and Renamed events arrive on the UI thread through this control and add
 * existing file paths to a queue without duplicates. startBackupWatcher enables a 10-second timer
 * whose tick passes a snapshot of the queue to WatchedFilesChangedDoWork and then removes those
 * entries. Watchers and timer are switched separately, so batches flow only after both
 * addFileSystemWatchers and startBackupWatcher have been called.
 */
using System;
using System.Collections;
using SyncroKnightApp.UI;
using SyncroKnightApp.Utilities.DataSets;
using System.ComponentModel;

namespace SyncroKnightApp.UI_Components
{
  public class BackupWatcher : DevExpress.XtraEditors.XtraUserControl
  {

    /// <summary>
    /// Carries one batch: the snapshot array of full file paths taken from the queue on a timer
    /// tick, in the order they were queued.
    /// </summary>
    public class WatchedFilesChangedEventArgs : System.EventArgs
    {
      private Array changedFileList;

      public WatchedFilesChangedEventArgs(Array changedFileList)
      {
        this.changedFileList = changedFileList;
      }

      public Array ChangedFileList
      {
        get
        {
          return changedFileList;
        }
      }
    }


    public delegate void WatchedFilesChangedEventHandler(object sender, BackupWatcher.WatchedFilesChangedEventArgs e);

    /// <summary>
    /// Holds only FileSystemWatcher instances, built by addFileSystemWatchers and disposed by
    /// stopFileSystemWatchers.
    /// </summary>
    private System.Collections.ArrayList fileSystemWatchers = new System.Collections.ArrayList();
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer timerPoleChangedFiles;
    private static readonly object _WatchedFilesChangedDoWork = new object();
    /// <summary>
    /// Pending full paths of changed files, kept distinct by addChangedFileToQueue; the tick
    /// handler removes entries only after reporting them.
    /// </summary>
    private Queue changedFiles = new Queue();
    /// <summary>
    /// Read in the tick's finally block to decide whether the timer restarts; it starts true, so
    /// nothing is polled before startBackupWatcher.
    /// </summary>
    private bool backupWatcherStopped = true;

    public BackupWatcher()
    {
      InitializeComponent();
      // The control is never placed on a form; its handle lets the watchers' SynchronizingObject post here.
      CreateHandle();
    }

    protected virtual void RaiseWatchedFilesChangedEvent(Array changedFileList)
    {

      BackupWatcher.WatchedFilesChangedEventHandler handler = (BackupWatcher.WatchedFilesChangedEventHandler)Events[_WatchedFilesChangedDoWork];

      if ((handler != null))
      {
        BackupWatcher.WatchedFilesChangedEventArgs e = new WatchedFilesChangedEventArgs(changedFileList);
        handler(this, e);
      }
    }

    [Category("Behavior"), Description("Fires immediately after the timer ticks --- sends current list of changed files(if any)...")]
    public event WatchedFilesChangedEventHandler WatchedFilesChangedDoWork
    {
      add
      {
        Events.AddHandler(_WatchedFilesChangedDoWork, value);
      }
      remove
      {
        Events.RemoveHandler(_WatchedFilesChangedDoWork, value);
      }
    }

    /// <summary>
    /// Rebuilds the watcher set from plan rows, keeping only live, automatically monitored backup
    /// plans whose source folder exists. A folder equal to or inside a watched one reuses that
    /// watcher, and a folder containing a watched one widens that watcher to itself. Example: with
    /// a watcher on C:\Data\Docs, a plan on C:\Data moves it to C:\Data, and a later plan on
    /// C:\Data\Pics adds nothing.
    /// </summary>
    public void addFileSystemWatchers(SyncroKnightDS.SyncroKnightDataRow[] PlanRows)
    {
      // The earlier set is closed first, so no old watcher keeps queueing files.
      stopFileSystemWatchers();
      // The watchers were already cleared above, so calling this with the setting off leaves
      // nothing watching.
      if (!SyncroKnightApp.Properties.Settings.Default.UseFileWatchers)
        return;
      foreach (SyncroKnightDS.SyncroKnightDataRow planRow in PlanRows)
      {
        if (planRow != null && planRow.RowState != System.Data.DataRowState.Deleted && planRow.RowState != System.Data.DataRowState.Detached && PlanManager.isBackupPlan(planRow) && planRow.Monitor.Equals(SyncroKnight.MONITOR_TYPES.AUTOMATIC.ToString()))
        {
          String newPath = planRow.Full_Name_From;
          if (System.IO.Directory.Exists(newPath))
          {
            bool addNew = true;
            foreach (object fsw in fileSystemWatchers)
            {
              System.IO.FileSystemWatcher fileWatcher = fsw as System.IO.FileSystemWatcher;
              string path = fileWatcher.Path;
              // The prefix ends at a folder separator, so C:\Data2 does not count as lying under a
              // watcher on C:\Data.
              if (newPath.Equals(path) || newPath.StartsWith(path.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar))
              {
                System.Console.WriteLine("Using existing path: " + newPath + "\t" + path);

                addNew = false;
                break;
              }
              else if (path.StartsWith(newPath.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar))
              {
                System.Console.WriteLine("Using new path: " + newPath + "\t" + path);
                fileWatcher.Path = newPath;//use new watcher path

                addNew = false;
                break;
              }
            }
            if (addNew == true)
            {
              System.Console.WriteLine("not found adding new watcher: " + newPath);
              System.IO.FileSystemWatcher fileSystemWatcher = new System.IO.FileSystemWatcher();
              fileSystemWatcher.Path = newPath;
              fileSystemWatcher.EnableRaisingEvents = true;
              fileSystemWatcher.IncludeSubdirectories = true;
              // Events are marshalled onto the UI thread that owns this control's handle, the same
              // thread the timer tick runs on.
              fileSystemWatcher.SynchronizingObject = this;
              // Deletions are not subscribed, so removed files never reach the queue.
              fileSystemWatcher.Renamed += new System.IO.RenamedEventHandler(fileSystemWatcher_Renamed);
              fileSystemWatcher.Created += new System.IO.FileSystemEventHandler(fileSystemWatcher_Created);
              fileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(fileSystemWatcher_Changed);
              fileSystemWatchers.Add(fileSystemWatcher);
            }
          }
        }
      }
    }

    private void fileSystemWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
    {
      addChangedFileToQueue(e.FullPath);
    }

    private void fileSystemWatcher_Created(object sender, System.IO.FileSystemEventArgs e)
    {
      addChangedFileToQueue(e.FullPath);
    }

    private void fileSystemWatcher_Renamed(object sender, System.IO.RenamedEventArgs e)
    {
      addChangedFileToQueue(e.FullPath);
    }

    /// <summary>
    /// Only paths naming an existing file are queued, so directories and files gone before the
    /// event is handled are dropped; a path already waiting is queued once however many events it
    /// raises.
    /// </summary>
    private void addChangedFileToQueue(String fullPath)
    {
      if (System.IO.File.Exists(fullPath) && !changedFiles.Contains(fullPath))
      {
        changedFiles.Enqueue(fullPath);
      }
    }

    /// <summary>
    /// Reflects the timer, which the tick handler stops while subscribers run, so this reads false
    /// inside a WatchedFilesChangedDoWork handler.
    /// </summary>
    public bool BackupWatcherRunning
    {
      get
      {
        return timerPoleChangedFiles.Enabled;
      }
    }

    /// <summary>
    /// The flag is set before the timer is disabled so that, if called from inside a
    /// WatchedFilesChangedDoWork handler, the tick's finally block does not start the timer again.
    /// </summary>
    public void stopBackupWatcher()
    {
      backupWatcherStopped = true;
      stopFileSystemWatchers();
      timerPoleChangedFiles.Enabled = false;
    }

    private void stopFileSystemWatchers()
    {
      foreach (System.IO.FileSystemWatcher fileWatcher in fileSystemWatchers)
        fileWatcher.Dispose();
      fileSystemWatchers.Clear();
    }

    /// <summary>
    /// Only enables polling; without a prior addFileSystemWatchers call the queue stays empty and
    /// ticks raise nothing.
    /// </summary>
    public void startBackupWatcher()
    {
      backupWatcherStopped = false;
      timerPoleChangedFiles.Enabled = true;
    }

    private void timerPoleChangedFiles_Tick(System.Object sender, System.EventArgs e)
    {
      // The timer stays stopped while subscribers handle the list and starts again in finally,
      // unless a subscriber stopped the watcher, so a slow or failing handler cannot cause
      // overlapping ticks.
      timerPoleChangedFiles.Stop();
      try
      {
        try
        {
          Array arr;
          lock (changedFiles)
          {
            // An empty queue raises no event, so subscribers see only non-empty batches.
            if (changedFiles.Count > 0)
            {
              arr = changedFiles.ToArray();
              RaiseWatchedFilesChangedEvent(arr);
              // Only the reported paths leave the queue after the event returns, so paths queued
              // during the handler wait for the next tick; if a handler throws, the queue is kept
              // and sent again on the next tick.
              for (int i = 0; i < arr.Length; i++)
                changedFiles.Dequeue();
            }
          }
        }
        catch (System.Exception ee)
        {
          FortitudeITUtilities.AppMate.HandleException(ee);
        }
      }
      finally
      {
        if (!backupWatcherStopped)
          timerPoleChangedFiles.Start();
      }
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
    /// The timer is created disabled with a 10000 ms interval, so batches go out at most every 10
    /// seconds once started.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.timerPoleChangedFiles = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      this.timerPoleChangedFiles.Interval = 10000;
      this.timerPoleChangedFiles.Tick += new System.EventHandler(this.timerPoleChangedFiles_Tick);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "BackupEngine";
      this.Size = new System.Drawing.Size(845, 503);
      this.ResumeLayout(false);
    }
  }
}
