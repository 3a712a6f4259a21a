using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;

using FortitudeITUtilities;

using SyncroKnightApp.Utilities.DataSets;

namespace SyncroKnightApp.Utilities.Managers.Transfer
{
	/// <summary>
	/// Class TransferManagerFTP.
	/// </summary>
	public class TransferManagerFTP : TransferManagerBackup
	{
		#region Constants

		/// <summary>
		/// The DIRECTORY_SEPERATOR is used for constructing FTP directory names from full drive names e.g. D__SK__ Data
		/// </summary>
		public const string DIRECTORY_SEPERATOR = "__SK__";

		#endregion //Constants
		
		#region Fields

		/// <summary> The FTP mate </summary>
		private FTPMate ftpMate;

		/// <summary>The FTP setting's row </summary>
		private SyncroKnightFTPDS.FTP_SettingsRow ftpSettingsRow;

		/// <summary> The conflict resolution FTP </summary>
		private ConflictResolutionFTP conflictResolutionFTP;

		/// <summary> The last directory </summary>
		private DirectoryInfo lastDirectory;

		#endregion //Fields

		#region Initialize

		/// <summary>
		/// Initializes a new instance of the <see cref="TransferManagerFTP"/> class.
		/// </summary>
		/// <param name="syncRow">The sync row.</param>
		/// <param name="FtpSettingsRow">The  FtpSettingsRow row.</param>
		public TransferManagerFTP(SyncroKnightDS.SyncroKnightDataRow syncRow, SyncroKnightFTPDS.FTP_SettingsRow FtpSettingsRow):base(syncRow)
		{
			// The settings row supplies the server address, credentials and the remote root
			// directory that restore paths are stripped of; no connection is opened here, it is
			// made lazily on first use.
			ftpSettingsRow = FtpSettingsRow;
		}

		#endregion //Initialize

		#region TransferManagerBackup abstract method overrides

		/// <summary>
		/// Gets the converted full path of the file e.g. Remote directory = D__SK__ Data\
		/// </summary>
		/// <param name="foundFile">The found file.</param>
		/// <returns>System.String.</returns>
		protected override string getConvertedFullName(FileInfo foundFile)
		{
			// The remote form is the same path with Temp_Prepend_File_Name before the file name;
			// FTPMate maps the drive and folders onto the server when the file is sent.
			getConvertedFullNamePrpended(ref foundFile);
			return foundFile.FullName;
		}

		/// <summary>
		/// Gets a value indicating a drive or FTP connection is ready.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns><c>true</c> if the FTP session is active; otherwise, <c>false</c>.</returns>
		protected override bool isDriveToReady(ref String message)
		{
			bool rtnFlag = true;
			// A new session is only opened when none exists or the current one has dropped, so an
			// active session is reused across checks.
			if (ftpMate == null || !ftpMate.SESSION_ACTIVE)
			{
				connectToFTPServer();
			}
			// This is checked again after reconnecting, because connectToFTPServer can return
			// without an active session.
			if (!ftpMate.SESSION_ACTIVE)
			{
				rtnFlag = false;
				// Messages accumulate across calls, each on its own line; a null or empty message
				// gets no leading newline.
				if (message != null && message.Length > 0)
				{
					message += Environment.NewLine;
				}
				message = message + "Remote location: " + planRow.Full_Name_To + " is not ready.";
			}
			return rtnFlag;
		}

		/// <summary>
		/// Gets the converted full name for restore e.g. Local directory "D:".
		/// </summary>
		/// <param name="foundFile">The found file.</param>
		/// <returns>System.String.</returns>
		protected override string getRevertedConvertedFullName(string foundFile)
		{
			string ftpLocalDirectory = ftpSettingsRow.Directory;
			// The remote root directory is removed from the front of the path; it is escaped, so
			// any regex characters in it match themselves.
			foundFile = Regex.Replace(foundFile, "^" + Regex.Escape(ftpLocalDirectory), "");
			// Any leading backslashes left after stripping the root are removed so the drive-name
			// conversion sees the drive part first.
			foundFile = Regex.Replace(foundFile, "^" + Regex.Escape("\\") + "*", "");
			string s = getRevertedConvertedDriveNamePath(foundFile);
			// Every separator token is turned back into a backslash, for example "D__SK__Data"
			// becomes "D\Data" after the drive name is reverted.
			string s2 = Regex.Replace(s, TransferManagerFTP.DIRECTORY_SEPERATOR, "\\");
			return s2;
		}

