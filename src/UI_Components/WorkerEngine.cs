/*
 * Runs sync plans one at a time on a single background worker, queues plans that arrive while it
 * is busy, and reports the progress of each file through events that a hosting UI can subscribe
 * to. RunWorkerAsync_CheckToInitQueue creates the worker on first use. If the worker is busy, it
 * puts the plan on planWaitlist. If the worker is idle, it fills the plan row's temporary sub
 * directory and prepend name, may prompt for an encryption key, and then starts the worker. A
 * subclass supplies the DoWork handler, while manageTransfer and manageRestore choose a
 * TransferManager, check the drives and the key, walk the file list and raise start, per-file and
 * end events. When the worker completes, one waiting plan is dequeued and handed to
 * TransferDequedWaitListPlanDoWork listeners, and the transferManager field is replaced on every
 * run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Security.Cryptography;
using DevExpress.XtraEditors;
using SyncroKnightApp.Utilities.DataSets;
using SyncroKnightApp.UI;
using SyncroKnightApp.UI.Messages;
using SyncroKnightApp.Properties;
using FortitudeITUtilities;
using SyncroKnightApp.Utilities.Managers.Transfer.Amazon;
using SyncroKnightApp.Utilities.Managers.Transfer;
using SyncroKnightApp.Utilities.Interfaces;

namespace SyncroKnightApp.UI_Components
{
    /// <summary>
    /// Abstract user control that holds the worker, the waitlist and the worker registry;
    /// subclasses supply backgroundWorkerEngine_DoWork, and it implements IBackGroundWorkerRegister
    /// through registerBackgroundWorkers and getRegisteredWorkers.
    /// </summary>
    public abstract class WorkerEngine : XtraUserControl, IBackGroundWorkerRegister
    {
        /// <summary>
        /// Stays null until the first RunWorkerAsync_CheckToInitQueue call creates it through
        /// backgroundWorkerEngine_Init; manageTransfer and manageRestore poll its
        /// CancellationPending, and getFileListToTransfer hands it to the file iterator.
        /// </summary>
        protected BackgroundWorkerExtended backgroundWorkerEngine;
        /// <summary>
        /// Read from application settings when the instance is built and passed to the
        /// BackgroundWorkerExtended constructor as the worker's name.
        /// </summary>
        protected string TRANSFER_WORKER_NAME = SyncroKnightApp.Properties.Settings.Default.WorkerNameTransferEngine;
        /// <summary>
        /// FIFO of SYNCData objects waiting for the busy worker; RunWorkerCompleted removes one
        /// entry per completed run, and Contains keeps the same object from being queued twice.
        /// </summary>
        protected Queue planWaitlist = new Queue();
        /// <summary>
        /// Passed along with every fatal error event raised from
        /// backgroundWorkerEngine_ProgressChanged; this class only reads it and leaves setting it
        /// to subclasses.
        /// </summary>
        protected SYNCData syncData;
        /// <summary>
        /// Maps a worker user name to a BackgroundWorkerExtended; cancelBackgroundWorkers and
        /// isBackgroundWorkersRunning visit only the workers registered here.
        /// </summary>
        Hashtable backgroundWorkerStore = new Hashtable();
        /// <summary>
        /// Replaced by getTransferManager at the start of every manageTransfer or manageRestore
        /// call, and then used by drivesReady, getFileList and the per-file transfer and restore
        /// calls of that run.
        /// </summary>
        TransferManager transferManager;
        SyncroKnightApp.Utilities.DataSets.SyncroKnightDS.SyncroKnightDataRow syncPlanRestoreRow;
        /// <summary>
        /// Designer container that Dispose releases when it is not null.
        /// </summary>
        private IContainer components;

        public WorkerEngine()
        {
            // Creates the components container and sets font auto scaling; the worker itself is
            // not created until a plan is run.
            InitializeComponent();
        }

        #region Events

        #region TransferEndedEvent
        // Create a delegate for the event.
        protected virtual void RaiseTransferEndedEvent(bool cancelled, SYNCResultPlanData _SYNCResultPlanData)
        {
            // Events is the control's EventHandlerList, and indexing it with the static key
            // returns the combined delegate of all subscribers or null when there are none.
            // Handlers run synchronously on whichever thread calls this method.
            TransferEndedEventHandler transferEndedDoWork = (TransferEndedEventHandler)Events[_TransferEndedDoWork];
            if (transferEndedDoWork != null)
            {
                // Call the delegate to raise the event.
                TransferEndedEventArgs e = new TransferEndedEventArgs(cancelled, _SYNCResultPlanData);
                transferEndedDoWork(this, e);
            }
        }

        /// <summary>
        /// Fires immediately after the task is completed
        /// </summary>
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event TransferEndedEventHandler TransferEndedDoWork
        {
            // Handlers are stored in the per-instance Events list under a static key object, so
            // each control keeps its own subscribers.
            add { Events.AddHandler(_TransferEndedDoWork, value); }
            remove { Events.RemoveHandler(_TransferEndedDoWork, value); }
        }
        /// <summary>
        /// Used only for its identity as a lookup key into Events.
        /// </summary>
        private static readonly object _TransferEndedDoWork = new object();
        public delegate void TransferEndedEventHandler(object sender, TransferEndedEventArgs e);
        /// <summary>
        /// Sent when a transfer or restore run finishes in any way, through the finally block of
        /// manageTransfer or manageRestore.
        /// </summary>
        public class TransferEndedEventArgs : EventArgs
        {
            private bool cancelled;

            SYNCResultPlanData _SYNCResultPlanData;
            public TransferEndedEventArgs(bool cancelled, SYNCResultPlanData _SYNCResultPlanData)
            {
                this.cancelled = cancelled;
                this._SYNCResultPlanData = _SYNCResultPlanData;
            }
            /// <summary>
            /// Both manageTransfer and manageRestore pass false here even when the loop stopped for
            /// cancellation, so listeners should read the plan data's TrasnferStatus, which is
            /// CANCELLED in that case.
            /// </summary>
            public bool Cancelled
            {
                get { return cancelled; }
            }
            /// <summary>
            /// This is the same result object that was updated throughout the run, with Progress
            /// reset to 0 just before the event is raised.
            /// </summary>
            public SYNCResultPlanData SYNCResultPlanData
            {
                get
                {
                    return _SYNCResultPlanData;
                }
            }
        }
        #endregion

        #region TransferStartedEvent
        // Create a delegate for the event.
        protected virtual void RaiseTransferStartedEvent(SYNCResultPlanData _SYNCResultPlanData)
        {
            // Raised by every restore and, for transfers, only when the mode is ALL; the plan data
            // has status STARTING at that point.
            TransferStartedEventHandler transferStartedDoWork = (TransferStartedEventHandler)Events[_TransferStartedDoWork];
            if (transferStartedDoWork != null)
            {
                // Call the delegate to raise the event.
                TransferStartedEventArgs e = new TransferStartedEventArgs(_SYNCResultPlanData);
                transferStartedDoWork(this, e);
            }
        }

        /// <summary>
        /// Fires immediately after the task is completed
        /// </summary>
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event TransferStartedEventHandler TransferStartedDoWork
        {
            add { Events.AddHandler(_TransferStartedDoWork, value); }
            remove { Events.RemoveHandler(_TransferStartedDoWork, value); }
        }
        private static readonly object _TransferStartedDoWork = new object();
        public delegate void TransferStartedEventHandler(object sender, TransferStartedEventArgs e);
        /// <summary>
        /// Carries the plan result object before any file has been processed.
        /// </summary>
        public class TransferStartedEventArgs : EventArgs
        {
            SYNCResultPlanData _SYNCResultPlanData;
            public TransferStartedEventArgs(SYNCResultPlanData _SYNCResultPlanData)
            {
                this._SYNCResultPlanData = _SYNCResultPlanData;
            }
            public SYNCResultPlanData SYNCResultPlanData
            {
                get
                {
                    return _SYNCResultPlanData;
                }
            }
        }
        #endregion

        #region TransferDequedWaitListEvent
        // Create a delegate for the event.
        protected virtual void RaiseTransferDequedWaitListPlanEvent(SYNCData syncData)
        {
            // Raised from RunWorkerCompleted with the plan that was just dequeued. The handler
            // must start it, for example by passing it back to RunWorkerAsync_CheckToInitQueue;
            // this class does not run it itself.
            TransferDequedWaitListPlanEventHandler transferDequedWaitListPlanEvent = (TransferDequedWaitListPlanEventHandler)Events[_TransferDequedWaitListPlanDoWork];
            if (transferDequedWaitListPlanEvent != null)
            {
                // Call the delegate to raise the event.
                TransferDequedWaitListPlanEventArgs e = new TransferDequedWaitListPlanEventArgs(syncData);
                transferDequedWaitListPlanEvent(this, e);
            }
        }

        /// <summary>
        /// Fires immediately after the task is completed
        /// </summary>
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event TransferDequedWaitListPlanEventHandler TransferDequedWaitListPlanDoWork
        {
            add { Events.AddHandler(_TransferDequedWaitListPlanDoWork, value); }
            remove { Events.RemoveHandler(_TransferDequedWaitListPlanDoWork, value); }
        }
        private static readonly object _TransferDequedWaitListPlanDoWork = new object();
        public delegate void TransferDequedWaitListPlanEventHandler(object sender, TransferDequedWaitListPlanEventArgs e);
        /// <summary>
        /// Its SyncData is null when the dequeued entry was not a SYNCData, because the cast uses
        /// as.
        /// </summary>
        public class TransferDequedWaitListPlanEventArgs : EventArgs
        {
            private SYNCData syncData;
            public TransferDequedWaitListPlanEventArgs(SYNCData syncData)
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
        #endregion

        #region TransferProgressUpdateStartEvent
        // Create a delegate for the event.
        protected virtual void RaiseTransferProgressUpdateStartEvent(SYNCResultPlanData _SYNCResultPlanData, SYNCResultFileData _SYNCResultFileData)
        {
            // Raised only by manageTransfer, once per file and before transferFile, when the
            // file's result data holds just the FileInfo.
            TransferProgressUpdateStartEventHandler transferProgressUpdateStartDoWork = (TransferProgressUpdateStartEventHandler)Events[_TransferProgressUpdateStartDoWork];
            if (transferProgressUpdateStartDoWork != null)
            {
                // Call the delegate to raise the event.
                TransferProgressUpdateStartEventArgs e = new TransferProgressUpdateStartEventArgs(_SYNCResultPlanData, _SYNCResultFileData);
                transferProgressUpdateStartDoWork(this, e);
            }
        }

        /// <summary>
        /// Fires immediately after the task is completed
        /// </summary>
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event TransferProgressUpdateStartEventHandler TransferProgressUpdateStartDoWork
        {
            add { Events.AddHandler(_TransferProgressUpdateStartDoWork, value); }
            remove { Events.RemoveHandler(_TransferProgressUpdateStartDoWork, value); }
        }
        private static readonly object _TransferProgressUpdateStartDoWork = new object();
        public delegate void TransferProgressUpdateStartEventHandler(object sender, TransferProgressUpdateStartEventArgs e);
        /// <summary>
        /// Both objects are live and are mutated afterwards: the plan data changes on the next
        /// file, and the file data changes when the transfer returns.
        /// </summary>
        public class TransferProgressUpdateStartEventArgs : EventArgs
        {
            SYNCResultPlanData _SYNCResultPlanData;
            SYNCResultFileData _SYNCResultFileData;
            public TransferProgressUpdateStartEventArgs(SYNCResultPlanData _SYNCResultPlanData, SYNCResultFileData _SYNCResultFileData)
            {
                this._SYNCResultPlanData = _SYNCResultPlanData;
                this._SYNCResultFileData = _SYNCResultFileData;
            }
            public SYNCResultPlanData SYNCResultPlanData
            {
                get
                {
                    return _SYNCResultPlanData;
                }
            }
            public SYNCResultFileData SYNCResultFileData
            {
                get
                {
                    return _SYNCResultFileData;
                }
            }
        }
        #endregion

        #region TransferProgressUpdateEndEvent
        // Create a delegate for the event.
        protected virtual void RaiseTransferProgressUpdateEndEvent(SYNCResultPlanData _SYNCResultPlanData, SYNCResultFileData _SYNCResultFileData)
        {
            // Raised once per file by manageTransfer and manageRestore, both after success and
            // after a caught per-file exception, so every attempted file produces exactly one end
            // event.
            TransferProgressUpdateEndEventHandler _transferProgressUpdateEndDoWork = (TransferProgressUpdateEndEventHandler)Events[_TransferProgressUpdateEndDoWork];
            if (_transferProgressUpdateEndDoWork != null)
            {
                // Call the delegate to raise the event.
                TransferProgressUpdateEndEventArgs e = new TransferProgressUpdateEndEventArgs(_SYNCResultPlanData, _SYNCResultFileData);
                _transferProgressUpdateEndDoWork(this, e);
            }
        }

        /// <summary>
        /// Fires immediately after the task is completed
        /// </summary>
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event TransferProgressUpdateEndEventHandler TransferProgressUpdateEndDoWork
        {
            add { Events.AddHandler(_TransferProgressUpdateEndDoWork, value); }
            remove { Events.RemoveHandler(_TransferProgressUpdateEndDoWork, value); }
        }
        private static readonly object _TransferProgressUpdateEndDoWork = new object();
        public delegate void TransferProgressUpdateEndEventHandler(object sender, TransferProgressUpdateEndEventArgs e);
        /// <summary>
        /// When a per-file exception occurs, SYNCResultFileData carries transferResult ERROR and
        /// the exception message, and the plan data keeps running.
        /// </summary>
        public class TransferProgressUpdateEndEventArgs : EventArgs
        {
            SYNCResultPlanData _SYNCResultPlanData;
            SYNCResultFileData _SYNCResultFileData;
            public TransferProgressUpdateEndEventArgs(SYNCResultPlanData _SYNCResultPlanData, SYNCResultFileData _SYNCResultFileData)
            {
                this._SYNCResultPlanData = _SYNCResultPlanData;
                this._SYNCResultFileData = _SYNCResultFileData;
            }
            public SYNCResultPlanData SYNCResultPlanData
            {
                get
                {
                    return _SYNCResultPlanData;
                }
            }
            public SYNCResultFileData SYNCResultFileData
            {
                get
                {
                    return _SYNCResultFileData;
                }
            }
        }
        #endregion

        #region TransferProgressErrorEvent
        // Create a delegate for the event.
        protected virtual void RaiseTransferProgressErrorEvent(string error)
        {
            // Raised from backgroundWorkerEngine_ProgressChanged for progress error codes, using
            // the ToString of the report's UserState.
            TransferProgressErrorEventHandler _transferProgressErrorDoWork = (TransferProgressErrorEventHandler)Events[_TransferProgressErrorDoWork];
            if (_transferProgressErrorDoWork != null)
            {
                // Call the delegate to raise the event.
                TransferProgressErrorEventArgs e = new TransferProgressErrorEventArgs(error);
                _transferProgressErrorDoWork(this, e);
            }
        }

        /// <summary>
        /// Fires immediately after the task is completed
        /// </summary>
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event TransferProgressErrorEventHandler TransferProgressErrorDoWork
        {
            add { Events.AddHandler(_TransferProgressErrorDoWork, value); }
            remove { Events.RemoveHandler(_TransferProgressErrorDoWork, value); }
        }
        private static readonly object _TransferProgressErrorDoWork = new object();
        public delegate void TransferProgressErrorEventHandler(object sender, TransferProgressErrorEventArgs e);
        /// <summary>
        /// Exposes the message through a property named _error.
        /// </summary>
        public class TransferProgressErrorEventArgs : EventArgs
        {
            string error;
            public TransferProgressErrorEventArgs(string error)
            {
                this.error = error;
            }
            public string _error
            {
                get { return error; }
            }
        }
        #endregion

        #region TransferFatalErrorEvent
        // Create a delegate for the event.
        protected virtual void RaiseTransferFatalErrorEvent(string error, SYNCData syncData)
        {
            // Raised on the thread that handles ProgressChanged, for fatal error reports and for
            // any exception thrown while a report is being decoded.
            TransferFatalErrorEventHandler _transferFatalErrorDoWork = (TransferFatalErrorEventHandler)Events[_TransferFatalErrorDoWork];
            if (_transferFatalErrorDoWork != null)
            {
                // Call the delegate to raise the event.
                TransferFatalErrorEventArgs e = new TransferFatalErrorEventArgs(error, syncData);
                _transferFatalErrorDoWork(this, e);
            }
        }

        /// <summary>
        /// Fires immediately after the task is completed
        /// </summary>
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event TransferFatalErrorEventHandler TransferFatalErrorDoWork
        {
            add { Events.AddHandler(_TransferFatalErrorDoWork, value); }
            remove { Events.RemoveHandler(_TransferFatalErrorDoWork, value); }
        }
        private static readonly object _TransferFatalErrorDoWork = new object();
        public delegate void TransferFatalErrorEventHandler(object sender, TransferFatalErrorEventArgs e);
        /// <summary>
        /// Pairs the message with the class's syncData field as it was when the report was handled.
        /// </summary>
        public class TransferFatalErrorEventArgs : EventArgs
        {
            string error;
            private SYNCData syncData;

            public TransferFatalErrorEventArgs(string error, SYNCData syncData)
            {
                this.error = error;
                this.syncData = syncData;
            }
            public string _error
            {
                get { return error; }
            }
            public SYNCData SyncData
            {
                get
                {
                    return syncData;
                }
            }
        }
        #endregion

        #region TrasnferREportEndEndEvent
        // Create a delegate for the event.
        protected virtual void RaiseTrasnferREportEndEndEvent(TransferManager transferManager)
        {
            // The key is qualified with the class name because the local delegate variable has the
            // same name as the static key field.
            TrasnferREportEndEndEventHandler _TrasnferREportEndEndDoWork = (TrasnferREportEndEndEventHandler)Events[WorkerEngine._TrasnferREportEndEndDoWork];
            if (_TrasnferREportEndEndDoWork != null)
            {
                // Call the delegate to raise the event.
                TrasnferREportEndEndEventArgs e = new TrasnferREportEndEndEventArgs(transferManager);
                _TrasnferREportEndEndDoWork(this, e);
            }
        }

        /// <summary>
        /// Fires immediately after the task is completed
        /// </summary>
        [Category("Behavior")]
        [Description("Fires immediately after a...")]
        public event TrasnferREportEndEndEventHandler TrasnferREportEndEndDoWork
        {
            add { Events.AddHandler(_TrasnferREportEndEndDoWork, value); }
            remove { Events.RemoveHandler(_TrasnferREportEndEndDoWork, value); }
        }
        private static readonly object _TrasnferREportEndEndDoWork = new object();
        public delegate void TrasnferREportEndEndEventHandler(object sender, TrasnferREportEndEndEventArgs e);
        /// <summary>
        /// Gives listeners the TransferManager instance passed to the raise method, so they can
        /// read the state of that manager.
        /// </summary>
        public class TrasnferREportEndEndEventArgs : EventArgs
        {
            private TransferManager transferManager;

            public TrasnferREportEndEndEventArgs(TransferManager transferManager)
            {
                this.transferManager = transferManager;
            }

            public TransferManager _transferManager
            {
                get
                {
                    return transferManager;
                }
            }
        }
        #endregion

        #endregion

        #region Background Workers

        /// <summary>
        /// Receives the SYNCData passed to RunWorkerAsync as e.Argument, and runs on a thread-pool
        /// thread.
        /// </summary>
        abstract protected void backgroundWorkerEngine_DoWork(object sender, DoWorkEventArgs e);

        /// <summary>
        /// Called only while backgroundWorkerEngine is null, so the three handlers are attached
        /// exactly once per control.
        /// </summary>
        protected void backgroundWorkerEngine_Init()
        {
            // Extender to pass in the UI List, and handle some events
            backgroundWorkerEngine = new BackgroundWorkerExtended(this, TRANSFER_WORKER_NAME);
            // Both flags are needed: ReportProgress would throw without the first, and CancelAsync
            // would throw without the second, which would stop the CancellationPending checks in
            // the file loops from ever seeing a request.
            backgroundWorkerEngine.WorkerReportsProgress = true;
            backgroundWorkerEngine.WorkerSupportsCancellation = true;
            backgroundWorkerEngine.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerEngine_ProgressChanged);
            backgroundWorkerEngine.DoWork += new DoWorkEventHandler(backgroundWorkerEngine_DoWork);
            backgroundWorkerEngine.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerEngine_RunWorkerCompleted);
        }

        /// <summary>
        /// The ProgressPercentage value is used as a report type code that BackgroundWorkerExtended
        /// classifies, not as a percentage. Start and update codes pass through without any action
        /// here.
        /// </summary>
        protected virtual void backgroundWorkerEngine_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (!BackgroundWorkerExtended.isStart(e.ProgressPercentage) &&
                    !BackgroundWorkerExtended.isUpdate(e.ProgressPercentage))
                {
                    if (BackgroundWorkerExtended.isFatalError(e.ProgressPercentage))
                    {
                        // ToString is called before the Exception test, so a report with a null
                        // UserState throws here; the catch below then raises a fatal error event
                        // with the full exception text.
                        string message = e.UserState.ToString();
                        if (e.UserState is Exception)
                        {
                            message = (e.UserState as Exception).Message;
                        }
                        // An Exception payload is reduced to its Message, and any other payload is
                        // sent as its ToString.
                        RaiseTransferFatalErrorEvent(message, syncData);
                    }
                    else if (BackgroundWorkerExtended.isMarqueUpdate(e.ProgressPercentage))
                    {
                        // DO Nothing
                    }
                    else if (BackgroundWorkerExtended.isProgressError(e.ProgressPercentage))
                    {
                        RaiseTransferProgressErrorEvent(e.UserState.ToString());
                   }
                    else if (BackgroundWorkerExtended.isMessage(e.ProgressPercentage))
                    {
                        // Message reports only go to the console and raise no event.
                        Console.WriteLine(e.UserState.ToString());
                    }
                    else if (BackgroundWorkerExtended.isEnd(e.ProgressPercentage))
                    {
                        /// HANDLED IN ANOTHER FUNCTION
                    }
                    else
                    {
                        // Any code that none of the classifiers recognise ends here and is turned
                        // into a fatal error event by the catch.
                        throw new InvalidOperationException("Unkown worker progress type");
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged first and then also raised as a fatal error event, so
                // one bad report appears in both places.
                AppMate.HandleException(ex);
                RaiseTransferFatalErrorEvent(ex.ToString(), syncData);
            }
        }

        /// <summary>
        /// The completion result, its error and its cancel flag are not inspected here; the only
        /// job is to hand one waiting plan onward. BackgroundWorker raises this on the thread that
        /// started it.
        /// </summary>
        protected virtual void backgroundWorkerEngine_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (planWaitlist.Count > 0)
                {
                    AppMate.WriteLine(String.Format("Items in queue: {0} attempting to deq and run", planWaitlist.Count));
                    // Exactly one plan is removed per completed run, so a queue of three drains
                    // over three further runs, each started by a listener.
                    object syncDataObj = planWaitlist.Dequeue();
                    RaiseTransferDequedWaitListPlanEvent(syncDataObj as SYNCData);
                }
            }
            catch (Exception x)
            {
                AppMate.HandleException(x);
            }
        }

        /// <summary>
        /// Public entry point for running a plan. Whether the worker is busy decides between
        /// queueing and an immediate start.
        /// </summary>
        public void RunWorkerAsync_CheckToInitQueue(SYNCData syncData)
        {
            try
            {
                if (backgroundWorkerEngine == null)
                {
                    backgroundWorkerEngine_Init();
                }
                // When the worker is busy and AskToQueue is false, the plan is queued silently
                // because queCurrent stays true.
                if (this.backgroundWorkerEngine.IsBusy)
                {
                    bool queCurrent = true;
                    if (syncData.AskToQueue)
                    {
                        // In NONE mode the busy worker turns the request away with an information
                        // box and does not queue it.
                        if (syncData.Mode == SYNCData.TRANSFER_MODE.NONE)
                        {
                            queCurrent = false;
                            MessageBox.Show(this,"System is executing another plan.\r\nTry again later.", "Unable to view log", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            DialogResult dr = MessageBox.Show(this, "System is executing another plan.\r\nYes to add to Run List.\r\nNo to abort", "Add to Run List?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            // Only Yes queues the plan; No, Cancel and closing the box all drop
                            // it.
                            if (dr != DialogResult.Yes)
                            {
                                queCurrent = false;
                            }
                        }
                    }

                    if (queCurrent)
                    {
                        AppMate.WriteLine("Adding plan(s) to queue: " + syncData.Plan.Plan_Name);
                        // Contains compares with Equals, so resubmitting the same SYNCData object
                        // while it waits leaves the queue unchanged.
                        if (!this.planWaitlist.Contains(syncData))
                        {
                            this.planWaitlist.Enqueue(syncData);
                        }
                    }
                }
                else
                {
                    AppMate.WriteLine("Running plan(s): " + syncData.Plan.Plan_Name);
                    // These preparation steps run on the calling thread before the worker starts,
                    // so their dialogs have an owner window and the plan row's Temp_ fields and
                    // stored key are in place when the background work begins.
                    getEncryptKey(syncData.Plan);
                    setDefaultSubDrirectory(syncData.Plan);
                    setDefaultPrependFileNames(syncData.Plan);
                    // Passes syncData to the worker, where it arrives in DoWork as e.Argument.
                    backgroundWorkerEngine.RunWorkerAsync(syncData);
                }
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        /// <summary>
        /// Acts only when Encrypt is set and contains no "N", checked case-insensitively as a
        /// substring; for example "Y" goes on, while "N" or "no" stops here.
        /// </summary>
        private void getEncryptKey(SyncroKnightDS.SyncroKnightDataRow syncRow)
        {
            if (!syncRow.IsEncryptNull() && (!Regex.IsMatch(syncRow.Encrypt, "N", RegexOptions.IgnoreCase)))
            {
                String AES256 = null;
                // With false, the call is used to look up a stored key through the ref argument. A
                // key of exactly 8 characters counts as already present, and then no prompt is
                // shown.
                EncryptOMatic.defaultDirectory(ref AES256, false);
                if (AES256 != null && AES256.Length == 8)
                {
                    return; 
                }
               
                // Without a usable stored key the user is prompted. If the dialog is cancelled
                // nothing is stored, and manageTransfer or manageRestore later stops that run with
                // "Unable to encrypt".
                PasswordInput pw = new PasswordInput();
                DialogResult result = pw.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    AES256 = pw.PASSWORD;
                    // With true, the call is given the entered password to keep, so the next
                    // lookup with false can find it.
                    EncryptOMatic.defaultDirectory(ref AES256, true);
                }
                pw.Dispose();
            }
        }

        /// <summary>
        /// Sets Temp_Prepend_File_Name from the plan's Prepend_Names option. Each test is an
        /// unanchored, case-insensitive match against an enum member's name, so the first branch
        /// whose name appears anywhere in the value wins. A null Prepend_Names makes Regex throw,
        /// and the catch logs it and leaves the previous value unchanged.
        /// </summary>
        private void setDefaultPrependFileNames(SyncroKnightDS.SyncroKnightDataRow syncRow)
        {
            try
            {
                if (Regex.IsMatch(syncRow.Prepend_Names, SyncroKnight.PREPEND_FILE_DEFAULTS.DEVICE_NAME.ToString(), RegexOptions.IgnoreCase))
                {
                    // Uses the volume label of the plan's source path.
                    syncRow.Temp_Prepend_File_Name = NetworkMate.getVolumeLabel(syncRow.Full_Name_From);
                }
                else if (Regex.IsMatch(syncRow.Prepend_Names, SyncroKnight.PREPEND_FILE_DEFAULTS.DATE.ToString(), RegexOptions.IgnoreCase))
                {
                    DateTime tempDate = DateTime.Now.Date;
                    // tempDate comes from DateTime.Now.Date, so TimeOfDay is always 00:00:00, e.g.
                    // "2024_3_5_00_00_00" (colons are not allowed in Windows file names). Parts
                    // are not zero padded.
                    syncRow.Temp_Prepend_File_Name = tempDate.Year + "_" + tempDate.Month + "_" + tempDate.Day + "_" + tempDate.TimeOfDay.ToString().Replace(':', '_');
                }
                else if (Regex.IsMatch(syncRow.Prepend_Names, SyncroKnight.PREPEND_FILE_DEFAULTS.USER.ToString(), RegexOptions.IgnoreCase))
                {
                    syncRow.Temp_Prepend_File_Name = Environment.UserName;
                }
                else if (Regex.IsMatch(syncRow.Prepend_Names, SyncroKnight.PREPEND_FILE_DEFAULTS.MACHINE.ToString(), RegexOptions.IgnoreCase))
                {
                    syncRow.Temp_Prepend_File_Name = Environment.MachineName;
                }
                else if (Regex.IsMatch(syncRow.Prepend_Names, SyncroKnight.PREPEND_FILE_DEFAULTS.PROMPT.ToString(), RegexOptions.IgnoreCase))
                {
                    PrependFileNameInput pw = new PrependFileNameInput();
                    pw.TITLE = "Enter Prepend for Files for " + syncRow.Plan_Name;
                    // If the dialog is cancelled, the value from the previous run stays unchanged
                    // because the field is neither set nor cleared.
                    DialogResult result = pw.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        syncRow.Temp_Prepend_File_Name = pw.USER_INPUT;
                    }
                    pw.Dispose();
                }
                else
                {
                    // Any unrecognised option clears the prepend value so that no name is added.
                    syncRow.SetTemp_Prepend_File_NameNull();
                }
            }
            catch (Exception x)
            {
                AppMate.HandleException(x);
            }
        }

        /// <summary>
        /// Same selection scheme as setDefaultPrependFileNames, but for Temp_Sub_Directory. There
        /// is no final else branch, so an unrecognised option keeps whatever value an earlier run
        /// left behind.
        /// </summary>
        private void setDefaultSubDrirectory(SyncroKnightDS.SyncroKnightDataRow syncRow)
        {
            try
            {
                // A null option and NONE_AS_IS are treated the same: no sub directory is added.
                if (syncRow.IsDefault_DirectoryNull() || Regex.IsMatch(syncRow.Default_Directory, UI.SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.NONE_AS_IS.ToString(), RegexOptions.IgnoreCase))
                {
                    syncRow.SetTemp_Sub_DirectoryNull();
                }
                else if (Regex.IsMatch(syncRow.Default_Directory, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DEVICE_NAME.ToString(), RegexOptions.IgnoreCase))
                {
                    syncRow.Temp_Sub_Directory = NetworkMate.getVolumeLabel(syncRow.Full_Name_From);
                }
                else if (Regex.IsMatch(syncRow.Default_Directory, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.DATE.ToString(), RegexOptions.IgnoreCase))
                {
                    DateTime tempDate = DateTime.Now.Date;
                    // This gives the same shape as the prepend date, with unpadded month and day,
                    // so month 3 and day 5 give "_3_5_" followed by "00_00_00".
                    syncRow.Temp_Sub_Directory = String.Format("{0}_{1}_{2}_{3}",tempDate.Year,tempDate.Month,tempDate.Day,tempDate.TimeOfDay.ToString().Replace(':', '_'));
                }
                else if (Regex.IsMatch(syncRow.Default_Directory, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.USER.ToString(), RegexOptions.IgnoreCase))
                {
                    syncRow.Temp_Sub_Directory = Environment.UserName;
                }
                else if (Regex.IsMatch(syncRow.Default_Directory, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.MACHINE.ToString(), RegexOptions.IgnoreCase))
                {
                    syncRow.Temp_Sub_Directory = Environment.MachineName;
                }
                else if (Regex.IsMatch(syncRow.Default_Directory, SyncroKnight.DEFAULT_TRANSFER_DIRECTORY.PROMPT.ToString(), RegexOptions.IgnoreCase))
                {
                    PrependFileNameInput pw = new PrependFileNameInput();
                    pw.TITLE = "Enter Sub Directory Name for " + syncRow.Plan_Name;
                    // Cancelling this dialog keeps the previous Temp_Sub_Directory, just as in the
                    // prepend prompt.
                    DialogResult result = pw.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        syncRow.Temp_Sub_Directory = pw.USER_INPUT;
                    }
                    pw.Dispose();
                }
            }
            catch (Exception x)
            {
                AppMate.HandleException(x);
            }
        }

        /// <summary>
        /// Sends a cancel request through SyncroKnight.cancelBackGroundWorker to every worker in
        /// the registry; workers that were never registered are not affected.
        /// </summary>
        public void cancelBackgroundWorkers()
        {
            BackgroundWorkerExtended worker;
            foreach (object key in backgroundWorkerStore.Keys)
            {
                worker = (BackgroundWorkerExtended)backgroundWorkerStore[key];
                SyncroKnight.cancelBackGroundWorker(worker);
            }
        }

        /// <summary>
        /// Returns true as soon as any registered worker is busy, and false for an empty registry.
        /// </summary>
        public bool isBackgroundWorkersRunning()
        {
            BackgroundWorkerExtended worker;
            foreach (object key in backgroundWorkerStore.Keys)
            {
                worker = (BackgroundWorkerExtended)backgroundWorkerStore[key];
                if (worker.IsBusy)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the field itself, so changes made by the caller are seen by later cancel and
        /// busy checks.
        /// </summary>
        public Hashtable getRegisteredWorkers()
        {
            return backgroundWorkerStore;
        }

        /// <summary>
        /// A name that is already present is ignored and the first worker registered under it is
        /// kept; a null name makes Hashtable throw.
        /// </summary>
        public void registerBackgroundWorkers(BackgroundWorkerExtended worker, string workerUserName)
        {
            if (!backgroundWorkerStore.Contains(workerUserName))
            {
                backgroundWorkerStore.Add(workerUserName,worker);
            }
        }
        #endregion
        
       #region Transfering Files

        /// <summary>
        /// Ceiling-rounds count/total to a percentage clamped between 1 and 100, with 0 for an
        /// empty list. For example, total 3 and count 1 give 33.3, rounded up to 34; total 1000 and
        /// count 1 give 0.1, rounded up to 1; count 0 is raised to 1.
        /// </summary>
        private int getProgressPercentage(int total, int count)
        {
            try
            {
                if (total == 0) { return 0; }
                double d = ((double)count / total);
                d *= 100;
                double dValue = Math.Ceiling(d);
                if (dValue > 100.0) { return 100; }
                if (dValue < 1.0) { return 1; }
                return (int)dValue;
            }
            catch (Exception x)
            {
                AppMate.HandleException(x);
                return 0;
            }
        }

        /// <summary>
        /// Turns the plan's filter option into a list of extension patterns. ALL_MEDIA is tested
        /// first, using unanchored and case-insensitive matching. ALL_FILES and unrecognised values
        /// both give a single "*". A null filter makes Regex throw, which is not caught here.
        /// </summary>
        StringCollection getFilterList(string filter)
        {
            StringCollection tempExtensionList = null;
            if (Regex.IsMatch(filter, SyncroKnight.FILTER_TYPES.ALL_MEDIA.ToString(), RegexOptions.IgnoreCase))
            {
                // A new collection is built so that merging image, video and audio extensions does
                // not change any of the settings collections.
                tempExtensionList = new StringCollection();
                StringCollection ImageExtensions = SyncroKnightApp.Properties.Settings.Default.ImageExtensions;
                foreach (string ext in ImageExtensions)
                {
                    tempExtensionList.Add(ext);
                }
                StringCollection VideoExtensions = SyncroKnightApp.Properties.Settings.Default.VideoExtensions;
                foreach (string ext in VideoExtensions)
                {
                    tempExtensionList.Add(ext);
                }
                StringCollection AudioExtensions = SyncroKnightApp.Properties.Settings.Default.AudioExtensions;
                foreach (string ext in AudioExtensions)
                {
                    tempExtensionList.Add(ext);
                }
            }
            else if (Regex.IsMatch(filter, SyncroKnight.FILTER_TYPES.IMAGES.ToString(), RegexOptions.IgnoreCase))
            {
                // The settings collection itself is returned, not a copy, so adding to the result
                // would change the setting.
                tempExtensionList = SyncroKnightApp.Properties.Settings.Default.ImageExtensions;
            }
            else if (Regex.IsMatch(filter, SyncroKnight.FILTER_TYPES.VIDEOS.ToString(), RegexOptions.IgnoreCase))
            {
                tempExtensionList = SyncroKnightApp.Properties.Settings.Default.VideoExtensions;
            }
            else if (Regex.IsMatch(filter, SyncroKnight.FILTER_TYPES.MUSIC.ToString(), RegexOptions.IgnoreCase))
            {
                tempExtensionList = SyncroKnightApp.Properties.Settings.Default.AudioExtensions;
            }
            else if (Regex.IsMatch(filter, SyncroKnight.FILTER_TYPES.ALL_FILES.ToString(), RegexOptions.IgnoreCase))
            {
                tempExtensionList = new StringCollection();
                tempExtensionList.Add("*");
            }
            else
            {
                tempExtensionList = new StringCollection();
                tempExtensionList.Add("*");
            }
            return tempExtensionList;
        }

        /// <summary>
        /// A single FileIteratorSyncMate walks every directory in turn and appends into one list
        /// through the ref argument, so the result is in the order of directoryInfoList. The
        /// directory event handlers attached here do nothing.
        /// </summary>
        public ArrayList getFileListToTransfer(StringCollection filterCriteria, DirectoryInfo[] directoryInfoList, bool doSubDirectories)
        {
            ArrayList fileListToReturn = new ArrayList();
            FileIteratorSyncMate fism = new FileIteratorSyncMate(backgroundWorkerEngine, filterCriteria);
            fism.DirectoryEndedDoWork += new FileIteratorSyncMate.DirectoryEndedEventHandler(fism_DirectoryEndedDoWork);
            fism.DirectoryEndedErrorDoWork += new FileIteratorSyncMate.DirectoryEndedErrorEventHandler(fism_DirectoryEndedErrorDoWork);
            fism.DirectoryStartedDoWork += new FileIteratorSyncMate.DirectoryStartedEventHandler(fism_DirectoryStartedDoWork);
            foreach (DirectoryInfo directoryInfo in directoryInfoList)
            {
                fism.handleDirectory(ref fileListToReturn, directoryInfo, doSubDirectories);
            }
            return fileListToReturn;
        }

        private void fism_DirectoryStartedDoWork(object sender, FileIteratorSyncMate.DirectoryStartedEventArgs e)
        {
        }

        private void fism_DirectoryEndedErrorDoWork(object sender, FileIteratorSyncMate.DirectoryEndedErrorEventArgs e)
        {
        }

        private void fism_DirectoryEndedDoWork(object sender, FileIteratorSyncMate.DirectoryEndedEventArgs e)
        {
        }
                    
        /// <summary>
        /// Builds the list of items for one run. In DIRECTORY mode only the given directories are
        /// scanned, without subfolders; in ALL mode the plan's whole source tree is scanned
        /// recursively. In any other mode dirList stays null, and a transfer fails when
        /// getFileListToTransfer loops over it, which manageTransfer records as ERROR.
        /// </summary>
        private ArrayList getFileList(SYNCData syncData, BackgroundWorker worker, bool transfer)
        {
            ArrayList fileList = null;

            // FILES mode works on files picked earlier (log rows, changed files). Because that list
            // is returned as is, no directory scan or filter applies and the transfer flag is ignored.
            if (syncData.Mode == SYNCData.TRANSFER_MODE.FILES)
            {
                fileList = syncData.FileLogRows;
            }
            else
            {  // DIRECTORY | ALL
                DirectoryInfo[] dirList = null;
                bool checkSubFolders = true;
                if (syncData.Mode == SYNCData.TRANSFER_MODE.DIRECTORY)
                {
                    dirList = syncData.DirectoryList;
                    checkSubFolders = false;
                }
                else if (syncData.Mode == SYNCData.TRANSFER_MODE.ALL)
                {
                    // Transfer all.
                    dirList = new DirectoryInfo[] { new DirectoryInfo(syncData.Plan.Full_Name_From) };
                    checkSubFolders = true;
                }

                if (transfer)
                {
                    // The filter is applied only to scans for a transfer; a restore gets its list
                    // straight from the transfer manager.
                    StringCollection filterCriteria = getFilterList(syncData.Plan.Filter);
                    fileList = getFileListToTransfer(filterCriteria, dirList, checkSubFolders);
                }
                else
                {
                    // This depends on getTransferManager having already set transferManager for
                    // this run.
                    fileList = transferManager.getFileListToRestore(syncData.Plan);
                }
            }
            return fileList;
        }

        /// <summary>
        /// Returns the result of transferManager.areDrivesReady, which fills errorMessage through
        /// the ref argument; the caller throws that message as the plan's error.
        /// </summary>
        private bool drivesReady(BackgroundWorkerExtended worker, ref string errorMessage)
        {
            bool driveFound = transferManager.areDrivesReady(ref errorMessage);
            if (!driveFound)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The result object is created before the try block, so the finally block can always raise
        /// TransferEndedDoWork with it, whether the run completes, is cancelled, or fails.
        /// </summary>
        public void manageTransfer(SYNCData syncData)
        {
            SYNCResultPlanData syncResultPlanData = getNewPlanResultData(syncData);
            try
            {
                // Passing false makes SYNC and MOVE plans acceptable. An unsupported plan throws,
                // and the catch below records it as ERROR.
                getTransferManager(syncData, false);
                string errorMessage = null;
                if (!drivesReady(backgroundWorkerEngine, ref errorMessage))
                {
                    throw new Exception(errorMessage);
                }

                #region Encrypt

                // Unlike the substring test in getEncryptKey, this is an exact, case-sensitive
                // comparison with "Y".
                if (syncData.Plan.IsEncryptNull() == false && syncData.Plan.Encrypt == "Y")
                {
                    // The key is cleared first and set only from a stored key of exactly 8
                    // characters; otherwise the run stops before any file is touched.
                    transferManager.ENCRYPT_KEY = null;
                    string AES256From = null;
                    EncryptOMatic.defaultDirectory(ref AES256From, false);
                    if (AES256From != null && AES256From.Length == 8)
                    {
                        transferManager.ENCRYPT_KEY = AES256From;
                    }
                    else
                    {
                        throw new Exception("Unable to encrypt");
                    }
                }

                #endregion
               
                syncResultPlanData.PlanName = syncData.Plan.Plan_Name;
                syncResultPlanData.FileNumOf = "";
                syncResultPlanData.Progress = 0;
                syncResultPlanData.TrasnferStatus = UI.SyncroKnight.TRANSFER_STATUS.STARTING;
                syncResultPlanData.Transfer_Mode = syncData.Mode;
                // Files are counted only after the manager and the key checks pass, so a failure
                // there leaves Progress at 0 and FileNumOf empty.
                ArrayList fileList = getFileList(syncData, backgroundWorkerEngine, true);
                // Only ALL mode raises the started event before the file loop. DIRECTORY and FILES
                // runs start straight with progress updates.
                if (syncData.Mode == SYNCData.TRANSFER_MODE.ALL)
                {
                    RaiseTransferStartedEvent(syncResultPlanData);
                }

                SYNCResultFileData syncResultFileData;
                int fileListTotal = fileList.Count;
                FileInfo tempInfo = null;
                int counter = 1;
                syncResultPlanData.TrasnferStatus = SyncroKnight.TRANSFER_STATUS.WORKING;
                int progressPercent = 0;
                foreach (object syncFileInfo in fileList)
                {
                    // Entries that are not FileInfo become null here and are still passed to
                    // transferFile.
                    tempInfo = syncFileInfo as FileInfo;
                    // Cancellation is checked before each file. The return statement still runs
                    // the finally block, so the end event fires with status CANCELLED.
                    if (backgroundWorkerEngine.CancellationPending)
                    {
                        syncResultPlanData.TrasnferStatus = SyncroKnight.TRANSFER_STATUS.CANCELLED;
                        return;
                    }

                    syncResultFileData = new SYNCResultFileData();
                    syncResultFileData.transferedFile = tempInfo;

                    // Progress is computed before the file is sent, using the 1-based counter; for
                    // 4 files it reads 25, 50, 75 and then 100, with FileNumOf "1 / 4" up to "4 /
                    // 4".
                    progressPercent = getProgressPercentage(fileListTotal, counter);

                    syncResultPlanData.Progress = progressPercent;
                    syncResultPlanData.FileNumOf = String.Format("{0} / {1}", counter, fileListTotal);
                    counter++;

                    // Each file has its own try block, so one failed file is reported through its
                    // end event and the loop moves on to the next file.
                    try
                    {
                        RaiseTransferProgressUpdateStartEvent(syncResultPlanData, syncResultFileData);
                        transferManager.transferFile(ref syncResultFileData, tempInfo);
                        RaiseTransferProgressUpdateEndEvent(syncResultPlanData, syncResultFileData);

                    }
                    catch (Exception xx)
                    {
                        AppMate.HandleException(xx);
                        syncResultFileData.transferResult = TransferManager.TRANSFER_RESULT.ERROR;
                        syncResultFileData.ErrorMessage = xx.Message;
                        RaiseTransferProgressUpdateEndEvent(syncResultPlanData, syncResultFileData);
                    }
                }
                // A run that reached the end is COMPLETED even if individual files failed; those
                // failures show only in their file results.
                syncResultPlanData.TrasnferStatus = SyncroKnight.TRANSFER_STATUS.COMPLETED;
            }
            catch (Exception x)
            {
                AppMate.HandleException(x);
                syncResultPlanData.ErrorMessage = x.Message;
                // Setup failures such as a drive that is not ready, an unsupported plan, a missing
                // key or a list error all end here with the exception message.
                syncResultPlanData.TrasnferStatus = SyncroKnight.TRANSFER_STATUS.ERROR;
            }
            finally
            {
                // Reset on every path, so listeners always receive Progress 0 with the end event.
                syncResultPlanData.Progress = 0;
                // sync completes (not cancelled)
                RaiseTransferEndedEvent(false, syncResultPlanData);
            }
        }

        /// <summary>
        /// Mirrors manageTransfer for restoring. The started event is always raised, files get only
        /// end events, status goes from STARTING straight to COMPLETED, and the plan's source path
        /// is used as the destination.
        /// </summary>
        public void manageRestore(SYNCData syncData)
        {
            SYNCResultPlanData syncResultPlanData = getNewPlanResultData(syncData);
            try
            {
                // Restore also passes false, so SYNC and MOVE plans get a TransferManagerSync here
                // just as in a transfer.
                getTransferManager(syncData, false);

                string errorMessage = null;
                // As in manageTransfer, a drive that is not ready stops the restore here, and the
                // thrown message goes into the plan result as an ERROR status.
                if (!drivesReady(backgroundWorkerEngine, ref errorMessage))
                {
                    throw new Exception(errorMessage);
                }

                #region Encrypt

                if (syncData.Plan.IsEncryptNull() == false && syncData.Plan.Encrypt == "Y")
                {
                    transferManager.ENCRYPT_KEY = null;
                    string AES256From = null;
                    EncryptOMatic.defaultDirectory(ref AES256From, false);
                    if (AES256From != null && AES256From.Length == 8)
                    {
                        transferManager.ENCRYPT_KEY = AES256From;
                    }
                    else
                    {
                        throw new Exception("Unable to encrypt");
                    }
                }

                #endregion

                // Raised after the drive and key checks, so a restore that fails during setup goes
                // straight to the end event without a started event.
                RaiseTransferStartedEvent(syncResultPlanData);
                ArrayList fileList = getFileList(syncData, backgroundWorkerEngine, false);
                
                int fileListTotal = fileList.Count;
                // Files are restored into the plan's source path, which is created first if it
                // does not exist.
                string _To = syncData.Plan.Full_Name_From;
                if (!Directory.Exists(_To))
                {
                    Directory.CreateDirectory(_To);
                }

                int counter = 1;

                int progressPercent = 0;
                foreach (object syncFileInfo in fileList)
                {
                    if (backgroundWorkerEngine.CancellationPending)
                    {
                        syncResultPlanData.TrasnferStatus = SyncroKnight.TRANSFER_STATUS.CANCELLED;
                        return;
                    }
                    // Null entries are skipped without advancing the counter, although
                    // fileListTotal includes them. For example, 4 entries with one null end at "3
                    // / 4" and 75.
                    if (syncFileInfo != null)
                    {
                        SYNCResultFileData syncResultFileData = new SYNCResultFileData();
                        

                        progressPercent = getProgressPercentage(fileListTotal, counter);
                        syncResultPlanData.Progress = progressPercent;
                        syncResultPlanData.FileNumOf = counter + " / " + fileListTotal;
                        counter++;

                        try
                        {
                            // restoreFile receives the raw list entry and fills syncResultFileData
                            // through the ref argument.
                            transferManager.restoreFile(ref syncResultFileData, syncFileInfo);
                            RaiseTransferProgressUpdateEndEvent(syncResultPlanData, syncResultFileData);
                        }
                        catch (Exception xx)
                        {
                            AppMate.HandleException(xx);
                            syncResultFileData.transferResult = TransferManager.TRANSFER_RESULT.ERROR;
                            syncResultFileData.ErrorMessage = xx.Message;
                            RaiseTransferProgressUpdateEndEvent(syncResultPlanData, syncResultFileData);
                        }
                    }
                }
                // As with a transfer, files that failed do not change the COMPLETED status.
                syncResultPlanData.TrasnferStatus = SyncroKnight.TRANSFER_STATUS.COMPLETED;
            }
            catch (Exception x)
            {
                AppMate.HandleException(x);
                syncResultPlanData.ErrorMessage = x.Message;
                syncResultPlanData.TrasnferStatus = SyncroKnight.TRANSFER_STATUS.ERROR;
            }
            finally
            {
                syncResultPlanData.Progress = 0;
                // sync completes (not cancelled)
                RaiseTransferEndedEvent(false, syncResultPlanData);
            }
        }

        /// <summary>
        /// Static and builds a new object each time, so listeners holding the result of an earlier
        /// run are not changed by a new run.
        /// </summary>
        private static SYNCResultPlanData getNewPlanResultData(SYNCData syncData)
        {
            SYNCResultPlanData syncResultPlanData = new SYNCResultPlanData();
            syncResultPlanData.PlanName = syncData.Plan.Plan_Name;
            syncResultPlanData.FileNumOf = "";
            syncResultPlanData.Progress = 0;
            syncResultPlanData.TrasnferStatus = UI.SyncroKnight.TRANSFER_STATUS.STARTING;
            syncResultPlanData.Transfer_Mode = syncData.Mode;
            return syncResultPlanData;
        }

        /// <summary>
        /// Chooses the manager for the plan, and the destination type takes priority over the mode.
        /// "Managed Remote" and "Remote" are prefix matches and pick their manager for any mode.
        /// Otherwise the mode is matched as a case-insensitive substring. With restore set to true,
        /// SYNC and MOVE plans fall through to "Unacceptable plan".
        /// </summary>
        private void getTransferManager(SYNCData syncData, bool restore)
        {
            try
            {
                SyncroKnightDS.SyncroKnightDataRow fullRow = syncData.Plan;
                if (Regex.IsMatch(fullRow.Drive_Type_To, "^Managed Remote"))
                {
                    // Because the pattern is anchored, "Remote" alone does not match here, and a
                    // value beginning with "Managed Remote" never reaches the FTP branch.
                    transferManager = new TransferManagerAmazonS3(syncData.Plan);
                }
                else if (Regex.IsMatch(fullRow.Drive_Type_To, "^Remote"))
                {
                    transferManager = new TransferManagerFTP(syncData.Plan, syncData.SyncroKnightFTPDS);
                }
                else if (Regex.IsMatch(fullRow.Mode, UI.SyncroKnight.SYNC_MODE.BACKUP.ToString(), RegexOptions.IgnoreCase))
                {
                    transferManager = new TransferManagerBackup(syncData.Plan);
                }
                else if (!restore && Regex.IsMatch(fullRow.Mode, UI.SyncroKnight.SYNC_MODE.SYNC.ToString(), RegexOptions.IgnoreCase))
                {
                    transferManager = new TransferManagerSync(syncData.Plan);
                }
                else if (!restore && Regex.IsMatch(fullRow.Mode, UI.SyncroKnight.SYNC_MODE.MOVE.ToString(), RegexOptions.IgnoreCase))
                {
                    // MOVE reuses the sync manager and switches it to move behaviour with
                    // setTempMoveMode.
                    transferManager = new TransferManagerSync(syncData.Plan);
                    transferManager.setTempMoveMode();
                }
                else
                {
                    throw new Exception("Unacceptable plan");
                }
            }
            catch (Exception x)
            {
                AppMate.HandleException(x);
                // The exception is logged and then rethrown, and the caller's catch logs it again
                // and records it as the plan's error.
                throw x;
            }
        }

        #endregion

        /// <summary>
        /// Standard control disposal: the designer container is released only on an explicit
        /// dispose, and base disposal always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based auto scaling; the
        /// control has no child controls of its own.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
