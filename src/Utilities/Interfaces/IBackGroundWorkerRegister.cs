using System.Collections;
using FortitudeITUtilities;

namespace SyncroKnightApp.Utilities.Interfaces
{
    /// <summary>
    /// A holder of named background workers, so the main form can list and cancel all of them.
    /// </summary>
    public interface IBackGroundWorkerRegister
    {
        void cancelBackgroundWorkers();
        bool isBackgroundWorkersRunning();
        Hashtable getRegisteredWorkers();
        void registerBackgroundWorkers(BackgroundWorkerExtended worker, string workerUserName);
    }
}
