using System;
using System.IO;

using System.Collections;

using SyncroKnightApp.Utilities.DataSets;
using SyncroKnightApp.UI;
using static SyncroKnightApp.UI.SyncroKnight;

namespace SyncroKnightApp.Utilities.Managers.Transfer
{
	/// <summary>
	/// Class SYNCData.
	/// </summary>
	public class SYNCData
	{
		#region Enums

		/// <summary>
		/// The transfer mode.
		/// </summary>
		public enum TRANSFER_MODE
		{
			/// <summary>
			/// The numeric values are explicit, so code that stores or compares them as numbers
			/// depends on this order.
			/// </summary>
			FILES = 0,
			DIRECTORY = 1,
			ALL = 2,
			NONE = 3,
		}

		#endregion //Enums

		#region Fields

		/// <summary>
		/// The logLoadLocation defines whether the log files are loaded from the Local disk or FTP Server
		/// </summary>
		private LOG_LOAD_LOCATION logLoadLocation = LOG_LOAD_LOCATION.LOCAL;

		/// <summary>
		/// The fileLogRows
		/// </summary>
		private ArrayList fileLogRows;

		/// <summary>  The plan</summary>
		private SyncroKnightDS.SyncroKnightDataRow plan;

		/// <summary>
		/// Gets or sets the sync ftp DS.
		/// </summary>
		/// <value>The sync ftp DS.</value>
		public SyncroKnightFTPDS.FTP_SettingsRow SyncroKnightFTPDS
		{
			get { return syncroKnightFTPDS; }
			set { syncroKnightFTPDS = value; }
		}
		/// <summary>
		/// The FTP settings row.
		/// </summary>
		private SyncroKnightFTPDS.FTP_SettingsRow syncroKnightFTPDS;

        /// <summary>
        /// The directories
        /// </summary>
        private DirectoryInfo[] directoryInfoList;

		/// <summary>
		/// Gets or sets the sync sync Local/Remote Log file.
		/// </summary>
		/// <value>The sync ftp DS.</value>
		public SyncroKnightApp.Utilities.DataSets.SyncroNightFilesDS SyncroKnightFileLogDS
		{
			get { return syncroKnightFileLogDS; }
			set { syncroKnightFileLogDS = value; }
		}
		/// <summary>
		/// The file log data set.
		/// </summary>
		private SyncroNightFilesDS syncroKnightFileLogDS;

		/// <summary>
		/// The transferMode defines whether the operation is to copy the given files, the given directories or all files
		/// </summary>
		private TRANSFER_MODE transferMode = TRANSFER_MODE.ALL;

		/// <summary>
		/// The askToQueue when true will ask if you want to QUEUE files etc that can't be moved when backing up running application
		/// set to false if you are restoring or working on batches from the schedule
		/// </summary>
		private bool askToQueue;

		#endregion //Fields

		#region Properties

		/// <summary>
		/// Gets the transfer mode.
		/// </summary>
		/// <value>The mode.</value>
		public TRANSFER_MODE Mode
		{
			get { return transferMode; }
			set { transferMode = value; }
		}

		/// <summary>
		/// Gets the log load location.
		/// </summary>
		/// <value>The log load location.</value>
		public LOG_LOAD_LOCATION LogLoadLocation
		{
			get { return logLoadLocation; }
			set { logLoadLocation = value; }
		}

		/// <summary>
		/// Gets the file log rows.
		/// </summary>
		/// <value>The file log rows.</value>
		public ArrayList FileLogRows
		{
			get { return fileLogRows; }
		}

		/// <summary>
		/// Gets the plan.
		/// </summary>
		/// <value>The plan.</value>
		public SyncroKnightDS.SyncroKnightDataRow Plan
		{
			get { return plan; }
		}

		/// <summary>
		/// Gets the directory list.
		/// </summary>
		/// <value>The directory list.</value>
		public DirectoryInfo[] DirectoryList
		{
			get { return directoryInfoList; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [ask to queue].
		/// </summary>
		/// <value><c>true</c> if [ask to queue]; otherwise, <c>false</c>.</value>
		public Boolean AskToQueue
		{
			get { return askToQueue; }
			set { askToQueue = value; }
		}

		#endregion //Properties

		#region Initialize

		/// <summary>
		/// Initializes a new instance of the <see cref="SYNCData"/> class.
		/// </summary>
		/// <param name="directoryInfo">The directory info.</param>
		/// <param name="plan">The plan.</param>
		internal SYNCData(SyncroKnightDS.SyncroKnightDataRow plan, DirectoryInfo[] directoryInfo)
		{
			this.plan = plan;
			directoryInfoList = directoryInfo;
			fileLogRows = null;
			// Directory jobs carry only the directory list; the file log rows stay null.
			transferMode = TRANSFER_MODE.DIRECTORY;
			// Jobs built from a directory or file list do not load log files, so the location is
			// NONE.
			logLoadLocation = LOG_LOAD_LOCATION.NONE;
			askToQueue = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SYNCData"/> class.
		/// </summary>
		/// <param name="fileLogRows">The file log rows.</param>
		/// <param name="plan">The plan.</param>
		internal SYNCData(SyncroKnightDS.SyncroKnightDataRow plan, ArrayList fileLogRows)
		{
			this.plan = plan;
			this.fileLogRows = fileLogRows;
			directoryInfoList = null;
			// File jobs carry only the file log rows; the directory list stays null.
			transferMode = TRANSFER_MODE.FILES;
			logLoadLocation = LOG_LOAD_LOCATION.NONE;
			askToQueue = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SYNCData"/> class.
		/// </summary>
		/// <param name="plan">The plan.</param>
		internal SYNCData(SyncroKnightDS.SyncroKnightDataRow plan)
		{
			this.plan = plan;
			fileLogRows = null;
			directoryInfoList = null;
			// A whole-plan job carries neither files nor directories and never asks to queue,
			// which suits scheduled runs and restores.
			transferMode = TRANSFER_MODE.ALL;
			// The log load location is not set here, so it keeps the field default, LOCAL.
			askToQueue = false;
		}

		#endregion //Initialize
	}
}
