/*
 * Main window of a file sync, backup and restore tool. It wires plan, watcher and transfer
 * components together and routes their events into per-plan log tabs, tray balloons and the
 * transfer queues. The constructor builds the components, loads the plan list and may auto-start
 * the watchers. Load and Shown apply the skin and saved layout, close the splash screen and run
 * the trial check. Engine events can arrive on worker threads, so the methods that touch tabs or
 * the tray icon marshal onto the UI thread. Background workers from every component are pooled for
 * one "Stop All" cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using DevExpress.XtraBars.Ribbon;

using FortitudeITUtilities;
using HelpMate;
using SyncroKnightApp.UI_Components;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing; 
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.Utils.Design;
using System.Text.RegularExpressions;
using SyncroKnightApp.Utilities.DataSets;
using SyncroKnightApp.Utilities;
using SyncroKnightApp.Utilities.Interfaces;
using SyncroKnightApp.Utilities.Managers.Transfer;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors.Controls;
using System.Xml.Serialization;

namespace SyncroKnightApp.UI
{
    public sealed class SyncroKnight : DevExpress.XtraBars.Ribbon.RibbonForm, IBackGroundWorkerRegister
    {
        /// <summary>
        /// Trial length in days. getDayNumberOfTrial is compared against it, and
        /// lockDueToValidation adds 7 more days of grace before the application exits (30 + 7 =
        /// 37).
        /// </summary>
        private const int TRIAL_PERIOD = 30;
        private const int TRIAL_PERIOD_WARNING = 7;
        /// <summary>
        /// Registration key and email are kept in statics so isRegistered can check them without an
        /// instance; both must be non-null before a match is even attempted.
        /// </summary>
        public static string registrationkey = null;
        /// <summary>
        /// Acts as an "unset" sentinel: SyncroKnight_Load replaces this exact value with the
        /// current time on first run, and the trial day count is measured from it.
        /// </summary>
        public static DateTime originalInstallationDate = new DateTime(1, 1, 1);
        public static string registrationEmail = null;
        /// <summary>
        /// Set only by manulaExitApplication; it makes FormClosing really close instead of
        /// minimizing when the user closes and CloseApplicationMinimizes is on.
        /// </summary>
        private bool I_WANT_TO_EXIT;

        private const string NOT_AVAILABLE_IN_THIS_VERSION = "Not available in this version. Upgrade or contact customer service."; 
         
        #region singleton pattern
        /// <summary>
        /// Single form instance for the process; the private constructor stops any other code from
        /// creating a second window.
        /// </summary>
        public static SyncroKnight Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        /// <summary>
        /// Holding the instance in a nested class delays construction until Nested is first
        /// initialized, and the CLR's type initializer runs it once.
        /// </summary>
        internal class Nested
        {
            internal static readonly SyncroKnight instance = new SyncroKnight();
        }
        #endregion
        #region startup
        /// <summary>
        /// The splash dialog runs on its own thread so it keeps painting while the constructor does
        /// slow setup on the UI thread; SyncroKnight_Load aborts it and clears this field.
        /// </summary>
        Thread splashScreenThread;

        private void splash()
        {
            SplashScreen x = new SplashScreen();
            // ShowDialog blocks this thread with its own message loop until the thread is aborted
            // from SyncroKnight_Load.
            x.ShowDialog();
        } 
        #endregion


        /// <summary>
        /// Context-help provider, created in InitHelpSystems; tooltip events and F1 requests are
        /// forwarded to it.
        /// </summary>
        HelpMate.HelpHolder helpHolder;
        private SyncroKnightApp.UI_Components.SyncDriveWatcher syncDriveWatcher;
        private SyncroKnightApp.UI_Components.RestoreEngine restoreEngine;
        /// <summary>
        /// Watches plan source folders for file changes; its change event is routed to planManager,
        /// which chooses the plans to run.
        /// </summary>
        private SyncroKnightApp.UI_Components.BackupWatcher backupManager;
        /// <summary>
        /// Runs sync/move/backup transfers. TransferEngine and RestoreEngine raise the same
        /// progress events, and InitTransferWatcherManagers sends both to the same handlers.
        /// </summary>
        private SyncroKnightApp.UI_Components.TransferEngine transferEngine;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.ComponentModel.IContainer components;

        private DevExpress.Utils.ImageCollection imageCollectionRegular;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private DevExpress.XtraBars.BarStaticItem barStaticItemNotify;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCancel;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMove;
        private DevExpress.XtraBars.Docking.DockManager dockManagerSyncroKnight;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelFileReport;
 
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingControllerSyncroKnight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStopAll;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStartMonitor;
        private RibbonControl ribbonControl1;
        private RibbonPage ribbonPageSetup;
        private RibbonPageGroup ribbonPageGroup4;
        private RibbonStatusBar ribbonStatusBar1;
        private DevExpress.Utils.ImageCollection imageCollectionLarger;
        private RibbonPageGroup ribbonPageGroup3;
        private BarButtonItem barButtonItemClearAll;
        private BarButtonItem barButtonItemFileWatcher;
        private BarButtonItem barButtonItemProcessAllPlans;
        private RibbonPageGroup ribbonPageGroup2;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItemHelp;
        private BarButtonItem barButtonItemSyncSelected;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItemSetSchedule;
        private BarButtonItem barButtonItemMoveSelectedSyncPlan;
        private BarSubItem barSubItemInfoPanels;
        private BarButtonItem barButtonItemRestoreAllFilesToOriginalLocation;
        private RibbonPageGroup ribbonPageGroup1;
        private BarButtonItem barButtonItemShowScheduleForPlan;
        private BarButtonItem barButtonItemDeletePlan;
        private BarButtonItem barButtonItemSelectFilesToRestore;
        private BarButtonItem barButtonItemSelectRestoreToTEMPDirectory;
        private BarButtonItem barButtonItem19;
        private BarButtonItem barButtonItem20;
        private BarButtonItem barButtonItem21;
        private OpenFileDialog openFileDialog1;
        private BarStaticItem barStaticItemVersionInfo;
        private BarButtonItem barButtonItemAbout;
        private BarButtonItem barButtonItemSettings;
        private RibbonGalleryBarItem ribbonGalleryBarItemSkinsII;
        private RibbonPageGroup ribbonPageGroup7;
        private BarSubItem barSubItemPaintStyle;
        private BarButtonItem barButtonItemNinja;
        private RibbonPageGroup ribbonPageGroup8;
        private BarButtonItem barButtonItemLoadLog;
        private BarButtonItem barButtonItemRunSelectedPlanSelectedLogRows;
        private BarButtonItem barButtonItemRunSelectedDirectories;
        private BarButtonItem barButtonItemDeleteLog;
        private RibbonPageGroup ribbonPageGroup9;
        private RibbonPage ribbonPageMaintenance;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup10;
        private RibbonPage ribbonPage3;
        private RibbonPageGroup ribbonPageGroup5;
        private BarButtonItem barButtonItemStandardSuite;
        private BarSubItem barSubItemLayouts;
        private BarButtonItem barButtonItemSaveLayoutNOw;
        private BarCheckItem barCheckItemSaveLayoutOnClosing;
        private BarButtonItem barButtonItemRestoreDefaultLayout;
        private BarCheckItem barCheckItemRestoreSavedLayoutOnstartup;
        private BarButtonItem barButtonItemRestoreSavedLayout;
        private RibbonPageGroup ribbonPageGroupLayout;
        private BarButtonItem barButtonItemEditPlan;
        private BarButtonItem barButtonItemViewTransferLOgRemote;
        private BarButtonItem barButtonItemLoadREmotePlanLIst;
        private BarButtonItem barButtonItemLoadRemoteInternetPlanList;
        private BarButtonItem barButtonItemRestoreSelectedFiles;
        private PlanManager planManager;
        private BarButtonItem barButtonItemContact;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private BarButtonItem barButtonItemSetManagedRemote;
        private BarButtonItem barButtonItemExportLogFiles;
        private RibbonPageGroup ribbonPageGroup6;
        private BarButtonItem barButtonItem1;
        private RibbonPageGroup ribbonPageGroup11;
        private BarEditItem barEditItemWebSite;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEditWebsite;
        private BarEditItem barEditItemWebSiteForum;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEditForums;
        private BarEditItem barEditItemWebSiteRegister;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEditRegister;
        private BarButtonGroup barButtonGroup1;
        private BarButtonItem barButtonItemResetEncryptionPassword;
        private BarButtonItem barButtonItemRefresh;
        private BarButtonItem barButtonItemToggleTextIconsPLanList;
        private BarButtonItem barButtonItemExit;
        private BarButtonItem barButtonItemRestart;
        private ContextMenuStrip contextMenuStripNotifyIcon;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem restartToolStripMenuItem;
        private ToolStripMenuItem showSyncroKnightToolStripMenuItem;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private BarButtonItem barButtonItemCloseAllLogs;
        private BarButtonItem barButtonItemRegister;
        private System.Windows.Forms.Timer timerTrialVersion;

        /// <summary>
        /// These flags tell a user stop apart from an automatic pause. Manual stop sets true,
        /// automatic stop sets false, and automatic start only resumes a watcher whose flag is
        /// false. They start true, so automatic start does nothing until a manual start has run and
        /// an automatic stop has followed.
        /// </summary>
        bool SYNC_WATCHER_STOPPED_BY_USER = true;
        bool BACKUP_WATCHER_STOPPED_BY_USER = true;
        /// <summary>
        /// This form's own workers, keyed by the user-facing name given to
        /// registerBackgroundWorkers and mapping to BackgroundWorkerExtended instances; a second
        /// registration under the same name is ignored.
        /// </summary>
        private Hashtable backgroundWorkerStore = new Hashtable();
        /// <summary>
        /// Components whose own worker tables are also cancelled by cancelBackgroundWorkers; only
        /// objects that implement IBackGroundWorkerRegister are added.
        /// </summary>
        private ArrayList IBackGroundWorkerRegisterList = new ArrayList();
        /// <summary>
        /// These captions also serve as watcher state: toggleBackupWatchers and toggleSyncWatchers
        /// compare the button caption with the "Running" text to decide whether a click starts or
        /// stops.
        /// </summary>
        private const string backUpWatcherrunning = "Backup Watcher(Running)";
        private const string backupWatcherstopped = "Backup Watcher(Stopped)";
        private const string backupWatcherPaused = "Backup Watcher(Paused)";
        private const string syncWatcherstopped = "Sync Watcher(Stopped)";
        private const string syncWatcherPaused = "Sync Watcher(Paused)";
        private const string syncWatcherRunning = "Sync Watcher(Running)";

        
        public const string COPY_EXTENSION = "Copy";

        public const string FULL_NAME_TEMP_FROM_NEW_ROW = "Set FROM Directory...";
        public const string PLAN_NAME_TEMP_NEW_ROW = "Set Unique Plan Name...";
        public const string FULL_NAME_TEMP_TO_NEW_ROW = "Set TO Directory...";

        /// <summary>
        /// Transfer kinds; ERROR is a value of its own alongside SYNC, MOVE and BACKUP.
        /// </summary>
        public enum SYNC_MODE
        {
            SYNC,
            MOVE,
            BACKUP,
            ERROR
        }
        public enum DEFAULT_TRANSFER_DIRECTORY
        {
            
            NONE_AS_IS,
            DEVICE_NAME,
            PROMPT,
            DATE,
            USER,
            MACHINE,
        }

        public enum PREPEND_FILE_DEFAULTS
        {
            NONE_AS_IS,
            DEVICE_NAME,
            PROMPT,
            DATE,
            USER,
            MACHINE
        }
        public enum FILTER_TYPES
        {
            ALL_FILES,
            ALL_MEDIA,
            IMAGES,
            MUSIC,
            VIDEOS
        }
        /// <summary>
        /// Where a restore takes its file list from; the Restore ribbon buttons pass REMOTE, LOCAL
        /// or NO_LOG_RESTORE_ALL_FILES to planManager.restoreSelectedPlans.
        /// </summary>
        public enum LOG_LOAD_LOCATION
        {
            
            NONE,
            REMOTE,
            LOCAL,
            NO_LOG_RESTORE_ALL_FILES,
            DELETE
        }

        public enum PLAN_COPY_MODE
        {
            
            MIRROR,
            SPLIT
           
        }

        /// <summary>
        /// Parsed from text by getMonitorType, which matches these names case-insensitively.
        /// </summary>
        public enum MONITOR_TYPES
        { 
            MANUAL,
            AUTOMATIC,
            SCHEDULE
           
        }


        public enum TRANSFER_STATUS
        {
            STARTING,
            WORKING,
            COMPLETED,
            ERROR,
            CANCELLED
        }

        
        private const string NOTIFY_ICON_TOOLTIP_TEXT = "Double Click to Activate";

        #region constructor
        /// <summary>
        /// The setup order matters. InitializeComponent creates planManager before its plan list is
        /// loaded. The engines and watchers must exist before auto-start can use them. The tray
        /// icon must exist before any balloon tip. The worker lists are filled last so that every
        /// component is already constructed. Any exception is passed to AppMate.HandleException, so
        /// the form can still be shown after a partial failure.
        /// </summary>
        private SyncroKnight()
        {
            try
            {
                //start splash screen
                splashScreenThread = new Thread(splash);
                // Started first, so the splash shows during the whole constructor and Load; it
                // stays up until SyncroKnight_Load aborts the thread.
                splashScreenThread.Start();

                InitializeComponent();
                InitTransferWatcherManagers();
                planManager.loadSyncLists();
                InitNotifyIcon();
                InitBackgroundWorkerLists();
                
                if (Properties.Settings.Default.AutoStartBackupWatchers)
                {
                    // Watchers start only when the saved settings ask for it; a manual start sets
                    // the ribbon caption to the "Running" text, which the toggle buttons rely on.
                    startStopBackupWatchersManual(true);
                }
                if (Properties.Settings.Default.AutoStartSyncWatchers)
                {
                    startStopSyncWatchersManual(true);
                }
                 
                string[] args = System.Environment.GetCommandLineArgs();
                // The first element is the executable path, so a length above 1 means real
                // arguments were given; this block only builds a text and does nothing further
                // with it.
                if (args != null && args.Length >1)
                {
                    string argsSt = "Arg details: " + args.Length + "\t" + Environment.NewLine ;
                    for (int i = 0; i < args.Length; i++)
                    {
                        argsSt += args[i] + Environment.NewLine ;
                    }
                }

                this.InitHelpSystems();

            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }
        #endregion constructor
         

        /// <summary>
        /// Runs after the constructor and before the form is first shown. The skin gallery is built
        /// before setSkin so the paint-style check items exist to be ticked. A saved layout is
        /// applied with saveLayout(false), which is the restore direction. The splash thread is
        /// stopped here, and then the trial state is evaluated.
        /// </summary>
        private void SyncroKnight_Load(object sender, EventArgs e)
        {
            InitSkinGallery();
            setSkin(Properties.Settings.Default.Skin);
            ribbonControl1.ForceInitialize();
            if (Properties.Settings.Default.RestoreSavedLayoutOnStartup)
            {
                // saveLayout(false) restores: each layout part is read from the layouts folder
                // when its file exists.
                saveLayout(false);
            }
            barCheckItemSaveLayoutOnClosing.Checked = Properties.Settings.Default.SaveOnClosing;
            barCheckItemRestoreSavedLayoutOnstartup.Checked = Properties.Settings.Default.RestoreSavedLayoutOnStartup;
            //web stuff
            barEditItemWebSite.EditValue = Properties.Settings.Default.WebSiteApplication;
            barEditItemWebSiteForum.EditValue = Properties.Settings.Default.WebSiteApplication;
            barEditItemWebSiteRegister.EditValue = Properties.Settings.Default.WebSiteApplication;
            showLogPanel(dockPanelFileReport);

            //end splash screen
            splashScreenThread.Abort();
            splashScreenThread = null;
            // Short pause after aborting the splash thread, before any dialog below can appear.
            Thread.Sleep(100);

            //register

            if (originalInstallationDate == new DateTime(1, 1, 1))
            {
                originalInstallationDate = DateTime.Now;
                saveLayout(true);
            }

            // Sets the status-bar version caption and, once the trial is over, may show the lock
            // dialog; the timer repeats this check once a day while the app stays open.
            setStaticItemVersion(false);
            // 24 × 60 × 60 × 1000 = 86,400,000 ms, i.e. one tick per day.
            timerTrialVersion.Interval = 24 * 60 * 60 * 1000; 
            timerTrialVersion.Start();
            


            // OnTop is a one-shot request: the window opens maximized and topmost, and the flag is
            // cleared at once. SyncroKnight_Shown turns TopMost off again.
            if (Properties.Settings.Default.OnTop)
            {
                this.WindowState = FormWindowState.Maximized;
                this.TopMost = true;
                Properties.Settings.Default.OnTop = false;
            }
            
        }

        

        /// <summary>
        /// DoEvents lets the first paint finish before the plan grid becomes visible and the
        /// first-run check can open its own UI. SizeChanged is subscribed only here, so resizing
        /// during startup shows no tray balloon.
        /// </summary>
        private void SyncroKnight_Shown(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            planManager.Visible = true;
            planManager.checkRunFirstTime();
            this.TopMost = false;
            this.SizeChanged += new EventHandler(SyncroKnight_SizeChanged);

        }

        /// <summary>
        /// Closes for real unless three conditions all hold: the user closed the window, no
        /// explicit Exit set I_WANT_TO_EXIT, and CloseApplicationMinimizes is on. In that case the
        /// window is minimized and the close is cancelled. A real close saves the plan list and
        /// settings, removes the tray icon and, if "Save Layout On Closing" is checked, saves the
        /// layout.
        /// </summary>
        private void SyncroKnight_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!(e.CloseReason == CloseReason.UserClosing && !I_WANT_TO_EXIT && Properties.Settings.Default.CloseApplicationMinimizes))
                {
                    
                    planManager.saveSyncLists();
                    // Disposing the NotifyIcon removes it from the tray straight away.
                    notifyIcon1.Dispose();
                    Properties.Settings.Default.Save();
                    if (barCheckItemSaveLayoutOnClosing.Checked)
                    {
                        saveLayout(true);
                    }

                }
                else
                {
                    this.WindowState = FormWindowState.Minimized;
                    e.Cancel = true;  // don't close now.
                }
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }


        /// <summary>
        /// HelpHolder is given "default.html" as its page; F1 on the form opens help through
        /// form_HelpRequested.
        /// </summary>
        private void InitHelpSystems()
        {
            helpHolder = new HelpHolder("default.html");
            toolTipController1.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(toolTipController1_BeforeShow);
            toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(toolTipController1_GetActiveObjectInfo);
            HelpRequested += new HelpEventHandler(form_HelpRequested);
        }

        private void form_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                // Marking the request handled stops it from bubbling to a parent's HelpRequested
                // handler.
                hlpevent.Handled = true;
                showHelp();
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }


        void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            helpHolder.GetActiveObjectInfo(sender, e);
        }

        void toolTipController1_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            helpHolder.BeforeShow(sender, e);
        }

        private void showHelp()
        {

            try
            {
                helpHolder.Show();
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }


        /// <summary>
        /// Called on every size change. When minimized, a tray balloon explains how to get the
        /// window back, and the taskbar button is hidden so only the tray icon remains. Any other
        /// state brings the taskbar button back.
        /// </summary>
        private void showMinimizedBaloonTipMessage()
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                if (notifyIcon1 != null)
                {
                    notifyIcon1.ShowBalloonTip(100, "Syncro Knight running minimized", "Syncro Knight is running in the background." + Environment.NewLine +
                     "This is the fastest method." + Environment.NewLine +
                     "Right Click the Icon for options." + Environment.NewLine +
                     "Double Click the Icon to restore Syncro Knight.", ToolTipIcon.None);
                }
                //Hide the taskbar icon
                this.ShowInTaskbar = false;
            }
            else
            {
                //show the taskbar icon
                this.ShowInTaskbar = true;
            }
        }

        void SyncroKnight_SizeChanged(object sender, EventArgs e)
        {
            showMinimizedBaloonTipMessage();
        }

        #region ongoingWorkers
        /// <summary>
        /// Creates the three background components and subscribes to their events. restoreEngine
        /// shares the progress, start and end handlers with transferEngine. Its dequeue event has a
        /// handler of its own, so a dequeued restore is run again by restoreEngine and not by
        /// transferEngine.
        /// </summary>
        private void InitTransferWatcherManagers()
        {
            backupManager = new SyncroKnightApp.UI_Components.BackupWatcher();
            backupManager.WatchedFilesChangedDoWork += new UI_Components.BackupWatcher.WatchedFilesChangedEventHandler(backupManager_WatchedFilesChangedDoWork);
            transferEngine = new SyncroKnightApp.UI_Components.TransferEngine();
            transferEngine.TransferProgressUpdateStartDoWork += new WorkerEngine.TransferProgressUpdateStartEventHandler(transferEngine_TransferProgressUpdateStartDoWork);
            transferEngine.TransferProgressUpdateEndDoWork += new WorkerEngine.TransferProgressUpdateEndEventHandler(transferEngine_TransferProgressUpdateEndDoWork);
            transferEngine.TransferEndedDoWork += new WorkerEngine.TransferEndedEventHandler(transferEngine_TransferEndedDoWork);
            transferEngine.TransferStartedDoWork += new WorkerEngine.TransferStartedEventHandler(transferEngine_TransferStartedDoWork);
            transferEngine.TransferDequedWaitListPlanDoWork += new WorkerEngine.TransferDequedWaitListPlanEventHandler(transferEngine_TransferDequedWaitListPlanDoWork);
            transferEngine.TransferFatalErrorDoWork += new WorkerEngine.TransferFatalErrorEventHandler(transferEngine_TransferFatalErrorDoWork);
            transferEngine.TransferProgressErrorDoWork += new WorkerEngine.TransferProgressErrorEventHandler(transferEngine_TransferProgressErrorDoWork);
            transferEngine.TrasnferREportEndEndDoWork += new WorkerEngine.TrasnferREportEndEndEventHandler(transferEngine_TrasnferREportEndEndDoWork);


            restoreEngine = new SyncroKnightApp.UI_Components.RestoreEngine();
            restoreEngine.TransferProgressUpdateStartDoWork += new WorkerEngine.TransferProgressUpdateStartEventHandler(transferEngine_TransferProgressUpdateStartDoWork);
            restoreEngine.TransferProgressUpdateEndDoWork += new WorkerEngine.TransferProgressUpdateEndEventHandler(transferEngine_TransferProgressUpdateEndDoWork);
            restoreEngine.TransferEndedDoWork += new WorkerEngine.TransferEndedEventHandler(transferEngine_TransferEndedDoWork);
            restoreEngine.TransferStartedDoWork += new WorkerEngine.TransferStartedEventHandler(transferEngine_TransferStartedDoWork);
            restoreEngine.TransferDequedWaitListPlanDoWork += new WorkerEngine.TransferDequedWaitListPlanEventHandler(restoreEngine_TransferDequedWaitListPlanDoWork);

            syncDriveWatcher = new SyncroKnightApp.UI_Components.SyncDriveWatcher();
            syncDriveWatcher.ReadyToScanPlansForSyncDriveDoWork += new UI_Components.SyncDriveWatcher.ReadyToScanPlansForSyncDriveEventHandler(syncDriveWatcher_ReadyToScanPlansForSyncDriveDoWork);
            syncDriveWatcher.SyncRemovableDriveReadyDoWork += new UI_Components.SyncDriveWatcher.SyncRemovableDriveReadyEventHandler(syncDriveWatcher_SyncRemovableDriveReadyDoWork);
            syncDriveWatcher.SyncRemovableDriveReadyNewVolumeLabelDoWork += new SyncDriveWatcher.SyncRemovableDriveReadyNewVolumeLabelEventHandler(syncDriveWatcher_SyncRemovableDriveReadyNewVolumeLabelDoWork);
        }

        #region transferEngineEvents

        #region REPLACEED
        /// <summary>
        /// Per-file "started" progress. It only reaches the log viewer when UseLogFiles is on;
        /// ShowLogEffectsFiles also refreshes the grid and highlights the file.
        /// </summary>
        private void transferEngine_TransferProgressUpdateStartDoWork(object sender, WorkerEngine.TransferProgressUpdateStartEventArgs e)
        {
            if (Properties.Settings.Default.UseLogFiles)
            {
                // Finds or creates the plan's log tab and selects it; the call marshals to the UI
                // thread when raised from a worker.
                TransferLogViewer tlm = getSetRequiredLogManager(e.SYNCResultPlanData.PlanName);

                tlm.transferFileProgressStart(e.SYNCResultPlanData, e.SYNCResultFileData);
                if (Properties.Settings.Default.ShowLogEffectsFiles)
                {
                    tlm.UpdateDataSourceToGridDataSource();
                    tlm.UpdateGridEffects(e.SYNCResultFileData.transferedFile);
                }
            }
        } 
        #endregion
        
        #region NOTREPLACED
        /// <summary>
        /// Per-file "finished" progress: it updates the log, optionally the grid effects and the
        /// plan's progress in the plan list. The file name balloon is shown even when logging is
        /// off.
        /// </summary>
        private void transferEngine_TransferProgressUpdateEndDoWork(object sender, WorkerEngine.TransferProgressUpdateEndEventArgs e)
        {
            if (Properties.Settings.Default.UseLogFiles)
            {
                TransferLogViewer tlm = getSetRequiredLogManager(e.SYNCResultPlanData.PlanName);
                tlm.transferFileProgressEnd(e.SYNCResultPlanData, e.SYNCResultFileData);
                if (Properties.Settings.Default.ShowLogEffectsFiles)
                {
                    tlm.UpdateDataSourceToGridDataSource();
                    tlm.UpdateGridEffects(e.SYNCResultFileData.transferedFile);
                }
                if (Properties.Settings.Default.ShowPlanProgress)
                {
                    planManager.updatePlanTransferEffect(e.SYNCResultPlanData);
                }
            }
            ShowBallonTipOverNotifyIcon(e.SYNCResultFileData.transferedFile.Name, false);
        } 
        #endregion

        /// <summary>
        /// A removable drive belonging to a known plan is ready, so that plan is queued without
        /// asking.
        /// </summary>
        private void syncDriveWatcher_SyncRemovableDriveReadyDoWork(object sender, UI_Components.SyncDriveWatcher.SyncRemovableDriveReadyEventArgs e)
        {
            RunTransferWorkerAsync_CheckToInitQueue(e.SyncData, false);
      
        }

        void syncDriveWatcher_SyncRemovableDriveReadyNewVolumeLabelDoWork(object sender, SyncDriveWatcher.SyncRemovableDriveReadyNewVolumeLabelEventArgs e)
        {
            planManager.askToCreatPlanNewDriveInserted(e.SyncData, e.VolumeLabelMessage,e.VolumeLabelTEMP);
        }

        /// <summary>
        /// The drive watcher asks for the current plan list and is handed planManager's dataset to
        /// scan.
        /// </summary>
        private void syncDriveWatcher_ReadyToScanPlansForSyncDriveDoWork(object sender, UI_Components.SyncDriveWatcher.ReadyToScanPlansForSyncDriveEventArgs e)
        {
            SyncroKnightDS syncListDS = planManager.SyncroKnightDSList;
            syncDriveWatcher.scanPlanList(syncListDS);
        }
        
        private void restoreEngine_TransferDequedWaitListPlanDoWork(object sender, WorkerEngine.TransferDequedWaitListPlanEventArgs e)
        {
            RunRestoreWorkerAsync_CheckToInitQueue(e.SyncData, false);
        }

        #endregion

        #region backupManagerEvents
        private void backupManager_WatchedFilesChangedDoWork(object sender, BackupWatcher.WatchedFilesChangedEventArgs e)
        {
            planManager.executeSpecificPlan_s_ForChangedFiles(e.ChangedFileList);
        }
        #endregion

        #region transferEngineEvents
        private void transferEngine_TransferStartedDoWork(object sender, WorkerEngine.TransferStartedEventArgs e)
        {
            TransferLogViewer tlm = getSetRequiredLogManager(e.SYNCResultPlanData.PlanName);
            tlm.transferStarted(e.SYNCResultPlanData);
            planManager.updatePlanTransferEffect(e.SYNCResultPlanData);
        }

        /// <summary>
        /// End of one plan's transfer. The log is closed off, and a balloon reports completion with
        /// the plan's error text appended when there is one; that text also makes the balloon count
        /// as an error. The plan list is saved after every completed plan.
        /// </summary>
        private void transferEngine_TransferEndedDoWork(object sender, WorkerEngine.TransferEndedEventArgs e)
        {
            string planName = e.SYNCResultPlanData.PlanName;
            TransferLogViewer tlm = getSetRequiredLogManager(planName);
            tlm.transferCompleted(e.SYNCResultPlanData);
            string reportMessage = planName + " Transfer Completed.";
            bool isError = false;
            if (e.SYNCResultPlanData.ErrorMessage != null)
            {
                reportMessage +=   Environment.NewLine + e.SYNCResultPlanData.ErrorMessage;
                isError = true;
            }
            ShowBallonTipOverNotifyIcon(reportMessage, isError);
            planManager.updatePlanTransferEffect(e.SYNCResultPlanData);
            planManager.saveSyncLists();
        }

        /// <summary>
        /// A plan waiting in transferEngine's queue has been released, so it goes through the same
        /// log-loading path before it runs.
        /// </summary>
        private void transferEngine_TransferDequedWaitListPlanDoWork(object sender, WorkerEngine.TransferDequedWaitListPlanEventArgs e)
        {
            RunTransferWorkerAsync_CheckToInitQueue(e.SyncData, false);
        }

        private void transferEngine_TrasnferREportEndEndDoWork(object sender, WorkerEngine.TrasnferREportEndEndEventArgs e)
        {
        }

        private void transferEngine_TransferProgressErrorDoWork(object sender, WorkerEngine.TransferProgressErrorEventArgs e)
        {
            ShowBallonTipOverNotifyIcon(e._error,true);
        }
        private void transferEngine_TransferFatalErrorDoWork(object sender, WorkerEngine.TransferFatalErrorEventArgs e)
        {
            ShowBallonTipOverNotifyIcon(e._error,true);
            SYNCData syncData = e.SyncData;
        }

        /// <summary>
        /// The planManager handlers below turn plan-list requests into engine runs. Log-file reruns
        /// and restores pass true so the engine asks before queuing behind a running transfer;
        /// scheduled and watcher-driven runs pass false.
        /// </summary>
        private void syncListManager_ManualPlanRerunLogFileDoWork(object sender, PlanManager.ManualPlanRerunLogFileEventArgs e)
        {
            RunTransferWorkerAsync_CheckToInitQueue(e.SyncData, true);
        }

        private void syncListManager_MonitorModeChangedDoWork(object sender, PlanManager.MonitorModeChangedEventArgs e)
        {
            addFileSystemWatchers();
        }

        private void syncListManager_ScheduledPlanReadyDoWork(object sender, PlanManager.ScheduledPlanReadyEventArgs e)
        {

            RunTransferWorkerAsync_CheckToInitQueue(e.SyncData, false);
        }

        private void syncListManager_LoadLogOnlyDoWork(object sender, PlanManager.LoadLogOnlyEventArgs e)
        {

            RunTransferWorkerAsync_CheckToInitQueue(e.SyncData, false);
        }

        private void syncListManager_ManualRunPlansDoWork(object sender, PlanManager.ManualRunPlansEventArgs e)
        {
            // A manual run lets the request itself decide whether the user is asked about queuing.
            bool askToQueue = e.SyncData.AskToQueue;
            RunTransferWorkerAsync_CheckToInitQueue(e.SyncData, askToQueue);
        }

        private void syncListManager_NeedToUpgradeFileWatchersDoWork(object sender, PlanManager.NeedToUpgradeFileWatchersEventArgs e)
        {
            addFileSystemWatchers();
        }

        private void syncListManager_ToggleAllTimersDoWork(object sender, PlanManager.ToggleAllTimersEventArgs e)
        {
            // e.Starting chooses between resuming paused watchers and pausing running ones;
            // watchers the user stopped are not restarted.
            startStopAllWatchersAutomatic(e.Starting);
        }

        private void syncListManager_RestorePlanDoWork(object sender, PlanManager.RestorePlanEventArgs e)
        {
            RunRestoreWorkerAsync_CheckToInitQueue(e.SyncData, true);
        }

        #endregion
        
        #region REPLACED
        private void planManager_WatchedFilesChangedDoWork(object sender, PlanManager.WatchedFilesChangedEventArgs e)
        {
            RunTransferWorkerAsync_CheckToInitQueue(e.SyncData, false);
        } 
        #endregion
        #endregion

        /// <summary>
        /// Shared entry for every transfer. The log tab is made and the plan's log loaded before
        /// the engine starts, so progress events find their viewer ready. AskToQueue is written
        /// onto the request and is read later by the engine.
        /// </summary>
        private void RunTransferWorkerAsync_CheckToInitQueue(SYNCData syncData, bool automaticallyAskToQueue)
        {
            syncData.AskToQueue = automaticallyAskToQueue;
            TransferLogViewer tlm = getSetRequiredLogManager(syncData.Plan.Plan_Name);
            tlm.loadLogFile(syncData);
            transferEngine.RunWorkerAsync_CheckToInitQueue(syncData);
        }

        /// <summary>
        /// Same steps as RunTransferWorkerAsync_CheckToInitQueue, but the request goes to
        /// restoreEngine.
        /// </summary>
        private void RunRestoreWorkerAsync_CheckToInitQueue(SYNCData syncData, bool automaticallyAskToQueue)
        {
            syncData.AskToQueue = automaticallyAskToQueue;
            TransferLogViewer tlm = getSetRequiredLogManager(syncData.Plan.Plan_Name);
            tlm.loadLogFile(syncData);
            restoreEngine.RunWorkerAsync_CheckToInitQueue(syncData);
        }

        /// <summary>
        /// Returns false when the window is minimized, true otherwise. Error and normal messages
        /// each have their own visibility setting. While minimized the ShowTransferBallonTipsAll
        /// setting replaces both. Empty or null messages show nothing.
        /// </summary>
        private  bool ShowBallonTipOverNotifyIcon(string message, bool isError)
        {
            // Called from the engines' worker too; the balloon must belong to the UI thread to close again.
            if (InvokeRequired)
            {
                return (bool)Invoke(new Func<string, bool, bool>(ShowBallonTipOverNotifyIcon), message, isError);
            }
            bool shownOnIcon = true;
            bool isVisible = false;
            if (isError)
            {
                isVisible = SyncroKnightApp.Properties.Settings.Default.ShowTransferBallonTipsErrors;
            }
            else
            {
                isVisible = SyncroKnightApp.Properties.Settings.Default.SyncroKnightShowTransferBallonTips;
            }
            if (this.WindowState == FormWindowState.Minimized)
            {
                shownOnIcon = false;
                isVisible = SyncroKnightApp.Properties.Settings.Default.ShowTransferBallonTipsAll;
            }
            if (isVisible)
            {
                if (message != null && message.Length > 0)
                {
                    notifyIcon1.ShowBalloonTip(100, "", message, ToolTipIcon.None);
                }
            } 

            return shownOnIcon;
        }

        /// <summary>
        /// Returns the log viewer of the tab whose caption and viewer PlanName both equal planName.
        /// If none exists, a new tab and viewer are added. The found or new tab is always selected.
        /// Marshalling through Invoke means worker threads get back a viewer made on the UI thread.
        /// </summary>
        private TransferLogViewer getSetRequiredLogManager(string planName)
        {
            // The engines call this from their worker thread; the log tab is made on the UI thread,
            // whose message loop serves it (under Mono a window made on the worker is never served).
            if (InvokeRequired)
            {
                return (TransferLogViewer)Invoke(new Func<string, TransferLogViewer>(getSetRequiredLogManager), planName);
            }
            TransferLogViewer tlm = null;
            DevExpress.XtraTab.XtraTabPage foundPage = null;
            foreach (DevExpress.XtraTab.XtraTabPage tp in xtraTabControl1.TabPages)
            {
                // Captions are compared exactly and case-sensitively, so "Photos" and "photos" get
                // separate tabs.
                if (tp.Text.Equals(planName))
                {
                    tlm = getSelectedTransferLogManagerExtracted(tp);
                    if (tlm != null)
                    {
                        if (tlm.PlanName == planName)
                        {
                            foundPage = tp;
                        }
                    }

                }
            }

            if (foundPage == null)
            {
                tlm = new TransferLogViewer(planName);
                tlm.Dock = DockStyle.Fill;
                foundPage = new DevExpress.XtraTab.XtraTabPage();
                foundPage.Controls.Add(tlm);
                foundPage.Text = planName;
                xtraTabControl1.TabPages.Add(foundPage);
            }
            xtraTabControl1.SelectedTabPage = foundPage;
            return tlm;
        }

        
        /// <summary>
        /// Depth-first search, but only the first child at each level is examined: a
        /// TransferLogViewer is returned, anything else is descended into, and the result is
        /// returned whatever it is. A control with no children gives null.
        /// </summary>
        private static TransferLogViewer getSelectedTransferLogManagerExtracted(Control parentControl)
        {
            
            foreach(Control c in parentControl.Controls){
                if (c is TransferLogViewer)
                {
                    TransferLogViewer tlm = c as TransferLogViewer;
                    return tlm;
                }
                else
                {
                    TransferLogViewer returnTLM = SyncroKnight.getSelectedTransferLogManagerExtracted(c);
                    return returnTLM;
                }
            }
            return null;
        }

        /// <summary>
        /// Null when no tab is selected, e.g. after Close Logs; callers that act on log rows turn
        /// that into an error message.
        /// </summary>
        private TransferLogViewer getSelectedTransferLogManager()
        {
            DevExpress.XtraTab.XtraTabPage xtp = xtraTabControl1.SelectedTabPage;
            if (xtp == null)
            {
                return null;
            }
            return getSelectedTransferLogManagerExtracted(xtp);
        }


        private void barButtonItemCloseAllLogs_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Removes every log tab; the next engine event for a plan recreates its tab through
            // getSetRequiredLogManager.
            xtraTabControl1.TabPages.Clear();
        }
 
        /// <summary>
        /// The enum names are used as case-insensitive regex patterns and matched anywhere in the
        /// text, in the order AUTOMATIC, MANUAL, SCHEDULE. So "manual" gives MANUAL, and "Automatic
        /// Schedule" gives AUTOMATIC because that test runs first. Text matching none of them
        /// throws.
        /// </summary>
        public static MONITOR_TYPES getMonitorType(string monitorType)
        {
            if (Regex.IsMatch(monitorType, MONITOR_TYPES.AUTOMATIC.ToString(), RegexOptions.IgnoreCase))
            {
                return MONITOR_TYPES.AUTOMATIC;
            }
            else if (Regex.IsMatch(monitorType, MONITOR_TYPES.MANUAL.ToString(), RegexOptions.IgnoreCase))
            {
                return MONITOR_TYPES.MANUAL;
            }
            else if (Regex.IsMatch(monitorType, MONITOR_TYPES.SCHEDULE.ToString(), RegexOptions.IgnoreCase))
            {
                return MONITOR_TYPES.SCHEDULE;
            } 
            else
            {
                throw new InvalidOperationException("Unknown monitor type");
            }

        }


        /// <summary>
        /// Returns the chosen path, or null if the dialog is cancelled.
        /// </summary>
        private string getDirectoryFolder()
        {
            
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                return folderBrowserDialog1.SelectedPath;
            }
            return null;
 
        }


        /// <summary>
        /// Matches files in the directory whose names start with fileName without its extension;
        /// for "errors.log" the pattern is "errors*", which also matches "errors_2.log".
        /// </summary>
        private static FileInfo[] getRootFileName(string fileName, string directory)
        {

            fileName = Path.GetFileNameWithoutExtension(fileName);
            DirectoryInfo directoryInfo = new DirectoryInfo(directory);
            FileInfo[]  foundFileInfos = directoryInfo.GetFiles(fileName + "*");
            return foundFileInfos;
        }



        /// <summary>
        /// Rebuilds the submenu whenever it opens. The old items are unsubscribed and removed from
        /// the ribbon first, going backwards by index, so the handlers don't build up. Then one
        /// button is added for every dock panel with no child panels (Count &lt;= 0), with the
        /// panel kept in Tag for the click handler.
        /// </summary>
        private void setDockPanelListtoSubBarItem(BarSubItem barSubItem, bool isMediaViwerList)
        {

            for (int i = barSubItem.ItemLinks.Count - 1; i >= 0; i--)
            {
                BarItemLink barItemLink = barSubItem.ItemLinks[i];
                barItemLink.Item.ItemClick -= new ItemClickEventHandler(itemDockPanelList_ItemClick);
                ribbonControl1.Items.Remove(barItemLink.Item);
            }
            barSubItem.ItemLinks.Clear();
            foreach (DockPanel dp in dockManagerSyncroKnight.Panels)
            {
                if (dp != null)
                {
                    if (dp.Count <= 0)
                    {
                        BarButtonItem barItem = new BarButtonItem();
                        barItem.Caption = dp.Text;
                        barItem.Tag = dp;
                        barItem.ImageIndex = dp.ImageIndex;
                        barItem.ItemClick += new ItemClickEventHandler(itemDockPanelList_ItemClick);
                        ribbonControl1.Items.Add(barItem);
                        barSubItem.ItemLinks.Add(barItem);
                    }
                }
            }

        }
        private void barSubItemDockPanelList_GetItemData(object sender, EventArgs e)
        {
            setDockPanelListtoSubBarItem(barSubItemInfoPanels, false);
        }
        private void itemDockPanelList_ItemClick(object sender, ItemClickEventArgs e)
        {
            DockPanel activeDockPanel = (DockPanel)e.Item.Tag;
            showLogPanel(activeDockPanel);
        }
        /// <summary>
        /// Makes a panel visible and active. A zero size is replaced: width becomes the form width,
        /// height half the form height rounded down (896 gives 448).
        /// </summary>
        private void showLogPanel(DockPanel panel)
        {
            try
            {
                if (panel.Visibility != DockVisibility.Visible)
                {
                    panel.Visibility = DockVisibility.Visible;
                }
                if (panel.Width <= 0)
                {
                    panel.Width = this.Width;
                }
                if (panel.Height <= 0)
                {
                    panel.Height = Convert.ToInt32(Math.Floor(((double)this.Height) / 2));
                }
                dockManagerSyncroKnight.ActivePanel = panel;
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }


        #region notify & skins



        /// <summary>
        /// The icon is owned by components, so Dispose on the form releases it. Double-click and
        /// the context menu's Show item both lead to showActivate.
        /// </summary>
        public void InitNotifyIcon()
        {
            notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            notifyIcon1.Icon = this.Icon;
            notifyIcon1.ContextMenuStrip = contextMenuStripNotifyIcon;
            notifyIcon1.Text = NOTIFY_ICON_TOOLTIP_TEXT;
            notifyIcon1.Visible = true;
            notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
        }

        /// <summary>
        /// A minimized window comes back maximized, not to its earlier size, before it is
        /// activated.
        /// </summary>
        public void showActivate()
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Maximized;
            }
            this.Activate();
        }

        private void notifyIcon1_DoubleClick(Object Sender, EventArgs e)
        {
            showActivate();
        }

        private void notifyIcon1Close_Click(object Sender, EventArgs e)
        {
            manulaExitApplication();
        }

        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restartAppplication();
        }



        /// <summary>
        /// One off-screen SimpleButton is reskinned per installed skin and painted to make the
        /// previews. A skin whose name contains "Office" goes into gallery group 1, and the rest
        /// into group 0. Group 1 is hidden, so only the group 0 skins show in the gallery. Every
        /// skin, Office included, also gets a check item in the paint-style submenu.
        /// </summary>
        private void InitSkinGallery()
        {
            try
            {
                SimpleButton btn = new SimpleButton();
                string skinName = null;
                foreach (SkinContainer cnt in SkinManager.Default.Skins)
                {
                    skinName = cnt.SkinName; ;
                    btn.LookAndFeel.SetSkinStyle(skinName);
                    GalleryItem group = new GalleryItem();
                    int indexGroup = 0;
                    if (isOfficeSkin(skinName))
                    {
                        indexGroup = 1;
                    }

                    ribbonGalleryBarItemSkinsII.Gallery.Groups[indexGroup].Items.Add(group);
                    group.Caption = skinName;
                    // Two previews per skin: 32×17 for the gallery and 70×36 for hover; the
                    // drop-down uses the hover ones.
                    group.Image = GetSkinImage(btn, 32, 17, 2);
                    group.HoverImage = GetSkinImage(btn, 70, 36, 5);
                    group.Caption = skinName;
                    group.Hint = skinName;
                    ribbonGalleryBarItemSkinsII.Gallery.Groups[1].Visible = false;

                    //OLD PAINT STYYLE
                    BarCheckItem item = ribbonControl1.Items.CreateCheckItem(skinName, false);
                    item.Tag = skinName;
                    item.ItemClick += new ItemClickEventHandler(OnPaintStyleClick);
                    barSubItemPaintStyle.ItemLinks.Add(item);
                }
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }

        }


        /// <summary>
        /// Case-sensitive substring test, so a name containing "office" in lower case does not
        /// count.
        /// </summary>
        private bool isOfficeSkin(string skinName)
        {
            if (skinName.IndexOf("Office") > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Paints a group panel and border over the whole bitmap, then a button inset by indent on
        /// every side. With 32×17 and indent 2 the button fills (2,2,28,13). Returns null if
        /// drawing fails.
        /// </summary>
        private Bitmap GetSkinImage(SimpleButton button, int width, int height, int indent)
        {
            try
            {
                Bitmap bmp = new Bitmap(width, height);

                using (Graphics g = Graphics.FromImage(bmp))
                {
                    StyleObjectInfoArgs args = new StyleObjectInfoArgs(new GraphicsCache(g));
                    args.Bounds = new Rectangle(0, 0, width, height);
                    button.LookAndFeel.Painter.GroupPanel.DrawObject(args);
                    button.LookAndFeel.Painter.Border.DrawObject(args);
                    args.Bounds = new Rectangle(indent, indent, width - indent * 2, height - indent * 2);
                    button.LookAndFeel.Painter.Button.DrawObject(args);
                }
                return bmp;
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
            return null;
        }

        /// <summary>
        /// Applies the skin to the whole application, ticks the matching submenu item and stores
        /// the name in settings; an unknown name fails silently and leaves the current skin in
        /// place.
        /// </summary>
        private void setSkin(string skinName)
        {
            try
            {
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skinName);
                checkCurrentSkin(skinName);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Exactly one item ends up checked: the one whose caption equals the skin name. Every
        /// other item is unchecked. The name is written to settings here, and the settings are
        /// saved on close.
        /// </summary>
        private void checkCurrentSkin(string skinName)
        {
            try
            {
                bool checkedOn = false;
                foreach (BarItemLink itemLink in barSubItemPaintStyle.ItemLinks)
                {
                    checkedOn = false;
                    if (itemLink.Item.Caption.Equals(skinName))
                    {
                        checkedOn = true;
                    }
                    ((BarCheckItem)itemLink.Item).Checked = checkedOn;
                }
                Properties.Settings.Default.Skin = skinName;
            }
            catch (Exception) { }
        }

        private void rgbiSkins_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
           
            try
            {
                setSkin(e.Item.Caption);

            }
            catch (Exception) { }
          
        }

        private void OnPaintStyleClick(object sender, ItemClickEventArgs e)
        {

            try
            {
                setSkin(e.Item.Tag.ToString());
            }
            catch (Exception) { }

            
        }

        /// <summary>
        /// The drop-down copies the inline gallery and shows each item's larger hover image in
        /// place of its small one, as hover images are turned off there; the layout is 3 columns by
        /// 6 rows.
        /// </summary>
        private void rgbiSkins_Gallery_InitDropDownGallery(object sender, InplaceGalleryEventArgs e)
        {
            try
            {
                e.PopupGallery.CreateFrom(ribbonGalleryBarItemSkinsII.Gallery);
                e.PopupGallery.AllowFilter = false;
                e.PopupGallery.ShowItemText = true;
                e.PopupGallery.ShowGroupCaption = true;
                e.PopupGallery.AllowHoverImages = false;
                foreach (GalleryItemGroup gr in e.PopupGallery.Groups)
                {
                    foreach (GalleryItem it in gr.Items)
                    {
                        it.Image = it.HoverImage;
                    }
                }
                e.PopupGallery.ColumnCount = 3;
                e.PopupGallery.RowCount = 6;
                e.PopupGallery.ImageSize = new Size(32, 17);
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }

        #endregion notify & skins
        #region menu Items


        private void barButtonItemEditPlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.editSyncPlan();
        }


        private void barButtonItemNinja_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.newSyncPlan();
        }


        private void barButtonItemStandardSuite_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.creatStandardPlanSuite();
        }

        private void barButtonItemSyncSelectedPlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.executeSelectedPlansManual(false, false);
        }

        private void barButtonItemSyncAllPlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.executeSelectedPlansManual(false, true);
        }

        private void barButtonItemMoveSelectedSyncPlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.executeSelectedPlansManual(true, false);
        }

        /// <summary>
        /// Sends the rows picked in the selected log tab back through their plan. A missing tab is
        /// raised as an exception, so the shared catch shows the user how to use the function.
        /// </summary>
        private void barButtonItemRunSelectedPlanSelectedLogRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string directoryFrom;

                TransferLogViewer tlm = getSelectedTransferLogManager();
                if (tlm == null)
                {
                    throw new Exception("No Log Manager Selected");
                }
                ArrayList fileList = tlm.getSelectedFilesFromLog(out directoryFrom);

                planManager.executeSpecificPlanFromLogList(fileList, directoryFrom);
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
                handleSelectedLogFilesDirectories("Transfer Selected Files from Log", exc);
            }

        }

        /// <summary>
        /// Shared failure message for the log-row actions: the exception text plus a reminder that
        /// a log must be loaded and rows selected.
        /// </summary>
        private void handleSelectedLogFilesDirectories(string title, Exception ex)
        {
            MessageBox.Show(this, title + " failed. " + Environment.NewLine + ex.Message + Environment.NewLine +
                 "Perform this function from selected rows in Log file." + Environment.NewLine +
                  "Log file must be loaded first.",
                   title + " error", MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        private void barButtonItemRunSelectedDirectories_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string directoryFrom;

                TransferLogViewer tlm = getSelectedTransferLogManager();
                if (tlm == null)
                {
                    throw new Exception("No Log Manager Selected");
                }
                DirectoryInfo[] dirs = tlm.getSelectedDirectoriesFromLog(out directoryFrom);

                planManager.executeSpecificPlanFromLogList(dirs, directoryFrom);
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
                handleSelectedLogFilesDirectories("Transfer Selected Directories from Log", exc);
            }
        }
        private void barButtonItemRestoreAllRemoteFilesOriginalLocation_ItemClick(object sender, ItemClickEventArgs e)
        {

            planManager.restoreSelectedPlans(LOG_LOAD_LOCATION.NO_LOG_RESTORE_ALL_FILES);
        }

        private void barButtonItemRestoreFromRemoteLogToOriginalLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.restoreSelectedPlans(LOG_LOAD_LOCATION.REMOTE);
        }

        private void barButtonItemRestoreFromLocalLogToOriginalLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.restoreSelectedPlans(LOG_LOAD_LOCATION.LOCAL);
        }

        /// <summary>
        /// Same flow as running selected log rows, but the files go to planManager's restore path.
        /// </summary>
        private void barButtonItemRestoreSelectedPlanSelectedLogRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string directoryFrom;

                TransferLogViewer tlm = getSelectedTransferLogManager();
                if (tlm == null)
                {
                    throw new Exception("No Log Manager Selected");
                }
                ArrayList fileList = tlm.getSelectedFilesFromLog(out directoryFrom);

                planManager.restoreSelectedPlanFromLogList(fileList, directoryFrom);
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
                handleSelectedLogFilesDirectories("Restore Selected Files from Log", exc);
            }
        }

        private void barButtonItemRestoreFindSetLocalLogLogToOriginalLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            MessageBox.Show(NOT_AVAILABLE_IN_THIS_VERSION+Environment.NewLine+"Please manually locate the file and place in remote file location" + Environment.NewLine +
                "Then use the restore from remote location procedure");
        }


        private void barButtonItemSelectFilesToRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            MessageBox.Show(NOT_AVAILABLE_IN_THIS_VERSION + Environment.NewLine + "Please manually locate the file and place in remote file location" + Environment.NewLine +
              "Then use the restore from remote location procedure");
        }
        #region barButtonItemLoadREmotePlanLIst
        /// <summary>
        /// Imports a plan list from a folder. The search runs on a BackgroundWorker; its
        /// ProgressChanged handler does the import once the search reports. The cursor is restored
        /// in finally as soon as the worker has started, not when the search ends.
        /// </summary>
        private void barButtonItemLoadREmotePlanLIst_ItemClick(object sender, ItemClickEventArgs e)
        {

            if (folderBrowserDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            Cursor currentCurser = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string directoryStr = folderBrowserDialog1.SelectedPath;
                DirectoryInfo directoryInfo = new DirectoryInfo(directoryStr);
                // Shown as a normal message, so it obeys the transfer balloon settings.
                ShowBallonTipOverNotifyIcon("Searching for Transfer List, This may take some time, Please Wait...", false);
                BackgroundWorker bw = new BackgroundWorker();
                bw.WorkerReportsProgress = true;
                bw.WorkerSupportsCancellation = false;
                bw.DoWork += new DoWorkEventHandler(bwSearch_findSyncListRestore_DoWork);
                bw.ProgressChanged += new ProgressChangedEventHandler(bwsearch_ProgressChanged);
                bw.RunWorkerAsync(directoryInfo);
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
            finally
            {
                Cursor.Current = currentCurser;
            }

        }

        /// <summary>
        /// Raised on the UI thread by the BackgroundWorker. Progress 100 carries the found file, or
        /// null. The null case is caught by alertUserRemotePlanFound before the file is
        /// dereferenced. When the user agrees, a second worker copies the companion list found
        /// under the same folder. The plan list is copied over the local one and reloaded at once,
        /// without waiting for that worker.
        /// </summary>
        private void bwsearch_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 100)
            {
                FileInfo foundSyncListExe = e.UserState as FileInfo;
                
                if(!alertUserRemotePlanFound(!(foundSyncListExe == null)))
                {
                    return;
                }
                BackgroundWorker bw = new BackgroundWorker();
                bw.WorkerReportsProgress = false;
                bw.WorkerSupportsCancellation = false;
                bw.DoWork += new DoWorkEventHandler(bw_findFTPSyncListRestore_DoWork);
                bw.RunWorkerAsync(foundSyncListExe.Directory);

                FileInfo foundPlanList = new FileInfo(NetworkMate.FullPathSyncListPlanList);
                // The folder chosen may be the one that already holds the plan list.
                if (foundSyncListExe.FullName != foundPlanList.FullName)
                    foundSyncListExe.CopyTo(foundPlanList.FullName, true);
                planManager.loadSyncLists();

            }
        }

        /// <summary>
        /// Looks only in the chosen folder itself, not subfolders, for a file with the local plan
        /// list's name, and reports the first match or null with progress 100. If the search
        /// throws, nothing is reported and no import follows.
        /// </summary>
        private void bwSearch_findSyncListRestore_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DirectoryInfo directory = e.Argument as DirectoryInfo;
                FileInfo fileToFind = new FileInfo(NetworkMate.FullPathSyncListPlanList);
                FileInfo foundFileInfo = null;
                FileInfo[] foundFileInfos = directory.GetFiles(fileToFind.Name, SearchOption.TopDirectoryOnly);
                if (foundFileInfos != null && foundFileInfos.Length > 0)
                {

                    foundFileInfo = foundFileInfos[0];
                }
                BackgroundWorker pView = sender as BackgroundWorker;
                pView.ReportProgress(100, foundFileInfo);
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }

        /// <summary>
        /// Unlike the plan list search, this one goes through all subdirectories. The first match
        /// is copied over the local file, overwriting it, unless the match is that same file.
        /// </summary>
        private void bw_findFTPSyncListRestore_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DirectoryInfo directory = e.Argument as DirectoryInfo;
                FileInfo fileToFind = new FileInfo(NetworkMate.FullPathSyncListFTPList);
                FileInfo[] foundFileInfos = directory.GetFiles(fileToFind.Name, SearchOption.AllDirectories);

                if (foundFileInfos != null && foundFileInfos.Length > 0 && foundFileInfos[0].FullName != fileToFind.FullName)
                {
                    foundFileInfos[0].CopyTo(fileToFind.FullName, true);
                }
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }

        /// <summary>
        /// False when nothing was found (after a notice) or when the user declines to overwrite;
        /// true only on Yes.
        /// </summary>
        private bool alertUserRemotePlanFound(bool found)
        {
            if (!found)
            {
                MessageBox.Show("Unable to find Plan List in that location");
                return false;
            }
            DialogResult dr = MessageBox.Show(this, "Plan List Found" + Environment.NewLine + "Yes to load, and overwrite existing plan list - if any" + Environment.NewLine +
                "May take several minutes...", "Load Remote Plan List", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion barButtonItemLoadREmotePlanLIst

        #region barButtonItemLoadRemoteInternetPlanList
        /// <summary>
        /// Imports the plan list and its companion list over FTP. Both files are downloaded to
        /// their usual local paths only after the plan list is found remotely and the user agrees.
        /// Because the return statements sit inside try, the finally block still reloads the plan
        /// list when the dialog is cancelled or nothing is found.
        /// </summary>
        private void barButtonItemLoadRemoteInternetPlanList_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor currentCurser = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                FTPSettings f = new FTPSettings();
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                


                FTPMate ftp = new FTPMate();
                ftp.createRemoteConnection(f.FTPAddress, f.Port, f.UserName, f.Passoword, f.InitialDirectory);

                FileInfo fileToFind = new FileInfo(NetworkMate.FullPathSyncListPlanList);
                FileInfo appExeFile = new FileInfo(NetworkMate.FullPathSyncListFTPList);
                bool found = ftp.checkFileExistsInRemoteDirectory(fileToFind, true, null);
                if(!alertUserRemotePlanFound(found))
                {
                    return;
                }
                ftp.getFileDirectory(fileToFind.FullName, fileToFind, true, null);
                ftp.getFileDirectory(appExeFile.FullName, appExeFile, true, null);

            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
            finally
            {
                Cursor.Current = currentCurser;
                planManager.loadSyncLists();

            }
        }
        #endregion barButtonItemLoadRemoteInternetPlanList
        #region onGoingMenuItems
        
        private void barButtonItemFileWatcher_ItemClick(object sender, ItemClickEventArgs e)
        {
            toggleBackupWatchers();

        }

        private void barButtonItemTimerStart_ItemClick(object sender, ItemClickEventArgs e)
        {
            toggleSyncWatchers();
        }

        /// <summary>
        /// Cancels every registered worker, shows their status, then stops both watchers as user
        /// stops, so automatic resume will not restart them.
        /// </summary>
        private void stopAllWorkersTimersWatchers()
        {
            try
            {
                cancelBackgroundWorkers();
                startStopBackupWatchersManual(false);

                startStopSyncWatchersManual(false);
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }

        /// <summary>
        /// Any caption other than the running text, including the designer's initial "Backup
        /// Monitor" or the paused text, means start.
        /// </summary>
        private void toggleBackupWatchers()
        {
            bool toggleWatchers = false;
            if (!barButtonItemFileWatcher.Caption.Equals(backUpWatcherrunning))
            {
                toggleWatchers = true;
            }
            startStopBackupWatchersManual(toggleWatchers);
        }

        /// <summary>
        /// A manual start refreshes the file system watchers from the current plan rows before
        /// watching begins. It leaves BACKUP_WATCHER_STOPPED_BY_USER as it is. A manual stop marks
        /// the watcher as user-stopped.
        /// </summary>
        private void startStopBackupWatchersManual(bool starting)
        {
            if (starting)
            {

                addFileSystemWatchers();
                backupManager.startBackupWatcher();

                barButtonItemFileWatcher.Caption = backUpWatcherrunning;
            }
            else
            {
                backupManager.stopBackupWatcher();
                BACKUP_WATCHER_STOPPED_BY_USER = true;
                barButtonItemFileWatcher.Caption = backupWatcherstopped;
            }
        }

        /// <summary>
        /// Pause and resume used by planManager's ToggleAllTimers. Pausing only touches a running
        /// watcher and marks it as not user-stopped. Resuming needs both a stopped watcher and a
        /// flag showing the stop was a pause. Example: user starts, pause (flag false), resume
        /// restarts it; user stops (flag true), resume leaves it stopped.
        /// </summary>
        private void startStopBackupWatchersAutomatic(bool starting)
        {
            if (starting)
            {
                if (!backupManager.BackupWatcherRunning && !BACKUP_WATCHER_STOPPED_BY_USER)
                {
                    addFileSystemWatchers();
                    backupManager.startBackupWatcher();
                    barButtonItemFileWatcher.Caption = backUpWatcherrunning;
                }
            }
            else
            {
                if (backupManager.BackupWatcherRunning)
                {
                    backupManager.stopBackupWatcher();
                    BACKUP_WATCHER_STOPPED_BY_USER = false;
                    barButtonItemFileWatcher.Caption = backupWatcherPaused;

                }
            }
        }

        private void toggleSyncWatchers()
        {
            bool toggleWatchers = false;
            if (!barButtonItemStartMonitor.Caption.Equals(syncWatcherRunning))
            {
                toggleWatchers = true;
            }
            startStopSyncWatchersManual(toggleWatchers);
        }

        /// <summary>
        /// Mirror of startStopBackupWatchersManual for the removable-drive watcher; no file system
        /// watchers need refreshing here.
        /// </summary>
        private void startStopSyncWatchersManual(bool starting)
        {
            if (starting)
            {

                syncDriveWatcher.startSyncWatcher();
                barButtonItemStartMonitor.Caption = syncWatcherRunning;
            }
            else
            {
                syncDriveWatcher.stopSyncWatcher();
                SYNC_WATCHER_STOPPED_BY_USER = true;
                barButtonItemStartMonitor.Caption = syncWatcherstopped;
            }
        }

        /// <summary>
        /// Same pause and resume rule as the backup watcher, using SYNC_WATCHER_STOPPED_BY_USER.
        /// </summary>
        private void startStopSyncWatchersAutomatic(bool starting)
        {
            if (starting)
            {

                if (!syncDriveWatcher.SyncWatcherRunning && !SYNC_WATCHER_STOPPED_BY_USER)
                {
                    syncDriveWatcher.startSyncWatcher();
                    barButtonItemStartMonitor.Caption = syncWatcherRunning;
                }
            }
            else
            {
                if (syncDriveWatcher.SyncWatcherRunning)
                {
                    SYNC_WATCHER_STOPPED_BY_USER = false;
                    syncDriveWatcher.stopSyncWatcher();
                    barButtonItemStartMonitor.Caption = syncWatcherPaused;
                }
            }
        }

        private void startStopAllWatchersAutomatic(bool starting)
        {
            startStopSyncWatchersAutomatic(starting);
            startStopBackupWatchersAutomatic(starting);
        }
        #endregion onGoingMenuItems

        #region layouts



        /// <summary>
        /// After confirmation, "Restore Saved Layout On Startup" is set to the requested mode and
        /// "Save Layout On Closing" is cleared. The closing pass during Application.Restart then
        /// does not write the current layout over the saved one. Load on the next start restores
        /// the saved layout only when restoreCustomizedLayout is true.
        /// </summary>
        private void restoreLayoutDefaults(bool restoreCustomizedLayout)
        {
            string layoutName = restoreCustomizedLayout ? "Saved Custom Settings" : "Default Settings";
            DialogResult dr = MessageBox.Show(this, "All Layout Settings will be restored to " + layoutName + "." + Environment.NewLine + "And Application will restart" +
                Environment.NewLine + "Yes to proceed...", "Restore  " + layoutName + " and restart?" , MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
            {
                return;
            }

            barCheckItemRestoreSavedLayoutOnstartup.Checked = restoreCustomizedLayout;
            barCheckItemSaveLayoutOnClosing.Checked = false;
            Application.Restart();
        }

        /// <summary>
        /// When saving, a missing file is first created empty and then filled from the dock
        /// manager. When restoring, a missing file is skipped, so the designer layout stays.
        /// </summary>
        private void saveDockLayout(string baseDirectoy, bool saving)
        {
            try
            {
                string pathFileName = Path.Combine(baseDirectoy, Properties.Settings.Default.DockManagerLayoutName);
                FileInfo fileInfo = new FileInfo(pathFileName);
                if (saving)
                {

                    if (!fileInfo.Exists)
                    {
                        fileInfo.Create().Close();
                    }
                    

                    dockManagerSyncroKnight.SaveLayoutToXml(fileInfo.FullName);

                }
                else
                {
                    if (fileInfo.Exists)
                    {
                        dockManagerSyncroKnight.RestoreLayoutFromXml(fileInfo.FullName);
                    }


                }
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }

        /// <summary>
        /// Same save and restore rules as saveDockLayout, applied to the ribbon's quick-access
        /// toolbar.
        /// </summary>
        private void saveRibbonToolBar(string baseDirectoy, bool saving)
        {
            try
            {
                string pathFileName = Path.Combine(baseDirectoy, Properties.Settings.Default.RibbonControlName);
                FileInfo fileInfo = new FileInfo(pathFileName);
                if (saving)
                {
                    if (!fileInfo.Exists)
                    {
                        fileInfo.Create().Close();
                    }


                    ribbonControl1.Toolbar.SaveLayoutToXml(fileInfo.FullName);
                }
                else
                {
                    if (fileInfo.Exists)
                    {
                        ribbonControl1.Toolbar.RestoreLayoutFromXml(fileInfo.FullName);
                    }
                }
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }


        /// <summary>
        /// FormSettings reads or writes the window details from this path; any failure is reported
        /// and the other layout parts still run.
        /// </summary>
        private void saveFormDetails(string baseDirectoy, bool saving)
        {
            try
            {
                string pathFileName = Path.Combine(baseDirectoy, Properties.Settings.Default.FormSettingsName);
                if (saving)
                {
                    FormSettings.Save(this, pathFileName);
                }
                else
                {
                    FormSettings.Restore(this, pathFileName);
                }
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }



        /// <summary>
        /// Saves or restores the four layout parts in one folder, in this order: form details, plan
        /// grid, dock panels and ribbon toolbar. The folder is created if missing. Nothing happens
        /// unless AppMate.isDeployed is true, so runs from a development build leave layout files
        /// untouched.
        /// </summary>
        private void saveLayout(bool saving)
        {
            try
            {
                if (AppMate.isDeployed())
                {
                    string baseDirectoy = NetworkMate.DirectoryLayouts;
                    if (!Directory.Exists(baseDirectoy))
                    {
                        Directory.CreateDirectory(baseDirectoy);
                    }
                    saveFormDetails(baseDirectoy, saving);



                    planManager.saveGridLayout(baseDirectoy, saving);

                    saveDockLayout(baseDirectoy, saving);
                    saveRibbonToolBar(baseDirectoy,saving);
                }
                else
                {
                    Console.WriteLine("IN DEBUGGING MODE -----NOT SAVING LAYOUT---%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%5");
                }
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
        }

        /// <summary>
        /// SettingsMate reports changes to the layout options; mirroring them onto the check items
        /// keeps FormClosing and the menu in step with the settings form.
        /// </summary>
        private void sm_SaveLayoutOnClosingDoWork(object sender, SettingsMate.SaveLayoutOnClosingEventArgs e)
        {
            barCheckItemSaveLayoutOnClosing.Checked = e._saveOnClosing;

        }

        private void sm_RestoreCustomLayoutOnStartupDoWork(object sender, SettingsMate.RestoreCustomLayoutOnStartupEventArgs e)
        {
            barCheckItemRestoreSavedLayoutOnstartup.Checked = e._restoreCustomLayout;
        }
        private void barButtonItemSaveLayoutNOw_ItemClick(object sender, ItemClickEventArgs e)
        {
            saveLayout(true);
        }

        private void barButtonItemRestoreDefaultLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            restoreLayoutDefaults(false);

        }

        /// <summary>
        /// The check items write their state straight into settings, which FormClosing saves.
        /// </summary>
        private void barCheckItemRestoreSavedLayoutOnstartup_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Properties.Settings.Default.RestoreSavedLayoutOnStartup = barCheckItemRestoreSavedLayoutOnstartup.Checked;

        }

        private void barButtonItemRestoreSavedLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            restoreLayoutDefaults(true);
        }

        private void barCheckItemSaveLayoutOnClosing_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Properties.Settings.Default.SaveOnClosing = barCheckItemSaveLayoutOnClosing.Checked;
        }
        #endregion layouts

        #endregion menu items

        #region background worker
        /// <summary>
        /// Collects every component whose own workers must also be cancelled by Stop All; an object
        /// that doesn't implement IBackGroundWorkerRegister is skipped.
        /// </summary>
        private void InitBackgroundWorkerLists()
        {
            addIBackgroundWorkertoList(transferEngine);
            addIBackgroundWorkertoList(restoreEngine);
            addIBackgroundWorkertoList(backupManager);
            addIBackgroundWorkertoList(planManager);
            addIBackgroundWorkertoList(syncDriveWatcher);
        }
        private void addIBackgroundWorkertoList(Object IBackGroundWorker)
        {
            Console.WriteLine("W: "+IBackGroundWorker.ToString());
            if (IBackGroundWorker is IBackGroundWorkerRegister)
            {
                Console.WriteLine("adding: " + IBackGroundWorker.ToString());
                this.IBackGroundWorkerRegisterList.Add(IBackGroundWorker);
            }
        }

        /// <summary>
        /// Walks this form's worker table and then each registered component's table, building one
        /// status line per worker, and shows the combined text in a single message box.
        /// </summary>
        public void cancelBackgroundWorkers()
        {
            string result = cancelIbackgroundWorkersList(this.backgroundWorkerStore);
            foreach (Object o in this.IBackGroundWorkerRegisterList)
            {
                Hashtable ht = ((IBackGroundWorkerRegister)o).getRegisteredWorkers();
                result += cancelIbackgroundWorkersList(ht);
            }
            MessageBox.Show(result);
        }
        /// <summary>
        /// One line per worker, each ending with a newline; an empty table returns null, which adds
        /// nothing when concatenated.
        /// </summary>
        private string cancelIbackgroundWorkersList(Hashtable backgroundWorkerStore)
        {
            string result = null;
            foreach (Object worker in backgroundWorkerStore.Keys)
            {
                BackgroundWorkerExtended bwe = (BackgroundWorkerExtended)backgroundWorkerStore[worker];
                result = result + cancelBackGroundWorker(bwe, true) + Environment.NewLine;
            }
            return result;
        }

        /// <summary>
        /// Builds "&lt;name&gt; running - initiating shutdown - please wait..." for a busy worker
        /// after calling CancelAsync, or "&lt;name&gt; not running." otherwise. CancelAsync only
        /// requests cancellation, so the worker may still be running when the message is shown.
        /// </summary>
        private string cancelBackGroundWorker(BackgroundWorkerExtended worker, bool showEffect)
        {
            try
            {
                string result = worker.UserFriendlyName;
                if (worker == null)
                {
                    result += " not running.";
                }
                else
                {
                    if (worker.IsBusy)
                    {
                        result += " running - initiating shutdown - please wait...";

                        worker.CancelAsync();

                    }
                    else
                    {
                        result += " not running.";

                    }
                }

                return result;
            }
            catch (Exception e)
            {
                AppMate.HandleException(e);
                return null;
            }
        }


        /// <summary>
        /// Checks only this form's own table, not the tables of the registered components.
        /// </summary>
        public bool isBackgroundWorkersRunning()
        {
            foreach (Object worker in backgroundWorkerStore.Keys)
            {
                BackgroundWorkerExtended bwe = (BackgroundWorkerExtended)backgroundWorkerStore[worker];
                if (bwe.IsBusy)
                {
                    return true;
                }
            }
            return false;
        }
        public Hashtable getRegisteredWorkers()
        {
            return this.backgroundWorkerStore;
        }
        /// <summary>
        /// Part of IBackGroundWorkerRegister: the first worker registered under a name is kept, and
        /// later ones with the same name are ignored.
        /// </summary>
        public void registerBackgroundWorkers(BackgroundWorkerExtended worker, string workerUserName)
        {
            if (!backgroundWorkerStore.Contains(workerUserName))
            {
                backgroundWorkerStore.Add(workerUserName, worker);

            }
        }

        /// <summary>
        /// Static helper: requests cancellation only for a non-null worker that is busy.
        /// </summary>
        public static void cancelBackGroundWorker(BackgroundWorkerExtended worker)
        {
            try
            {
                if (worker != null)
                {
                    if (worker.IsBusy)
                    {
                        worker.CancelAsync();

                    }
                }
            }
            catch (Exception e)
            {
                AppMate.HandleException(e);
            }
        }
        #endregion background worker

        #region private method

        /// <summary>
        /// Hands the current plan rows to the backup watcher so its file system watchers match the
        /// plan list; a null row set leaves the watchers as they are.
        /// </summary>
        private void addFileSystemWatchers()
        {
            SyncroKnightDS.SyncroKnightDataRow[] sydr = planManager.PlanRows;
            if (sydr != null)
            {
                backupManager.addFileSystemWatchers(sydr);
            }
        }
        #endregion private method

        private void barButtonItemRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.loadSyncLists();
        }

        private void barButtonItemSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.saveSyncLists();
        }

        /// <summary>
        /// Bound to both "Cancel" and "Stop All".
        /// </summary>
        private void barButtonItemCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            stopAllWorkersTimersWatchers();
        }

        private void barButtonItemViewTransferLOgRemote_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.loadLogFileForSelectedPlan_Remote();
        }

        private void barButtonItemLoadLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.loadLogFileForSelectedPlan_Local();
        }

        private void barButtonItemDeleteLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.loadLogFileForSelectedPlan_Delete();
        }

        private void barButtonItemClearAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.deleteAllPlans();
        }


        private void barButtonItemDeleteSelectedPlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.deleteSelectedPlan();
        }

        private void barButtonItemSetSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.setScheduleForPlan();
        }

        private void barButtonItemShowScheduleForPlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.showScheduleForPlan();
        }

       

        private void NOT_Implemented_ItemClick(object sender, ItemClickEventArgs e)
        {
            NOT_IMPLEMTNED_MENU_ITEM(e.Item.Caption);
        }

        /// <summary>
        /// Shows the standard "not available" notice followed by the item caption.
        /// </summary>
        public static void NOT_IMPLEMTNED_MENU_ITEM(string Caption)
        {
            MessageBox.Show(NOT_AVAILABLE_IN_THIS_VERSION + Environment.NewLine + Caption);
        }


        /// <summary>
        /// The mail target is chosen by caption: a caption containing "Feedback" (any case) uses
        /// the feedback address, anything else the service address.
        /// </summary>
        private void barButtonItemContact_ItemClick(object sender, ItemClickEventArgs e)
        {
            string email = Properties.Settings.Default.EmailContact;
            if (Regex.IsMatch(e.Item.Caption, "Feedback", RegexOptions.IgnoreCase))
            {

                email = Properties.Settings.Default.EmailFeedback;

            }
            else
            {
                email = Properties.Settings.Default.EmailService;

            }
            // Mono on Unix hands no mailto to the desktop itself, so xdg-open is asked, as for the help page.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "mailto:" + email);
            else
                System.Diagnostics.Process.Start("mailto:" + email);
        }

      

        /// <summary>
        /// Returns at most ErrorReportMaxFiles error logs, newest first. When there are more, an
        /// insertion sort orders them by creation time, oldest first, and the last ones are copied
        /// out in reverse. Example: 5 files, limit 3, the result is sorted indices 4, 3, 2. When
        /// the count is within the limit, all are returned in directory order.
        /// </summary>
        private FileInfo[] getLatestErrorLogFiles(string rootName)
        {
            FileInfo[] foundFileList = getRootFileName(rootName, NetworkMate.DirectoryErrorLogs);

            if (foundFileList.Length <= SyncroKnightApp.Properties.Settings.Default.ErrorReportMaxFiles)
            {
                return foundFileList;
            }
            FileInfo[] returnFileList = new FileInfo[SyncroKnightApp.Properties.Settings.Default.ErrorReportMaxFiles];
            //sortArrayByDate
            for (int i = 1; i < foundFileList.Length; i++)
            {
                FileInfo tmpFileInfo = foundFileList[i];
                int j;
                // The strict > keeps files with equal creation times in their original order.
                for (j = i; j > 0 && foundFileList[j - 1].CreationTime  > tmpFileInfo.CreationTime ; j--)
                    foundFileList[j] = foundFileList[j - 1];
                foundFileList[j] = tmpFileInfo;
            }
 
            
            int fileCount = 0;
            int endLoopCount = foundFileList.Length -1;
            while (fileCount < returnFileList.Length)
            {
                returnFileList[fileCount] = foundFileList[endLoopCount];
                fileCount++;
                endLoopCount--;
            }
            return returnFileList;
             
        }
       
        /// <summary>
        /// Gathers the files for export: the newest error logs, then every XML in the list-data
        /// folder, then every XML in the transfer-logs folder. Returns null if any folder read
        /// fails.
        /// </summary>
        private ArrayList getLogFilesToSendToService()
        {
            try
            {
                ArrayList fileList = new ArrayList();
                FileInfo[] logFileList;
                logFileList = getLatestErrorLogFiles(Properties.Settings.Default.ErrorLogFileName);
                foreach (FileInfo file in logFileList)
                {
                    fileList.Add(file);
                }
                DirectoryInfo dirInfo = new DirectoryInfo(NetworkMate.DirectoryListData);
                logFileList = dirInfo.GetFiles("*.xml");
                foreach (FileInfo file in logFileList)
                {
                    fileList.Add(file);
                }
                dirInfo = new DirectoryInfo(NetworkMate.DirectoryTransferLogs);
                logFileList = dirInfo.GetFiles("*.xml");
                foreach (FileInfo file in logFileList)
                {
                    fileList.Add(file);
                }
                return fileList;
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
                return null;
            }
        }


        /// <summary>
        /// Copies the collected files into the chosen folder, overwriting same-named files, then
        /// opens that folder. The cursor is restored in finally, including after a cancelled
        /// dialog.
        /// </summary>
        private void barButtonItemExportLogFiles_ItemClick(object sender, ItemClickEventArgs e)
        {

            Cursor currentCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                DialogResult result = folderBrowserDialog1.ShowDialog(this);
                if (result != DialogResult.OK)
                {
                    return;
                }
                string directoryStr = folderBrowserDialog1.SelectedPath;
                DirectoryInfo dirInfo = new DirectoryInfo(directoryStr);

                ArrayList allFiles = getLogFilesToSendToService();
                foreach (Object file in allFiles)
                {
                    FileInfo logFile = file as FileInfo;
                    FileInfo copyTo = new FileInfo(Path.Combine(dirInfo.FullName, logFile.Name));
                    logFile.CopyTo(copyTo.FullName, true);

                }
                // Mono on Unix hands no folder to the desktop itself, so xdg-open is asked, as for the Contact mail.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", directoryStr);
                else
                    System.Diagnostics.Process.Start(directoryStr);
            }
            catch (Exception exc)
            {
                AppMate.HandleException(exc);
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }


        private void barButtonItemCheckForUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            NOT_IMPLEMTNED_MENU_ITEM(e.Item.Caption);
        }
        private void barButtonItemAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            Bitmap image = Properties.Resources.Armor_Helmet;
            // isRegistered decides which state the About box shows.
            AboutBox aboutBox = new FortitudeITUtilities.AboutBox(isRegistered(), image);
            aboutBox.Show();
        }

        private void barButtonItemSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A new settings form each time; its layout-option events keep this form's check items
            // in step.
            SettingsMate sm = new SettingsMate();
            sm.RestoreCustomLayoutOnStartupDoWork += new SettingsMate.RestoreCustomLayoutOnStartupEventHandler(sm_RestoreCustomLayoutOnStartupDoWork);
            sm.SaveLayoutOnClosingDoWork += new SettingsMate.SaveLayoutOnClosingEventHandler(sm_SaveLayoutOnClosingDoWork);
            sm.Show();

        }

        private void barButtonItemHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            showHelp();
        }

        /// <summary>
        /// After a warning and a new password entry, the new password is passed to
        /// EncryptOMatic.defaultDirectory with true; a cancelled password dialog changes nothing,
        /// and the dialog is disposed in both cases.
        /// </summary>
        private void barButtonItemResetEncryptionPassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            string msg = "This procedure will delete the current encryption master password"+ Environment.NewLine +
                "It is not reversible, and all encrypted files will be lost!" + Environment.NewLine +
                "It is therefore equivelent to deleting all encrypted files in destination folder." + Environment.NewLine +
                "Once deleted you will be promted for a new password." + Environment.NewLine +
                "Yes to proceed." + Environment.NewLine;
            DialogResult result = MessageBox.Show(this, msg, "Delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                PasswordInput pi = new PasswordInput();
                result = pi.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    string result2 = pi.PASSWORD;
                    EncryptOMatic.defaultDirectory(ref result2, true);
                }
                pi.Dispose();
            }
        }



        private void barButtonItemToggleTextIconsPLanList_ItemClick(object sender, ItemClickEventArgs e)
        {
            planManager.togglePlanDetailsText();
        }

        #region exitting application

        private void barButtonItemExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            manulaExitApplication();

        }

        /// <summary>
        /// Setting the flag before Close makes FormClosing treat this as a real exit even when
        /// closing would otherwise minimize.
        /// </summary>
        private void manulaExitApplication()
        {
            I_WANT_TO_EXIT = true;
            this.Close();
        }

        private void barButtonItemRestart_ItemClick(object sender, ItemClickEventArgs e)
        {
            restartAppplication();
        }

        /// <summary>
        /// The layout is saved explicitly before restarting, whatever the "Save Layout On Closing"
        /// setting says.
        /// </summary>
        private void restartAppplication()
        {
            saveLayout(true);
            Application.Restart(); 
        }
        #endregion exitting application

        #region web menu

        private void barEditItemWebSiteRegister_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonItemRegister_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowRegistrationForm(false,false);
            
        }
        /// <summary>
        /// Returns false if the dialog is cancelled. On OK the key and email are stored and the
        /// layout is written. setStaticItemVersion then checks them and the result is reported.
        /// isLooping is passed on so a check made from inside the lock dialog does not open this
        /// form again.
        /// </summary>
        private bool ShowRegistrationForm(bool forced,bool isLooping)
        {
            using (FortitudeITUtilities.RegisterKey rk = new RegisterKey())
            {

                if (rk.ShowDialog(this) == DialogResult.OK)
                {
                    registrationkey = rk.Key;
                    registrationEmail = rk.Email;
                   
                }
                else
                {
                    return false;
                }
            }
            saveLayout(true);

            bool isValid = setStaticItemVersion(isLooping);
            string validstr = "valid";
            if (!isValid)
            {
                validstr = "Invalid";
            }
            MessageBox.Show("Email and key have been validated and are " + validstr);
            return true;
        }

        /// <summary>
        /// Sets the status text and returns true only when registered. In trial mode the caption
        /// reads e.g. "Version x Trial - day: 12". After day 30 it reads "Trial Period over -
        /// Please Purchase - day: 31" and the lock dialog runs.
        /// </summary>
        private  bool setStaticItemVersion(bool isLooping)
        {
            bool result = true;

            string strType = "Registered";
            if (!isRegistered())
            {
                strType = "Trial";
                int days = getDayNumberOfTrial();
                if (days > TRIAL_PERIOD)
                {
                    strType = "Trial Period over - Please Purchase";
                    lockDueToValidation(days,isLooping);
                }
                strType += " - day: " + days;
                result = false;
            }
            barStaticItemVersionInfo.Caption = string.Format("Version {0} {1}", AboutBox.AssemblyVersion,strType);
             
            return result;
        }

        /// <summary>
        /// Grace runs to day 37. For days = 32, daysToGo = 5 and the app keeps running. For days =
        /// 38, daysToGo would be -1 and is shown as 0, and the app exits unless registration
        /// succeeds first. Yes opens registration only when not already looping, which stops
        /// ShowRegistrationForm → setStaticItemVersion → here from recursing.
        /// </summary>
        private void lockDueToValidation(int days,bool isLooping)
        {
            int penaltyDays = TRIAL_PERIOD+7;
            bool locking = false;
            if (days > penaltyDays)
            {
                locking = true;
            }
            else
            {
                locking = false;
            }
            int daysToGo = penaltyDays - days;
            if(daysToGo <0){
                daysToGo = 0;
            }
            string msg = 
                "Trial period over, the program will cease to function in "+daysToGo+" days."
                + "\n" + "Please go to website to pay for license www.vendor.example"
                + "\n" + "Do you wish to enter registration details now?";
            DialogResult dr = MessageBox.Show(this, msg, "TRIAL PERIOD OVER", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
            if (dr.Equals(DialogResult.Yes))
            {
                if (!isLooping)
                {
                    ShowRegistrationForm(true,true);
                    if (isRegistered())
                    {
                        return;
                    }
                }
            }
            if (locking)
            {
                manulaExitApplication();
            }
        }
        /// <summary>
        /// Rounds partial days up: 0.2 days since install is day 1, and 30.1 days is day 31, which
        /// is already past TRIAL_PERIOD.
        /// </summary>
        private static int  getDayNumberOfTrial()
        {
            DateTime currentTime = DateTime.Now;
            TimeSpan elapsedSinceInstallaton = currentTime.Subtract(originalInstallationDate);
            double days = elapsedSinceInstallaton.TotalDays;
            int iDays = Convert.ToInt32(Math.Ceiling(days));
            return iDays;
        }

        /// <summary>
        /// Figures out whether the current copy of the app is registered
        /// </summary>
        private static bool isRegistered()
        {
            if (registrationEmail == null || registrationkey == null)
            {
                return false;
            }
            string str = registrationEmail + AboutBox.AssemblyDescription;
            string registrationKey =  FortitudeITUtilities.EncryptOMatic.getMd5Hash(str);
            if (Regex.IsMatch(registrationkey,
                                string.Format("^{0}$", registrationKey)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Daily recheck so a long-running session still reaches the trial limit.
        /// </summary>
        private void timerTrialVersion_Tick(object sender, EventArgs e)
        {
            setStaticItemVersion(false);
        }

        /// <summary>
        /// Adds the purchase page to the link's base value before it opens. Path.Combine joins with
        /// the platform's directory separator.
        /// </summary>
        private void repositoryItemHyperLinkEditRegister_OpenLink(object sender, OpenLinkEventArgs e)
        {
            string path = e.EditValue.ToString();
            path = Path.Combine(path,"products.aspx");
            e.EditValue = path;

        }

        /// <summary>
        /// Adds "Support" and then "Forum" to the base value before the link opens.
        /// </summary>
        private void repositoryItemHyperLinkEditForums_OpenLink(object sender, OpenLinkEventArgs e)
        {
            string path = e.EditValue.ToString();
            path = Path.Combine(path, "Support");
            path = Path.Combine(path, "Forum");
            e.EditValue = path;
        }

        #endregion web menu

        /// <summary>
        /// Disposing components also releases the tray icon, the timer and the other designer parts
        /// that were given this container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region menu setting etc


        /// <summary>
        /// Designer-built layout: it creates the controls, sets ribbon pages, groups, item captions
        /// and image indexes, and wires click handlers. Some handlers are shared, e.g. "Cancel" and
        /// "Stop All" both stop everything, and "Set Managed Remote" opens plan editing. The plan
        /// grid starts hidden until SyncroKnight_Shown. Load, Shown and FormClosing are subscribed
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncroKnight));
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            this.planManager = new SyncroKnightApp.UI_Components.PlanManager();
            this.imageCollectionRegular = new DevExpress.Utils.ImageCollection(this.components);
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.barButtonItemStopAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemStartMonitor = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemNotify = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingControllerSyncroKnight = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockManagerSyncroKnight = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanelFileReport = new DevExpress.XtraBars.Docking.DockPanel();
            this.barButtonItemCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMove = new DevExpress.XtraBars.BarButtonItem();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExit = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemClearAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFileWatcher = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemProcessAllPlans = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSetSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveSelectedSyncPlan = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemInfoPanels = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemRestoreAllFilesToOriginalLocation = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowScheduleForPlan = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeletePlan = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemVersionInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSettings = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonGalleryBarItemSkinsII = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.barSubItemPaintStyle = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemNinja = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoadLog = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRunSelectedPlanSelectedLogRows = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRunSelectedDirectories = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteLog = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemStandardSuite = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemLayouts = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemSaveLayoutNOw = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestoreDefaultLayout = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestoreSavedLayout = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemRestoreSavedLayoutOnstartup = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemSaveLayoutOnClosing = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItemEditPlan = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemViewTransferLOgRemote = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoadREmotePlanLIst = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoadRemoteInternetPlanList = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestoreSelectedFiles = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemContact = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSetManagedRemote = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportLogFiles = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemWebSite = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemHyperLinkEditWebsite = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.barEditItemWebSiteForum = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemHyperLinkEditForums = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.barEditItemWebSiteRegister = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemHyperLinkEditRegister = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonItemResetEncryptionPassword = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemToggleTextIconsPLanList = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCloseAllLogs = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRegister = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollectionLarger = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPageSetup = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageMaintenance = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupLayout = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.barButtonItemSyncSelected = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSelectFilesToRestore = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSelectRestoreToTEMPDirectory = new DevExpress.XtraBars.BarButtonItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStripNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSyncroKnightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerTrialVersion = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionRegular)).BeginInit();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingControllerSyncroKnight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerSyncroKnight)).BeginInit();
            this.dockPanelFileReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditWebsite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditForums)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarger)).BeginInit();
            this.contextMenuStripNotifyIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // planManager
            // 
            this.planManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.planManager.Location = new System.Drawing.Point(0, 143);
            this.planManager.Name = "planManager";
            this.planManager.Size = new System.Drawing.Size(1432, 528);
            this.planManager.TabIndex = 4;
            this.planManager.Visible = false;
            this.planManager.RestorePlanDoWork += new SyncroKnightApp.UI_Components.PlanManager.RestorePlanEventHandler(this.syncListManager_RestorePlanDoWork);
            this.planManager.WatchedFilesChangedDoWork += new SyncroKnightApp.UI_Components.PlanManager.WatchedFilesChangedEventHandler(this.planManager_WatchedFilesChangedDoWork);
            this.planManager.ScheduledPlanReadyDoWork += new SyncroKnightApp.UI_Components.PlanManager.ScheduledPlanReadyEventHandler(this.syncListManager_ScheduledPlanReadyDoWork);
            this.planManager.ToggleAllTimersDoWork += new SyncroKnightApp.UI_Components.PlanManager.ToggleAllTimersEventHandler(this.syncListManager_ToggleAllTimersDoWork);
            this.planManager.NeedToUpgradeFileWatchersDoWork += new SyncroKnightApp.UI_Components.PlanManager.NeedToUpgradeFileWatchersEventHandler(this.syncListManager_NeedToUpgradeFileWatchersDoWork);
            this.planManager.ManualPlanRerunLogFileDoWork += new SyncroKnightApp.UI_Components.PlanManager.ManualPlanRerunLogFileEventHandler(this.syncListManager_ManualPlanRerunLogFileDoWork);
            this.planManager.MonitorModeChangedDoWork += new SyncroKnightApp.UI_Components.PlanManager.MonitorModeChangedEventHandler(this.syncListManager_MonitorModeChangedDoWork);
            this.planManager.LoadLogOnlyDoWork += new SyncroKnightApp.UI_Components.PlanManager.LoadLogOnlyEventHandler(this.syncListManager_LoadLogOnlyDoWork);
            this.planManager.ManualRunPlansDoWork += new SyncroKnightApp.UI_Components.PlanManager.ManualRunPlansEventHandler(this.syncListManager_ManualRunPlansDoWork);
            // 
            // imageCollectionRegular
            // 
            this.imageCollectionRegular.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionRegular.ImageStream")));
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.xtraTabControl1);
            this.controlContainer1.Location = new System.Drawing.Point(3, 25);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(1426, 172);
            this.controlContainer1.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Size = new System.Drawing.Size(1426, 172);
            this.xtraTabControl1.TabIndex = 0;
            // 
            // barButtonItemStopAll
            // 
            this.barButtonItemStopAll.Caption = "Stop All";
            this.barButtonItemStopAll.Id = 22;
            this.barButtonItemStopAll.ImageIndex = 68;
            this.barButtonItemStopAll.LargeImageIndex = 38;
            this.barButtonItemStopAll.Name = "barButtonItemStopAll";
            this.barButtonItemStopAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCancel_ItemClick);
            // 
            // barButtonItemSave
            // 
            this.barButtonItemSave.Caption = "Save";
            this.barButtonItemSave.Id = 4;
            this.barButtonItemSave.ImageIndex = 94;
            this.barButtonItemSave.LargeImageIndex = 3;
            this.barButtonItemSave.Name = "barButtonItemSave";
            this.barButtonItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSave_ItemClick);
            // 
            // barButtonItemStartMonitor
            // 
            this.barButtonItemStartMonitor.Caption = "Sync Watcher";
            this.barButtonItemStartMonitor.Hint = "Sync Watcher";
            this.barButtonItemStartMonitor.Id = 21;
            this.barButtonItemStartMonitor.LargeImageIndex = 32;
            this.barButtonItemStartMonitor.Name = "barButtonItemStartMonitor";
            this.barButtonItemStartMonitor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTimerStart_ItemClick);
            // 
            // barStaticItemNotify
            // 
            this.barStaticItemNotify.Id = 6;
            this.barStaticItemNotify.Name = "barStaticItemNotify";
            this.barStaticItemNotify.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barAndDockingControllerSyncroKnight
            // 
            this.barAndDockingControllerSyncroKnight.PropertiesBar.AllowLinkLighting = false;
            // 
            // dockManagerSyncroKnight
            // 
            this.dockManagerSyncroKnight.Controller = this.barAndDockingControllerSyncroKnight;
            this.dockManagerSyncroKnight.Form = this;
            this.dockManagerSyncroKnight.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanelFileReport});
            this.dockManagerSyncroKnight.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // dockPanelFileReport
            // 
            this.dockPanelFileReport.Controls.Add(this.controlContainer1);
            this.dockPanelFileReport.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanelFileReport.FloatSize = new System.Drawing.Size(1000, 600);
            this.dockPanelFileReport.FloatVertical = true;
            this.dockPanelFileReport.ID = new System.Guid("ffc498d8-9442-451a-b194-69848bf5ccda");
            this.dockPanelFileReport.Location = new System.Drawing.Point(0, 671);
            this.dockPanelFileReport.Name = "dockPanelFileReport";
            this.dockPanelFileReport.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockPanelFileReport.Size = new System.Drawing.Size(1432, 200);
            this.dockPanelFileReport.Text = "Transfer Logs";
            // 
            // barButtonItemCancel
            // 
            this.barButtonItemCancel.Caption = "Cancel";
            this.barButtonItemCancel.Id = 116;
            this.barButtonItemCancel.Name = "barButtonItemCancel";
            this.barButtonItemCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCancel_ItemClick);
            // 
            // barButtonItemMove
            // 
            this.barButtonItemMove.Caption = "Move";
            this.barButtonItemMove.Id = 11;
            this.barButtonItemMove.ImageIndex = 8;
            this.barButtonItemMove.Name = "barButtonItemMove";
            // 
            // popupMenu1
            // 
            this.popupMenu1.ItemLinks.Add(this.barButtonItemHelp);
            this.popupMenu1.ItemLinks.Add(this.barButtonItem6);
            this.popupMenu1.ItemLinks.Add(this.barButtonItemSave);
            this.popupMenu1.ItemLinks.Add(this.barButtonItemRestart);
            this.popupMenu1.ItemLinks.Add(this.barButtonItemExit);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbonControl1;
            // 
            // barButtonItemHelp
            // 
            this.barButtonItemHelp.Caption = "Help";
            this.barButtonItemHelp.Id = 19;
            this.barButtonItemHelp.ImageIndex = 76;
            this.barButtonItemHelp.LargeImageIndex = 55;
            this.barButtonItemHelp.Name = "barButtonItemHelp";
            this.barButtonItemHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemHelp_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "About";
            this.barButtonItem6.Id = 17;
            this.barButtonItem6.ImageIndex = 77;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItemRestart
            // 
            this.barButtonItemRestart.Caption = "Restart";
            this.barButtonItemRestart.Id = 107;
            this.barButtonItemRestart.ImageIndex = 100;
            this.barButtonItemRestart.Name = "barButtonItemRestart";
            this.barButtonItemRestart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestart_ItemClick);
            // 
            // barButtonItemExit
            // 
            this.barButtonItemExit.Caption = "Exit";
            this.barButtonItemExit.Id = 105;
            this.barButtonItemExit.ImageIndex = 99;
            this.barButtonItemExit.Name = "barButtonItemExit";
            this.barButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExit_ItemClick);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonAccessibleDescription = "Syncro Knight";
            this.ribbonControl1.ApplicationButtonAccessibleName = "Syncro Knight";
            this.ribbonControl1.ApplicationButtonDropDownControl = this.popupMenu1;
            this.ribbonControl1.ApplicationButtonKeyTip = "SYNCRO KNIGHT";
            this.ribbonControl1.ApplicationCaption = "Syncro Knight";
            this.ribbonControl1.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("ribbonControl1.ApplicationIcon")));
            this.ribbonControl1.Images = this.imageCollectionRegular;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemSave,
            this.barStaticItemNotify,
            this.barButtonItemCancel,
            this.barButtonItemMove,
            this.barButtonItemStartMonitor,
            this.barButtonItemStopAll,
            this.barButtonItemClearAll,
            this.barButtonItemFileWatcher,
            this.barButtonItemProcessAllPlans,
            this.barButtonItem6,
            this.barButtonItemHelp,
            this.barButtonItem9,
            this.barButtonItemSetSchedule,
            this.barButtonItemMoveSelectedSyncPlan,
            this.barSubItemInfoPanels,
            this.barButtonItemRestoreAllFilesToOriginalLocation,
            this.barButtonItemShowScheduleForPlan,
            this.barButtonItemDeletePlan,
            this.barButtonItem19,
            this.barButtonItem20,
            this.barButtonItem21,
            this.barStaticItemVersionInfo,
            this.barButtonItemAbout,
            this.barButtonItemSettings,
            this.ribbonGalleryBarItemSkinsII,
            this.barSubItemPaintStyle,
            this.barButtonItemNinja,
            this.barButtonItemLoadLog,
            this.barButtonItemRunSelectedPlanSelectedLogRows,
            this.barButtonItemRunSelectedDirectories,
            this.barButtonItemDeleteLog,
            this.barButtonItemStandardSuite,
            this.barSubItemLayouts,
            this.barButtonItemSaveLayoutNOw,
            this.barCheckItemSaveLayoutOnClosing,
            this.barButtonItemRestoreDefaultLayout,
            this.barCheckItemRestoreSavedLayoutOnstartup,
            this.barButtonItemRestoreSavedLayout,
            this.barButtonItemEditPlan,
            this.barButtonItemViewTransferLOgRemote,
            this.barButtonItemLoadREmotePlanLIst,
            this.barButtonItemLoadRemoteInternetPlanList,
            this.barButtonItemRestoreSelectedFiles,
            this.barButtonItemContact,
            this.barButtonItemSetManagedRemote,
            this.barButtonItemExportLogFiles,
            this.barButtonItem1,
            this.barEditItemWebSite,
            this.barEditItemWebSiteForum,
            this.barEditItemWebSiteRegister,
            this.barButtonGroup1,
            this.barButtonItemResetEncryptionPassword,
            this.barButtonItemRefresh,
            this.barButtonItemToggleTextIconsPLanList,
            this.barButtonItemExit,
            this.barButtonItemRestart,
            this.barButtonItemCloseAllLogs,
            this.barButtonItemRegister});
            this.ribbonControl1.LargeImages = this.imageCollectionLarger;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 117;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageSetup,
            this.ribbonPage1,
            this.ribbonPage3,
            this.ribbonPageMaintenance});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEditWebsite,
            this.repositoryItemHyperLinkEditForums,
            this.repositoryItemHyperLinkEditRegister});
            this.ribbonControl1.SelectedPage = this.ribbonPageSetup;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.ShowOnMultiplePages;
            this.ribbonControl1.Size = new System.Drawing.Size(1432, 143);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Tag = "Menu Options";
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonItem9);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonItemStopAll);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonItemSave);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonItemRefresh);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barSubItemPaintStyle);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonItemHelp);
            this.ribbonControl1.ToolTipController = this.toolTipController1;
            // 
            // barButtonItemClearAll
            // 
            this.barButtonItemClearAll.Caption = "Delete All Plans";
            this.barButtonItemClearAll.Id = 9;
            this.barButtonItemClearAll.ImageIndex = 81;
            this.barButtonItemClearAll.Name = "barButtonItemClearAll";
            this.barButtonItemClearAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClearAll_ItemClick);
            // 
            // barButtonItemFileWatcher
            // 
            this.barButtonItemFileWatcher.Caption = "Backup Monitor";
            this.barButtonItemFileWatcher.Id = 10;
            this.barButtonItemFileWatcher.LargeImageIndex = 57;
            this.barButtonItemFileWatcher.Name = "barButtonItemFileWatcher";
            this.barButtonItemFileWatcher.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFileWatcher_ItemClick);
            // 
            // barButtonItemProcessAllPlans
            // 
            this.barButtonItemProcessAllPlans.Caption = "Run all Plans";
            this.barButtonItemProcessAllPlans.Id = 12;
            this.barButtonItemProcessAllPlans.ImageIndex = 18;
            this.barButtonItemProcessAllPlans.Name = "barButtonItemProcessAllPlans";
            this.barButtonItemProcessAllPlans.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSyncAllPlan_ItemClick);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Run Selected Plan";
            this.barButtonItem9.Id = 115;
            this.barButtonItem9.ImageIndex = 21;
            this.barButtonItem9.LargeImageIndex = 24;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSyncSelectedPlan_ItemClick);
            // 
            // barButtonItemSetSchedule
            // 
            this.barButtonItemSetSchedule.Caption = "Show all Schedules";
            this.barButtonItemSetSchedule.Id = 29;
            this.barButtonItemSetSchedule.ImageIndex = 79;
            this.barButtonItemSetSchedule.Name = "barButtonItemSetSchedule";
            this.barButtonItemSetSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSetSchedule_ItemClick);
            // 
            // barButtonItemMoveSelectedSyncPlan
            // 
            this.barButtonItemMoveSelectedSyncPlan.Caption = "Move";
            this.barButtonItemMoveSelectedSyncPlan.Hint = "This will delete all files from the source location and move them to the destinatio" +
                "n. Best to clear space on a camera card.";
            this.barButtonItemMoveSelectedSyncPlan.Id = 30;
            this.barButtonItemMoveSelectedSyncPlan.ImageIndex = 78;
            this.barButtonItemMoveSelectedSyncPlan.Name = "barButtonItemMoveSelectedSyncPlan";
            this.barButtonItemMoveSelectedSyncPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMoveSelectedSyncPlan_ItemClick);
            // 
            // barSubItemInfoPanels
            // 
            this.barSubItemInfoPanels.Caption = "Show Hidden Panels";
            this.barSubItemInfoPanels.Id = 33;
            this.barSubItemInfoPanels.Name = "barSubItemInfoPanels";
            this.barSubItemInfoPanels.GetItemData += new System.EventHandler(this.barSubItemDockPanelList_GetItemData);
            // 
            // barButtonItemRestoreAllFilesToOriginalLocation
            // 
            this.barButtonItemRestoreAllFilesToOriginalLocation.Caption = "All files";
            this.barButtonItemRestoreAllFilesToOriginalLocation.Id = 34;
            this.barButtonItemRestoreAllFilesToOriginalLocation.ImageIndex = 88;
            this.barButtonItemRestoreAllFilesToOriginalLocation.Name = "barButtonItemRestoreAllFilesToOriginalLocation";
            this.barButtonItemRestoreAllFilesToOriginalLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestoreAllRemoteFilesOriginalLocation_ItemClick);
            // 
            // barButtonItemShowScheduleForPlan
            // 
            this.barButtonItemShowScheduleForPlan.Caption = "Set Schedule";
            this.barButtonItemShowScheduleForPlan.Id = 41;
            this.barButtonItemShowScheduleForPlan.LargeImageIndex = 61;
            this.barButtonItemShowScheduleForPlan.Name = "barButtonItemShowScheduleForPlan";
            this.barButtonItemShowScheduleForPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowScheduleForPlan_ItemClick);
            // 
            // barButtonItemDeletePlan
            // 
            this.barButtonItemDeletePlan.Caption = "Delete Selected Plan";
            this.barButtonItemDeletePlan.Id = 42;
            this.barButtonItemDeletePlan.ImageIndex = 8;
            this.barButtonItemDeletePlan.Name = "barButtonItemDeletePlan";
            this.barButtonItemDeletePlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteSelectedPlan_ItemClick);
            // 
            // barButtonItem19
            // 
            this.barButtonItem19.Caption = "Local Log";
            this.barButtonItem19.Id = 48;
            this.barButtonItem19.ImageIndex = 50;
            this.barButtonItem19.LargeImageIndex = 49;
            this.barButtonItem19.Name = "barButtonItem19";
            this.barButtonItem19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestoreFromLocalLogToOriginalLocation_ItemClick);
            // 
            // barButtonItem20
            // 
            this.barButtonItem20.Caption = "Remote Log";
            this.barButtonItem20.Id = 50;
            this.barButtonItem20.LargeImageIndex = 48;
            this.barButtonItem20.Name = "barButtonItem20";
            this.barButtonItem20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestoreFromRemoteLogToOriginalLocation_ItemClick);
            // 
            // barButtonItem21
            // 
            this.barButtonItem21.Caption = "Log Select";
            this.barButtonItem21.Id = 51;
            this.barButtonItem21.ImageIndex = 86;
            this.barButtonItem21.Name = "barButtonItem21";
            this.barButtonItem21.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestoreFindSetLocalLogLogToOriginalLocation_ItemClick);
            // 
            // barStaticItemVersionInfo
            // 
            this.barStaticItemVersionInfo.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItemVersionInfo.Caption = "Installed Version";
            this.barStaticItemVersionInfo.Id = 56;
            this.barStaticItemVersionInfo.Name = "barStaticItemVersionInfo";
            this.barStaticItemVersionInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemAbout
            // 
            this.barButtonItemAbout.Caption = "About";
            this.barButtonItemAbout.Id = 57;
            this.barButtonItemAbout.ImageIndex = 77;
            this.barButtonItemAbout.Name = "barButtonItemAbout";
            this.barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAbout_ItemClick);
            // 
            // barButtonItemSettings
            // 
            this.barButtonItemSettings.Caption = "Settings";
            this.barButtonItemSettings.Id = 58;
            this.barButtonItemSettings.ImageIndex = 65;
            this.barButtonItemSettings.LargeImageIndex = 47;
            this.barButtonItemSettings.Name = "barButtonItemSettings";
            this.barButtonItemSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSettings_ItemClick);
            // 
            // ribbonGalleryBarItemSkinsII
            // 
            this.ribbonGalleryBarItemSkinsII.Caption = "ribbonGalleryBarItemSkins";
            // 
            // 
            // 
            this.ribbonGalleryBarItemSkinsII.Gallery.AllowHoverImages = true;
            this.ribbonGalleryBarItemSkinsII.Gallery.ColumnCount = 6;
            this.ribbonGalleryBarItemSkinsII.Gallery.FixedHoverImageSize = false;
            galleryItemGroup1.Caption = "Custom";
            galleryItemGroup2.Caption = "Office";
            this.ribbonGalleryBarItemSkinsII.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1,
            galleryItemGroup2});
            this.ribbonGalleryBarItemSkinsII.Gallery.ImageSize = new System.Drawing.Size(32, 17);
            this.ribbonGalleryBarItemSkinsII.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Right;
            this.ribbonGalleryBarItemSkinsII.Gallery.RowCount = 2;
            this.ribbonGalleryBarItemSkinsII.Gallery.InitDropDownGallery += new DevExpress.XtraBars.Ribbon.InplaceGalleryEventHandler(this.rgbiSkins_Gallery_InitDropDownGallery);
            this.ribbonGalleryBarItemSkinsII.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.rgbiSkins_Gallery_ItemClick);
            this.ribbonGalleryBarItemSkinsII.Id = 59;
            this.ribbonGalleryBarItemSkinsII.Name = "ribbonGalleryBarItemSkinsII";
            // 
            // barSubItemPaintStyle
            // 
            this.barSubItemPaintStyle.Caption = "barSubItemPaintStyles";
            this.barSubItemPaintStyle.Id = 60;
            this.barSubItemPaintStyle.ImageIndex = 82;
            this.barSubItemPaintStyle.LargeImageIndex = 43;
            this.barSubItemPaintStyle.Name = "barSubItemPaintStyle";
            // 
            // barButtonItemNinja
            // 
            this.barButtonItemNinja.Caption = "New Plan Wizard";
            this.barButtonItemNinja.Id = 61;
            this.barButtonItemNinja.ImageIndex = 28;
            this.barButtonItemNinja.LargeImageIndex = 31;
            this.barButtonItemNinja.Name = "barButtonItemNinja";
            this.barButtonItemNinja.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemNinja_ItemClick);
            // 
            // barButtonItemLoadLog
            // 
            this.barButtonItemLoadLog.Caption = "Load Local Log";
            this.barButtonItemLoadLog.Id = 62;
            this.barButtonItemLoadLog.ImageIndex = 89;
            this.barButtonItemLoadLog.LargeImageIndex = 58;
            this.barButtonItemLoadLog.Name = "barButtonItemLoadLog";
            this.barButtonItemLoadLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadLog_ItemClick);
            // 
            // barButtonItemRunSelectedPlanSelectedLogRows
            // 
            this.barButtonItemRunSelectedPlanSelectedLogRows.Caption = "Run Files";
            this.barButtonItemRunSelectedPlanSelectedLogRows.Id = 63;
            this.barButtonItemRunSelectedPlanSelectedLogRows.ImageIndex = 93;
            this.barButtonItemRunSelectedPlanSelectedLogRows.LargeImageIndex = 60;
            this.barButtonItemRunSelectedPlanSelectedLogRows.Name = "barButtonItemRunSelectedPlanSelectedLogRows";
            this.barButtonItemRunSelectedPlanSelectedLogRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRunSelectedPlanSelectedLogRows_ItemClick);
            // 
            // barButtonItemRunSelectedDirectories
            // 
            this.barButtonItemRunSelectedDirectories.Caption = "Run Directories";
            this.barButtonItemRunSelectedDirectories.Id = 69;
            this.barButtonItemRunSelectedDirectories.ImageIndex = 92;
            this.barButtonItemRunSelectedDirectories.Name = "barButtonItemRunSelectedDirectories";
            this.barButtonItemRunSelectedDirectories.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRunSelectedDirectories_ItemClick);
            // 
            // barButtonItemDeleteLog
            // 
            this.barButtonItemDeleteLog.Caption = "Delete Log";
            this.barButtonItemDeleteLog.Id = 70;
            this.barButtonItemDeleteLog.ImageIndex = 91;
            this.barButtonItemDeleteLog.Name = "barButtonItemDeleteLog";
            this.barButtonItemDeleteLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteLog_ItemClick);
            // 
            // barButtonItemStandardSuite
            // 
            this.barButtonItemStandardSuite.Caption = "Plan Suite Wizard";
            this.barButtonItemStandardSuite.Id = 72;
            this.barButtonItemStandardSuite.ImageIndex = 18;
            this.barButtonItemStandardSuite.LargeImageIndex = 21;
            this.barButtonItemStandardSuite.Name = "barButtonItemStandardSuite";
            this.barButtonItemStandardSuite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStandardSuite_ItemClick);
            // 
            // barSubItemLayouts
            // 
            this.barSubItemLayouts.Caption = "Layout Options";
            this.barSubItemLayouts.Id = 73;
            this.barSubItemLayouts.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSaveLayoutNOw),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRestoreDefaultLayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRestoreSavedLayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemRestoreSavedLayoutOnstartup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSaveLayoutOnClosing)});
            this.barSubItemLayouts.Name = "barSubItemLayouts";
            // 
            // barButtonItemSaveLayoutNOw
            // 
            this.barButtonItemSaveLayoutNOw.Caption = "Save Layout";
            this.barButtonItemSaveLayoutNOw.Id = 75;
            this.barButtonItemSaveLayoutNOw.Name = "barButtonItemSaveLayoutNOw";
            this.barButtonItemSaveLayoutNOw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSaveLayoutNOw_ItemClick);
            // 
            // barButtonItemRestoreDefaultLayout
            // 
            this.barButtonItemRestoreDefaultLayout.Caption = "Restore Default Layout";
            this.barButtonItemRestoreDefaultLayout.Id = 77;
            this.barButtonItemRestoreDefaultLayout.Name = "barButtonItemRestoreDefaultLayout";
            this.barButtonItemRestoreDefaultLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestoreDefaultLayout_ItemClick);
            // 
            // barButtonItemRestoreSavedLayout
            // 
            this.barButtonItemRestoreSavedLayout.Caption = "Restore Custom Layout";
            this.barButtonItemRestoreSavedLayout.Id = 79;
            this.barButtonItemRestoreSavedLayout.Name = "barButtonItemRestoreSavedLayout";
            this.barButtonItemRestoreSavedLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestoreSavedLayout_ItemClick);
            // 
            // barCheckItemRestoreSavedLayoutOnstartup
            // 
            this.barCheckItemRestoreSavedLayoutOnstartup.Caption = "Restore Saved Layout On Startup";
            this.barCheckItemRestoreSavedLayoutOnstartup.Checked = true;
            this.barCheckItemRestoreSavedLayoutOnstartup.Id = 78;
            this.barCheckItemRestoreSavedLayoutOnstartup.Name = "barCheckItemRestoreSavedLayoutOnstartup";
            this.barCheckItemRestoreSavedLayoutOnstartup.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemRestoreSavedLayoutOnstartup_CheckedChanged);
            // 
            // barCheckItemSaveLayoutOnClosing
            // 
            this.barCheckItemSaveLayoutOnClosing.Caption = "Save Layout On Closing";
            this.barCheckItemSaveLayoutOnClosing.Checked = true;
            this.barCheckItemSaveLayoutOnClosing.Id = 76;
            this.barCheckItemSaveLayoutOnClosing.Name = "barCheckItemSaveLayoutOnClosing";
            this.barCheckItemSaveLayoutOnClosing.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemSaveLayoutOnClosing_CheckedChanged);
            // 
            // barButtonItemEditPlan
            // 
            this.barButtonItemEditPlan.Caption = "Edit Plan";
            this.barButtonItemEditPlan.Id = 80;
            this.barButtonItemEditPlan.ImageIndex = 9;
            this.barButtonItemEditPlan.LargeImageIndex = 12;
            this.barButtonItemEditPlan.Name = "barButtonItemEditPlan";
            this.barButtonItemEditPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEditPlan_ItemClick);
            // 
            // barButtonItemViewTransferLOgRemote
            // 
            this.barButtonItemViewTransferLOgRemote.Caption = "Load Remote Log";
            this.barButtonItemViewTransferLOgRemote.Id = 81;
            this.barButtonItemViewTransferLOgRemote.ImageIndex = 90;
            this.barButtonItemViewTransferLOgRemote.Name = "barButtonItemViewTransferLOgRemote";
            this.barButtonItemViewTransferLOgRemote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemViewTransferLOgRemote_ItemClick);
            // 
            // barButtonItemLoadREmotePlanLIst
            // 
            this.barButtonItemLoadREmotePlanLIst.Caption = "Network";
            this.barButtonItemLoadREmotePlanLIst.Id = 82;
            this.barButtonItemLoadREmotePlanLIst.LargeImageIndex = 53;
            this.barButtonItemLoadREmotePlanLIst.Name = "barButtonItemLoadREmotePlanLIst";
            this.barButtonItemLoadREmotePlanLIst.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadREmotePlanLIst_ItemClick);
            // 
            // barButtonItemLoadRemoteInternetPlanList
            // 
            this.barButtonItemLoadRemoteInternetPlanList.Caption = "Internet";
            this.barButtonItemLoadRemoteInternetPlanList.Id = 83;
            this.barButtonItemLoadRemoteInternetPlanList.LargeImageIndex = 54;
            this.barButtonItemLoadRemoteInternetPlanList.Name = "barButtonItemLoadRemoteInternetPlanList";
            this.barButtonItemLoadRemoteInternetPlanList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadRemoteInternetPlanList_ItemClick);
            // 
            // barButtonItemRestoreSelectedFiles
            // 
            this.barButtonItemRestoreSelectedFiles.Caption = "Selected Files";
            this.barButtonItemRestoreSelectedFiles.Id = 84;
            this.barButtonItemRestoreSelectedFiles.ImageIndex = 87;
            this.barButtonItemRestoreSelectedFiles.Name = "barButtonItemRestoreSelectedFiles";
            this.barButtonItemRestoreSelectedFiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestoreSelectedPlanSelectedLogRows_ItemClick);
            // 
            // barButtonItemContact
            // 
            this.barButtonItemContact.Caption = "Feedback";
            this.barButtonItemContact.Id = 87;
            this.barButtonItemContact.ImageIndex = 84;
            this.barButtonItemContact.Name = "barButtonItemContact";
            this.barButtonItemContact.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemContact_ItemClick);
            // 
            // barButtonItemSetManagedRemote
            // 
            this.barButtonItemSetManagedRemote.Caption = "Set Managed Remote";
            this.barButtonItemSetManagedRemote.Id = 89;
            this.barButtonItemSetManagedRemote.ImageIndex = 24;
            this.barButtonItemSetManagedRemote.LargeImageIndex = 27;
            this.barButtonItemSetManagedRemote.Name = "barButtonItemSetManagedRemote";
            this.barButtonItemSetManagedRemote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEditPlan_ItemClick);
            // 
            // barButtonItemExportLogFiles
            // 
            this.barButtonItemExportLogFiles.Caption = "Export Logs";
            this.barButtonItemExportLogFiles.Id = 90;
            this.barButtonItemExportLogFiles.ImageIndex = 97;
            this.barButtonItemExportLogFiles.Name = "barButtonItemExportLogFiles";
            this.barButtonItemExportLogFiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExportLogFiles_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Check Version";
            this.barButtonItem1.Id = 96;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barEditItemWebSite
            // 
            this.barEditItemWebSite.Edit = this.repositoryItemHyperLinkEditWebsite;
            this.barEditItemWebSite.EditValue = "http:\\\\www.vendor.example";
            this.barEditItemWebSite.Id = 97;
            this.barEditItemWebSite.ImageIndex = 2;
            this.barEditItemWebSite.Name = "barEditItemWebSite";
            this.barEditItemWebSite.Width = 55;
            this.barEditItemWebSite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditItemWebSiteRegister_ItemClick);
            // 
            // repositoryItemHyperLinkEditWebsite
            // 
            this.repositoryItemHyperLinkEditWebsite.AutoHeight = false;
            this.repositoryItemHyperLinkEditWebsite.Caption = "Website";
            this.repositoryItemHyperLinkEditWebsite.Name = "repositoryItemHyperLinkEditWebsite";
            this.repositoryItemHyperLinkEditWebsite.SingleClick = true;
            // 
            // barEditItemWebSiteForum
            // 
            this.barEditItemWebSiteForum.Edit = this.repositoryItemHyperLinkEditForums;
            this.barEditItemWebSiteForum.EditValue = "http:\\\\www.vendor.example";
            this.barEditItemWebSiteForum.Id = 98;
            this.barEditItemWebSiteForum.ImageIndex = 95;
            this.barEditItemWebSiteForum.Name = "barEditItemWebSiteForum";
            this.barEditItemWebSiteForum.Width = 55;
            this.barEditItemWebSiteForum.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditItemWebSiteRegister_ItemClick);
            // 
            // repositoryItemHyperLinkEditForums
            // 
            this.repositoryItemHyperLinkEditForums.AutoHeight = false;
            this.repositoryItemHyperLinkEditForums.Caption = "Forums";
            this.repositoryItemHyperLinkEditForums.Name = "repositoryItemHyperLinkEditForums";
            this.repositoryItemHyperLinkEditForums.SingleClick = true;
            this.repositoryItemHyperLinkEditForums.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.repositoryItemHyperLinkEditForums_OpenLink);
            // 
            // barEditItemWebSiteRegister
            // 
            this.barEditItemWebSiteRegister.Edit = this.repositoryItemHyperLinkEditRegister;
            this.barEditItemWebSiteRegister.EditValue = "http:\\\\www.vendor.example";
            this.barEditItemWebSiteRegister.Id = 99;
            this.barEditItemWebSiteRegister.ImageIndex = 96;
            this.barEditItemWebSiteRegister.Name = "barEditItemWebSiteRegister";
            this.barEditItemWebSiteRegister.Width = 55;
            this.barEditItemWebSiteRegister.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditItemWebSiteRegister_ItemClick);
            // 
            // repositoryItemHyperLinkEditRegister
            // 
            this.repositoryItemHyperLinkEditRegister.AutoHeight = false;
            this.repositoryItemHyperLinkEditRegister.Caption = "Purchase";
            this.repositoryItemHyperLinkEditRegister.Name = "repositoryItemHyperLinkEditRegister";
            this.repositoryItemHyperLinkEditRegister.SingleClick = true;
            this.repositoryItemHyperLinkEditRegister.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.repositoryItemHyperLinkEditRegister_OpenLink);
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.Id = 100;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // barButtonItemResetEncryptionPassword
            // 
            this.barButtonItemResetEncryptionPassword.Caption = "Reset Password";
            this.barButtonItemResetEncryptionPassword.Id = 101;
            this.barButtonItemResetEncryptionPassword.ImageIndex = 98;
            this.barButtonItemResetEncryptionPassword.Name = "barButtonItemResetEncryptionPassword";
            this.barButtonItemResetEncryptionPassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemResetEncryptionPassword_ItemClick);
            // 
            // barButtonItemRefresh
            // 
            this.barButtonItemRefresh.Caption = "Refresh";
            this.barButtonItemRefresh.Id = 103;
            this.barButtonItemRefresh.ImageIndex = 70;
            this.barButtonItemRefresh.LargeImageIndex = 2;
            this.barButtonItemRefresh.Name = "barButtonItemRefresh";
            this.barButtonItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRefresh_ItemClick);
            // 
            // barButtonItemToggleTextIconsPLanList
            // 
            this.barButtonItemToggleTextIconsPLanList.Caption = "Toggle Option Text";
            this.barButtonItemToggleTextIconsPLanList.Id = 104;
            this.barButtonItemToggleTextIconsPLanList.Name = "barButtonItemToggleTextIconsPLanList";
            this.barButtonItemToggleTextIconsPLanList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemToggleTextIconsPLanList_ItemClick);
            // 
            // barButtonItemCloseAllLogs
            // 
            this.barButtonItemCloseAllLogs.Caption = "Close Logs";
            this.barButtonItemCloseAllLogs.Id = 109;
            this.barButtonItemCloseAllLogs.LargeImageIndex = 62;
            this.barButtonItemCloseAllLogs.Name = "barButtonItemCloseAllLogs";
            this.barButtonItemCloseAllLogs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCloseAllLogs_ItemClick);
            // 
            // barButtonItemRegister
            // 
            this.barButtonItemRegister.Caption = "Registration ";
            this.barButtonItemRegister.Id = 110;
            this.barButtonItemRegister.LargeImageIndex = 63;
            this.barButtonItemRegister.Name = "barButtonItemRegister";
            this.barButtonItemRegister.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRegister_ItemClick);
            // 
            // imageCollectionLarger
            // 
            this.imageCollectionLarger.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollectionLarger.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionLarger.ImageStream")));
            // 
            // ribbonPageSetup
            // 
            this.ribbonPageSetup.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup8,
            this.ribbonPageGroup10,
            this.ribbonPageGroup4});
            this.ribbonPageSetup.Name = "ribbonPageSetup";
            this.ribbonPageSetup.Tag = "Setup Menu Bar";
            this.ribbonPageSetup.Text = "Setup ";
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItemNinja);
            this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItemStandardSuite);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.Text = "New";
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemEditPlan);
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemSetSchedule);
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemDeletePlan);
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemClearAll);
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemShowScheduleForPlan);
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemSetManagedRemote);
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.Text = "Edit";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItemSave);
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItemRefresh);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Tools";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup9,
            this.ribbonPageGroup3,
            this.ribbonPageGroup5});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Tag = "Transfer Menu Bar";
            this.ribbonPage1.Text = "Transfer";
            // 
            // ribbonPageGroup9
            // 
            this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItemStartMonitor);
            this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItemFileWatcher);
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            this.ribbonPageGroup9.Text = "Automatic";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem9);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItemMoveSelectedSyncPlan);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItemProcessAllPlans);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItemRunSelectedDirectories);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItemRunSelectedPlanSelectedLogRows);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Manual";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItemLoadLog);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItemViewTransferLOgRemote);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItemDeleteLog);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItemResetEncryptionPassword);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItemCloseAllLogs);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "Log";
            // 
            // ribbonPage3
            // 
            this.ribbonPage3.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup6});
            this.ribbonPage3.Name = "ribbonPage3";
            this.ribbonPage3.Tag = "Restore Menu Bar";
            this.ribbonPage3.Text = "Restore";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem19);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemRestoreAllFilesToOriginalLocation);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem21);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemRestoreSelectedFiles);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem20);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Restore";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.AllowTextClipping = false;
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItemLoadRemoteInternetPlanList);
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItemLoadREmotePlanLIst);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Import Backup Plans";
            // 
            // ribbonPageMaintenance
            // 
            this.ribbonPageMaintenance.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupLayout,
            this.ribbonPageGroup7,
            this.ribbonPageGroup11,
            this.ribbonPageGroup2});
            this.ribbonPageMaintenance.Name = "ribbonPageMaintenance";
            this.ribbonPageMaintenance.Tag = "Maintenance Menu Bar";
            this.ribbonPageMaintenance.Text = "Maintenance";
            // 
            // ribbonPageGroupLayout
            // 
            this.ribbonPageGroupLayout.ItemLinks.Add(this.barSubItemLayouts);
            this.ribbonPageGroupLayout.ItemLinks.Add(this.barSubItemInfoPanels);
            this.ribbonPageGroupLayout.ItemLinks.Add(this.barButtonItemToggleTextIconsPLanList);
            this.ribbonPageGroupLayout.Name = "ribbonPageGroupLayout";
            this.ribbonPageGroupLayout.Text = "Layout";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.ribbonGalleryBarItemSkinsII);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.Text = "Skins";
            // 
            // ribbonPageGroup11
            // 
            this.ribbonPageGroup11.AllowTextClipping = false;
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItemRegister);
            this.ribbonPageGroup11.ItemLinks.Add(this.barEditItemWebSiteForum);
            this.ribbonPageGroup11.ItemLinks.Add(this.barEditItemWebSiteRegister);
            this.ribbonPageGroup11.ItemLinks.Add(this.barEditItemWebSite);
            this.ribbonPageGroup11.Name = "ribbonPageGroup11";
            this.ribbonPageGroup11.Text = "Synco Knight";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItemSettings);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItemAbout);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItemExportLogFiles);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItemContact);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItemHelp);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Advisor";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItemNotify);
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItemVersionInfo);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 871);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1432, 25);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            this.toolTipController1.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipController1_BeforeShow);
            // 
            // barButtonItemSyncSelected
            // 
            this.barButtonItemSyncSelected.Caption = "Run Selected Plan";
            this.barButtonItemSyncSelected.Id = 1;
            this.barButtonItemSyncSelected.LargeImageIndex = 15;
            this.barButtonItemSyncSelected.Name = "barButtonItemSyncSelected";
            this.barButtonItemSyncSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSyncSelectedPlan_ItemClick);
            // 
            // barButtonItemSelectFilesToRestore
            // 
            this.barButtonItemSelectFilesToRestore.Caption = "Select Files to Restore";
            this.barButtonItemSelectFilesToRestore.Id = 39;
            this.barButtonItemSelectFilesToRestore.Name = "barButtonItemSelectFilesToRestore";
            this.barButtonItemSelectFilesToRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSelectFilesToRestore_ItemClick);
            // 
            // barButtonItemSelectRestoreToTEMPDirectory
            // 
            this.barButtonItemSelectRestoreToTEMPDirectory.Caption = "Restore to Temp Directory";
            this.barButtonItemSelectRestoreToTEMPDirectory.Id = 35;
            this.barButtonItemSelectRestoreToTEMPDirectory.LargeImageIndex = 16;
            this.barButtonItemSelectRestoreToTEMPDirectory.Name = "barButtonItemSelectRestoreToTEMPDirectory";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // contextMenuStripNotifyIcon
            // 
            this.contextMenuStripNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem,
            this.restartToolStripMenuItem,
            this.showSyncroKnightToolStripMenuItem});
            this.contextMenuStripNotifyIcon.Name = "contextMenuStripNotifyIcon";
            this.contextMenuStripNotifyIcon.Size = new System.Drawing.Size(181, 70);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::SyncroKnightApp.Properties.Resources.Close;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.notifyIcon1Close_Click);
            // 
            // restartToolStripMenuItem
            // 
            this.restartToolStripMenuItem.Image = global::SyncroKnightApp.Properties.Resources.Restart;
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.restartToolStripMenuItem.Text = "Restart";
            this.restartToolStripMenuItem.Click += new System.EventHandler(this.restartToolStripMenuItem_Click);
            // 
            // showSyncroKnightToolStripMenuItem
            // 
            this.showSyncroKnightToolStripMenuItem.Image = global::SyncroKnightApp.Properties.Resources.Armor_Helmet;
            this.showSyncroKnightToolStripMenuItem.Name = "showSyncroKnightToolStripMenuItem";
            this.showSyncroKnightToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.showSyncroKnightToolStripMenuItem.Text = "Show Syncro Knight";
            this.showSyncroKnightToolStripMenuItem.Click += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // timerTrialVersion
            // 
            this.timerTrialVersion.Tick += new System.EventHandler(this.timerTrialVersion_Tick);
            // 
            // SyncroKnight
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1432, 896);
            this.Controls.Add(this.planManager);
            this.Controls.Add(this.dockPanelFileReport);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SyncroKnight";
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "Syncro Knight";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SyncroKnight_Load);
            this.Shown += new System.EventHandler(this.SyncroKnight_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SyncroKnight_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionRegular)).EndInit();
            this.controlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingControllerSyncroKnight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerSyncroKnight)).EndInit();
            this.dockPanelFileReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditWebsite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditForums)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarger)).EndInit();
            this.contextMenuStripNotifyIcon.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