		/// <summary>
		/// Copies the file from existing location to the FTP location.
		/// </summary>
		/// <param name="fileResultData">The file result data.</param>
		/// <param name="foundFile">The found file.</param>
		public override void transferFile(ref SYNCResultFileData fileResultData, FileInfo foundFile)
		{
			string ftpLocalFullName = null;
			try
			{
				if (isExcluded(foundFile))
				{
					fileResultData.transferResult = TRANSFER_RESULT.EXCLUDED;
					ftpLocalFullName = foundFile.FullName;
				}
				else
				{
					string localFoundFile = foundFile.FullName;
					// foundFile is replaced by its remote form; localFoundFile keeps the local
					// source for the upload.
					foundFile = new FileInfo(getConvertedFullName(foundFile));
					ftpLocalFullName = foundFile.FullName;
					string localDirectory = ftpSettingsRow.Directory;
					// This check may archive or rename the existing remote file and decides, from
					// the user settings, whether the upload goes ahead.
					bool allowCopy = checkFileDirectoryExists(foundFile);
					if (allowCopy)
					{
						copyToFileDirectory(localFoundFile, foundFile, false);
						fileResultData.transferResult = TRANSFER_RESULT.TRANSFERRED;
					}
					else
					{
						fileResultData.transferResult = TRANSFER_RESULT.EXISTS;
					}
				}
				fileResultData.convertedFileFullName = ftpLocalFullName;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion //TransferManagerBackup abstract method overrides
		
		#region abstract method overrides RESTORE

		/// <summary>
		/// Gets the list of files that have been copied.
		/// </summary>
		/// <returns>ArrayList[String].</returns>
		public override ArrayList getFileListToRestore(SyncroKnightDS.SyncroKnightDataRow planRow)
		{
			try
			{
				// A file list from the restore log is preferred; the remote directory listing is
				// only used when no log list is available.
				ArrayList fileList = getFileListToRestoreFromLogFile(new LogIOFTP(planRow, ftpSettingsRow));
				if (fileList != null)
				{
					return fileList;
				}
				if (ftpMate == null || !ftpMate.SESSION_ACTIVE)
				{
					connectToFTPServer();
				}
				fileList = ftpMate.getFileListFromRemoteDirectory("___");
				return fileList;
			}
			catch (Exception ex)
			{
				AppMate.HandleException(ex);
				throw ex;
			}
		}

		/// <summary>
		/// Restores a file obtained from the restore data file.
		/// </summary>
		/// <param name="fileResultData">The file result data.</param>
		/// <param name="foundFile">The found file.</param>
		/// <returns>System.IO.FileInfo.</returns>
		public override FileInfo restoreFile(ref SYNCResultFileData fileResultData, object foundFile)
		{
			string windowsReverseConvertedFile = null;
			string ftpFileFullName = null;
			try
			{
				if (foundFile is String)
				{
					// A remote path from the log; "Restore Selected Files" passes the original
					// FileInfo, whose remote form is made as on upload. Others are rejected.
					ftpFileFullName = foundFile as String;
				}
				else if (foundFile is FileInfo)
				{
					ftpFileFullName = getConvertedFullName((FileInfo)foundFile);
				}
				else
				{
					throw new Exception("Unknown file type");
				}
				windowsReverseConvertedFile = getRevertedConvertedFullName(ftpFileFullName);
				FileInfo windowsFileInfo = new FileInfo(windowsReverseConvertedFile);
				FileInfo ftpFileInfo = new FileInfo(ftpFileFullName);
				// The result data is filled with source and destination before downloading, so it
				// still describes the file if the download throws.
				setRestoreFileToFrom(ref fileResultData, windowsFileInfo, ftpFileFullName);
				// The download writes into the file's folder, so a deleted folder is made again first.
				NetworkMate.checkCreateDirectory(windowsFileInfo, false);
				copyFrom(windowsReverseConvertedFile, ftpFileInfo, false);
				fileResultData.transferResult = TRANSFER_RESULT.TRANSFERRED;
				return windowsFileInfo;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion //abstract method overrides RESTORE

		#region Remote File methods

		/// <summary>
		/// Connects to FTP server.
		/// </summary>
		/// <returns><c>true</c> if the connection was created.</returns>
		private bool connectToFTPServer()
		{
			ftpMate = new FTPMate();
			return ftpMate.createRemoteConnection(ftpSettingsRow.Address, ftpSettingsRow.Port, ftpSettingsRow.User_Name, ftpSettingsRow.Password, ftpSettingsRow.Directory);
		}

		/// <summary>
		/// Deletes the FTP file.
		/// </summary>
		/// <param name="ftpFileFullName">Full name of the FTP file.</param>
		/// <param name="atRoot">if set to <c>true</c> [at root].</param>
		/// <exception cref="System.Exception">File not deleted;  + ftpFileFullName</exception>
		public void deleteFTPFile(FileInfo ftpFileFullName, bool atRoot)
		{
			try
			{
				if (ftpMate == null || !ftpMate.SESSION_ACTIVE)
				{
					connectToFTPServer();
				}
				bool status = ftpMate.deleteFileDirectory(ftpFileFullName, atRoot);
				if (!status)
				{
					throw new Exception("File not deleted: " + ftpFileFullName + Environment.NewLine + getLastError());
				}
			}
			catch (Exception ex)
			{
				AppMate.HandleException(ex);
				throw ex;
			}
		}

		/// <summary>
		/// Copies from the specified FTP file.
		/// </summary>
		/// <param name="localFileFullName">Full name of the local file.</param>
		/// <param name="ftpFileFullName">Full name of the FTP file.</param>
		/// <param name="atRoot">if set to <c>true</c> [at root].</param>
		/// <exception cref="System.Exception">File not downloaded;  + ftpFileFullName</exception>
		public void copyFrom(String localFileFullName, FileInfo ftpFileFullName, bool atRoot)
		{
			try
			{
				if (ftpMate == null || !ftpMate.SESSION_ACTIVE)
				{
					connectToFTPServer();
				}
				if (ENCRYPT_KEY != null)
				{
					// With a key set, remote files are read as raw bytes and decrypted into the
					// local file; a null read writes nothing and is a failed download.
					byte[] fileData = ftpMate.readeEncryptedFile(ftpFileFullName, atRoot, lastDirectory);
					if (fileData != null)
					{
						EncryptOMatic.DecryptData(fileData, localFileFullName, ENCRYPT_KEY);
					}
					else
					{
						throw new Exception("Nothing read");
					}
				}
				else
				{
					ftpMate.getFileDirectory(localFileFullName, ftpFileFullName, atRoot, lastDirectory);
				}
				// The last directory is remembered so the next transfer can work relative to it;
				// it is only updated after a successful transfer.
				lastDirectory = ftpFileFullName.Directory;
			}
			catch (Exception ex)
			{
				// The original exception text and the FTP error details are folded into one
				// message; the inner exception is not kept as InnerException.
				throw new Exception(ex + Environment.NewLine + "File not downloaded: " + ftpFileFullName + Environment.NewLine + getLastError());
			}
		}

		/// <summary>
		/// Copies given file to FTP directory.
		/// </summary>
		/// <param name="foundFileFullName">Full name of the found file.</param>
		/// <param name="ftpFileFullName">Full name of the FTP file.</param>
		/// <param name="toRoot">if set to <c>true</c> [to root].</param>
		/// <exception cref="System.Exception">Could not upload file</exception>
		public void copyToFileDirectory(String foundFileFullName, FileInfo ftpFileFullName, bool toRoot)
		{
			try
			{
				if (ftpMate == null || !ftpMate.SESSION_ACTIVE)
				{
					connectToFTPServer();
				}
				bool status = false;
				if (ENCRYPT_KEY != null)
				{
					// The whole file is loaded into memory and encrypted before upload, so memory
					// use grows with file size.
					byte[] fileData = GetFileData(foundFileFullName);
					fileData = EncryptOMatic.EncryptFile(fileData, ENCRYPT_KEY);
					status = ftpMate.writeEncryptedFileDirectory(fileData, ftpFileFullName, toRoot, lastDirectory);
				}
				else
				{
					status = ftpMate.putFileDirectory(foundFileFullName, ftpFileFullName, toRoot, lastDirectory);
				}
				if (!status)
				{
					// A false status from the FTP layer is turned into an exception so callers
					// never see a silent failed upload.
					throw new Exception(String.Format("File not uploaded: {0}{1}{2}", ftpFileFullName, Environment.NewLine, getLastError()));
				}
				lastDirectory = ftpFileFullName.Directory;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion //Remote File methods

		#region Utility Methods

		/// <summary>
		/// Gets the last error.
		/// </summary>
		/// <returns>Returns the FTP error for the last action.</returns>
		private string getLastError()
		{
			try
			{
				// Reading the error must not throw on its own, because it is called while building
				// other exception messages.
				return ftpMate.getLastErrorDetails();
			}
			catch (Exception ex)
			{
				AppMate.HandleException(ex);
			}
			return "Unknown FTP error";
		}

		/// <summary>
		/// Checks the FTP file directory exists on target so no files are overwritten.
		/// </summary>
		/// <param name="ftpFullName">Full name of the FTP.</param>
		/// <returns><c>true</c> if the file may be copied; otherwise, <c>false</c>.</returns>
		private bool checkFileDirectoryExists(FileInfo ftpFullName)
		{
			try
			{
				if (ftpMate == null || !ftpMate.SESSION_ACTIVE)
				{
					connectToFTPServer();
					// The conflict resolver is rebuilt whenever a new session is opened, because
					// the FTPMate instance is replaced.
					conflictResolutionFTP = new ConflictResolutionFTP(ref ftpMate);
				}
				if (conflictResolutionFTP == null)
				{
					conflictResolutionFTP = new ConflictResolutionFTP(ref ftpMate);
				}

				bool fileExistsLocalFileName = ftpMate.checkFileExistsInRemoteDirectory(ftpFullName, false, lastDirectory);
				// The last directory is updated even when the file does not exist, since the
				// existence check already moved to that directory.
				lastDirectory = ftpFullName.Directory;
				if (fileExistsLocalFileName)
				{
					if (Properties.Settings.Default.FTPbackupArchive)
					{
						// When archiving is on, a dated copy is made next to the existing file
						// before any other conflict handling.
						String fileNameDigest = ConflictResolutionFTP.getAppendedFileNamePath(ftpFullName.Name, AppMate.getDateArchiveEnd());
						FileInfo newArchiveFile = new FileInfo(Path.Combine(ftpFullName.Directory.FullName, fileNameDigest));
						// The dated copy keeps the existing remote content: it is fetched as stored
						// into a temporary file and sent back under the dated name.
						String oldContentFile = Path.GetTempFileName();
						bool archived = ftpMate.getFileDirectory(oldContentFile, ftpFullName, false, lastDirectory)
							&& ftpMate.putFileDirectory(oldContentFile, newArchiveFile, false, lastDirectory);
						File.Delete(oldContentFile);
						if (!archived)
						{
							throw new Exception(String.Format("File not archived: {0}{1}{2}", newArchiveFile, Environment.NewLine, getLastError()));
						}
					}
					if (Properties.Settings.Default.FTPbackupRunningArchive)
					{
						// Running-archive handling takes priority over overwrite and always allows
						// the upload.
						conflictResolutionFTP.handleConflict(ftpFullName);
						return true;
					}
					if (Properties.Settings.Default.FTPOverwriteExistingFiles)
					{
						return true;
					}
					// With an existing file and no archive or overwrite setting, the upload is
					// skipped and the caller records EXISTS.
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion //Utility Methods

	}
}
