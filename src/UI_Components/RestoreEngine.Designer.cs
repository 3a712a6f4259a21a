#pragma warning disable 1591

namespace SyncroKnightApp.UI_Components
{
    public class RestoreEngine : WorkerEngine
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
        public RestoreEngine()
        {
            InitializeComponent();
            TRANSFER_WORKER_NAME = Properties.Settings.Default.WorkerNameRestoreEngine;
            backgroundWorkerEngine_Init();
        }


        /// <summary>
        /// If there is a argument of SYNCData, call manageRestore.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void  backgroundWorkerEngine_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            try
            {

                FortitudeITUtilities.BackgroundWorkerExtended backgroundWorkerEngine = sender as FortitudeITUtilities.BackgroundWorkerExtended;

                if (backgroundWorkerEngine.CancellationPending)
                {
                    return;
                }


                if (e.Argument is Utilities.Managers.Transfer.SYNCData)
                {
                    syncData = e.Argument as Utilities.Managers.Transfer.SYNCData;

                    manageRestore(e.Argument as Utilities.Managers.Transfer.SYNCData);
                }

            }
            catch (System.Exception ex)
            {

                FortitudeITUtilities.AppMate.HandleException(ex);
            }
        }
    }
}
