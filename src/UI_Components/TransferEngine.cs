using FortitudeITUtilities;

using SyncroKnightApp.UI;
using static SyncroKnightApp.UI.SyncroKnight;

using SyncroKnightApp.Utilities.DataSets;
using SyncroKnightApp.Utilities.Managers.Transfer;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SyncroKnightApp.UI_Components
{
    /// <summary>
    /// Class TransferEngine.
    /// </summary>
    public partial class TransferEngine : WorkerEngine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransferEngine"/> class.
        /// </summary>
        public TransferEngine()
        {
            InitializeComponent();
            // The worker name must be set before the background worker is initialised, since the
            // initialisation may use it.
            TRANSFER_WORKER_NAME = Properties.Settings.Default.WorkerNameTransferEngine;
            backgroundWorkerEngine_Init();
        }

        #region Overrides

        /// <summary>
        /// Handles the DoWork event of the backgroundWorkerEngine control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        /// <exception cref="System.InvalidOperationException">Unknown sync type.</exception>
        protected override void backgroundWorkerEngine_DoWork(object sender,
                                              DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorkerExtended worker = sender as BackgroundWorkerExtended;

                // A cancel requested before work starts ends the job without touching syncData.
                if (worker.CancellationPending)
                {
                    return;
                }
                if (e.Argument is SYNCData)
                {
                    syncData = e.Argument as SYNCData;
                    // Mode NONE means there is nothing to transfer, so the job ends quietly.
                    if (syncData.Mode != SYNCData.TRANSFER_MODE.NONE)
                    {
                        manageTransfer(syncData);
                    }
                }
                else
                {
                    // Any argument that is not a SYNCData is reported through the exception
                    // handler below instead of being thrown to the worker.
                    throw new InvalidOperationException("Unknown sync type");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are handled here and not rethrown, so the worker always completes
                // normally as far as its completion event can tell.
                FortitudeITUtilities.AppMate.HandleException(ex);
            }
        }

        /// <summary>
        /// Loads the log file.
        /// </summary>
        /// <param name="syncData">The sync data.</param>
        /// <param name="worker">The worker.</param>
        private void loadLogFile(SYNCData syncData, BackgroundWorkerExtended worker)
        {
        }

        #endregion //Overrides
    }
}
