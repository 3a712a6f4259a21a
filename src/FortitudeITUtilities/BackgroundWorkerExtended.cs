/*
 * Subclasses BackgroundWorker so that its progress channel carries several kinds of report, each
 * on a fixed code. The worker thread calls one reportProgress* method, and the owner's
 * ProgressChanged handler passes e.ProgressPercentage to the matching static is* test to tell them
 * apart. The constructor hands the new instance to its owner's register.
 */
using System.ComponentModel;
using SyncroKnightApp.Utilities.Interfaces;

namespace FortitudeITUtilities
{
    /// <summary>
    /// A BackgroundWorker with a display name that registers itself with its owner, so the owner can
    /// list and cancel it. Each report kind travels on its own progress code, outside 0..100.
    /// </summary>
    public class BackgroundWorkerExtended : BackgroundWorker
    {
        /// <summary>
        /// The codes must stay distinct from each other. Each is* test matches exactly one code, so
        /// a plain 0..100 percentage matches none of them.
        /// </summary>
        private const int START = 1001;
        private const int UPDATE = 1002;
        private const int END = 1003;
        private const int FATAL_ERROR = 1004;
        private const int PROGRESS_ERROR = 1005;
        private const int MESSAGE = 1006;
        private const int MARQUE_UPDATE = 1007;

        private readonly string userFriendlyName;

        public BackgroundWorkerExtended(IBackGroundWorkerRegister owner, string userFriendlyName)
        {
            this.userFriendlyName = userFriendlyName;
            // The owner receives the worker during construction, before the caller can attach
            // DoWork or ProgressChanged handlers.
            owner.registerBackgroundWorkers(this, userFriendlyName);
        }

        public string UserFriendlyName
        {
            get { return userFriendlyName; }
        }

        /// <summary>
        /// These calls throw InvalidOperationException unless WorkerReportsProgress is true, and
        /// this class never sets it. The userState object reaches the handler as e.UserState.
        /// </summary>
        public void reportProgressStart(object userState) { ReportProgress(START, userState); }
        public void reportProgressUpdate(object userState) { ReportProgress(UPDATE, userState); }
        public void reportProgressEnd(object userState) { ReportProgress(END, userState); }
        public void reportProgressFatalError(object userState) { ReportProgress(FATAL_ERROR, userState); }
        public void reportProgressError(object userState) { ReportProgress(PROGRESS_ERROR, userState); }
        public void reportProgressMessage(object userState) { ReportProgress(MESSAGE, userState); }
        public void reportProgressMarqueUpdate(object userState) { ReportProgress(MARQUE_UPDATE, userState); }

        /// <summary>
        /// The tests are static, so a ProgressChanged handler can classify a code without a
        /// reference to the worker.
        /// </summary>
        public static bool isStart(int progressCode) { return progressCode == START; }
        public static bool isUpdate(int progressCode) { return progressCode == UPDATE; }
        public static bool isEnd(int progressCode) { return progressCode == END; }
        public static bool isFatalError(int progressCode) { return progressCode == FATAL_ERROR; }
        public static bool isProgressError(int progressCode) { return progressCode == PROGRESS_ERROR; }
        public static bool isMessage(int progressCode) { return progressCode == MESSAGE; }
        public static bool isMarqueUpdate(int progressCode) { return progressCode == MARQUE_UPDATE; }
    }
}
