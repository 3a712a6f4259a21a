/*
 * Gathers the matching files of a folder tree into a list the caller owns, and reports each
 * folder's start, successful end or failure through events. handleDirectory goes depth first: it
 * raises the start event, adds the files that pass isInFilter, recurses into subfolders, then
 * raises the end event. An exception in a folder goes to AppMate.HandleException and the error
 * event instead. The worker is checked before each folder and each file, so a cancelled scan
 * returns a partial list.
 */
namespace SyncroKnightApp.Utilities.Managers.Transfer
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.IO;
    using FortitudeITUtilities;

    /// <summary>
    /// Collects the files of a folder, and of its subfolders when asked, whose extension is in the
    /// filter ("*" takes every file). It stops as soon as the worker is cancelled.
    /// </summary>
    public class FileIteratorSyncMate
    {
        /// <summary>
        /// Read before anything else in each call, outside the try, so it must not be null; its
        /// CancellationPending is the only way to stop a scan early.
        /// </summary>
        private BackgroundWorkerExtended worker;
        /// <summary>
        /// Each entry is compared whole against FileInfo.Extension, which keeps its dot: ".jpg"
        /// takes "a.JPG" but "jpg" takes nothing. "*" takes every file, and an empty collection
        /// takes none.
        /// </summary>
        private StringCollection filterCriteria;

        public delegate void DirectoryStartedEventHandler(object sender, DirectoryStartedEventArgs e);
        public delegate void DirectoryEndedEventHandler(object sender, DirectoryEndedEventArgs e);
        public delegate void DirectoryEndedErrorEventHandler(object sender, DirectoryEndedErrorEventArgs e);

        /// <summary>
        /// Raised outside the try, so an exception from its handler is not caught for this folder.
        /// In a subfolder it reaches the parent's catch and is reported as an error of the parent.
        /// </summary>
        public event DirectoryStartedEventHandler DirectoryStartedDoWork;
        /// <summary>
        /// A folder whose subfolders stopped on cancellation still raises this, since those calls
        /// simply return. A folder cancelled in its own file loop raises neither this nor the error
        /// event.
        /// </summary>
        public event DirectoryEndedEventHandler DirectoryEndedDoWork;
        public event DirectoryEndedErrorEventHandler DirectoryEndedErrorDoWork;

        public class DirectoryStartedEventArgs : EventArgs
        {
            public DirectoryInfo Directory { get; }
            public DirectoryStartedEventArgs(DirectoryInfo directory) { Directory = directory; }
        }

        public class DirectoryEndedEventArgs : EventArgs
        {
            public DirectoryInfo Directory { get; }
            public DirectoryEndedEventArgs(DirectoryInfo directory) { Directory = directory; }
        }

        public class DirectoryEndedErrorEventArgs : EventArgs
        {
            public DirectoryInfo Directory { get; }
            public Exception Error { get; }
            public DirectoryEndedErrorEventArgs(DirectoryInfo directory, Exception error) { Directory = directory; Error = error; }
        }

        public FileIteratorSyncMate(BackgroundWorkerExtended worker, StringCollection filterCriteria)
        {
            this.worker = worker;
            this.filterCriteria = filterCriteria;
        }

        public void handleDirectory(ref ArrayList fileList, DirectoryInfo dir, bool recurse)
        {
            if (worker.CancellationPending)
            {
                return;
            }
            if (DirectoryStartedDoWork != null)
            {
                DirectoryStartedDoWork(this, new DirectoryStartedEventArgs(dir));
            }
            try
            {
                // Files added before an exception stay in the list, so a folder reported through
                // the error event may still be partly collected.
                foreach (FileInfo file in dir.GetFiles())
                {
                    if (worker.CancellationPending)
                    {
                        return;
                    }
                    if (isInFilter(file))
                    {
                        fileList.Add(file);
                    }
                }
                if (recurse)
                {
                    // Each subfolder handles its own errors, so one unreadable folder does not end
                    // the scan of the others.
                    foreach (DirectoryInfo subDir in dir.GetDirectories())
                    {
                        handleDirectory(ref fileList, subDir, true);
                    }
                }
                if (DirectoryEndedDoWork != null)
                {
                    DirectoryEndedDoWork(this, new DirectoryEndedEventArgs(dir));
                }
            }
            catch (Exception ex)
            {
                AppMate.HandleException(ex);
                if (DirectoryEndedErrorDoWork != null)
                {
                    DirectoryEndedErrorDoWork(this, new DirectoryEndedErrorEventArgs(dir, ex));
                }
            }
        }

        private bool isInFilter(FileInfo file)
        {
            foreach (string extension in filterCriteria)
            {
                // For example, with a filter of {".txt"}, a file named "Readme" has an Extension
                // of "", so it is left out.
                if (extension == "*" || string.Equals(extension, file.Extension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
