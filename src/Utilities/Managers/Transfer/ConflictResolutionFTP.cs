using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

using FortitudeITUtilities;

namespace SyncroKnightApp.Utilities.Managers.Transfer
{
	/// <summary>
	/// Running archive for FTP destinations: an existing remote file is renamed to a dated copy
	/// before the new one is uploaded, and only the newest FTPbackupRunningMaxCopies copies are kept.
	/// </summary>
	internal class ConflictResolutionFTP
	{
		/// <summary> The FTP session of the transfer manager </summary>
		private FTPMate ftpMate;

		internal ConflictResolutionFTP(ref FTPMate ftpMate)
		{
			this.ftpMate = ftpMate;
		}

		/// <summary>
		/// Moves the existing remote file aside as "name_yyyy-MM-dd_HH-mm-ss.ext" and deletes the
		/// oldest dated copies over the limit. Works in the server folder that the caller's existence
		/// check left current.
		/// </summary>
		/// <param name="remoteFile">The remote file that already exists.</param>
		/// <returns><c>true</c> if the existing file was moved aside.</returns>
		public bool handleConflict(FileInfo remoteFile)
		{
			string archiveName = getAppendedFileNamePath(remoteFile.Name, AppMate.getDateArchiveEnd());
			// A copy with the same stamp (made this second, e.g. by the FTPbackupArchive copy)
			// gives way to the content it is renamed from.
			if (ftpMate.checkFileExistsInCurrentRemoteDirectory(archiveName))
			{
				ftpMate.deleteFileAtrLocation(archiveName);
			}
			bool renamed = ftpMate.renameFile(remoteFile.Directory, remoteFile.Name, archiveName, false);

			ArrayList fileList = ftpMate.getFileListFromRemoteDirectory("___");
			if (fileList == null)
			{
				return renamed;
			}
			// The dated copies of this file; the stamp sorts oldest first.
			string copyPattern = "^" + Regex.Escape(Path.GetFileNameWithoutExtension(remoteFile.Name)) + @"_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d" + Regex.Escape(remoteFile.Extension) + "$";
			ArrayList copies = new ArrayList();
			foreach (string fileName in fileList)
			{
				if (Regex.IsMatch(fileName, copyPattern))
				{
					copies.Add(fileName);
				}
			}
			copies.Sort(StringComparer.Ordinal);
			int maxCopies = Math.Max(0, Properties.Settings.Default.FTPbackupRunningMaxCopies);
			for (int i = 0; i < copies.Count - maxCopies; i++)
			{
				ftpMate.deleteFileAtrLocation(copies[i].ToString());
			}
			return renamed;
		}

		/// <summary>
		/// Inserts the appendix before the extension, e.g. "a.txt" with "_2024-01-31_14-05-09"
		/// gives "a_2024-01-31_14-05-09.txt".
		/// </summary>
		public static string getAppendedFileNamePath(string fileName, string appendix)
		{
			return Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + appendix + Path.GetExtension(fileName));
		}
	}
}
