/*
 * Shows a transfer plan's log as a master-detail grid, with one row per directory and its
 * transferred files nested beneath it. The log is loaded into a working dataset, which is then
 * bound to the grid. The transfer callbacks, which may arrive on another thread, are marshalled
 * onto the grid's thread. There they edit file and directory rows through start, end and error
 * paths and move the focus to the file being transferred. When the transfer completes, the log is
 * saved and sent back through the LogIO picked at load time, so loadLogFile has to run before any
 * save.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using HelpMate;
using FortitudeITUtilities;

using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using SyncroKnightApp.Utilities;
using SyncroKnightApp.Utilities.Managers.Transfer;
using SyncroKnightApp.Utilities.Managers.Transfer.Amazon;
using GLOBALS = SyncroKnightApp.Utilities.GLOBALS;
using SyncroKnightApp.Utilities.DataSets;
using SyncroKnightApp.Utilities.UI_Objects;
using System.Text.RegularExpressions;
using System.IO;


namespace SyncroKnightApp.UI_Components {
	/// <summary>
	/// Summary description for TransferLogViewer.
	/// </summary>
	public class TransferLogViewer : DevExpress.XtraEditors.XtraUserControl {
		/// <summary>
		/// Any negative index passed to collapseGridViewMasterRows collapses every detail at once,
		/// so this flag only needs to be below zero.
		/// </summary>
		private const int COLLAPSE_ALL_ROWS_FLAG  = -1;
		/// <summary>
		/// Passed as the file count to setTransferResultsDirectory to leave File Count as it is. It
		/// is -2 because the error path already writes -1 into File Count.
		/// </summary>
		private const int FLAG_DIRECTORY_FILE_COUNT_DONT_CHANGE  = -2;

		private System.ComponentModel.IContainer						components;
		private DevExpress.XtraGrid.GridControl gridControlSyncLog;
		/// <summary>
		/// Dataset bound to the grid and searched by the selection and focus helpers.
		/// UpdateGridDataSource replaces it with cloneSyncroLogFilesDS, so after that both fields
		/// refer to the same dataset.
		/// </summary>
		private SyncroNightFilesDS syncroNightLogFilesDS1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewSyncFileListFiles;
		private DevExpress.XtraGrid.Columns.GridColumn colFullNameFromFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colFullNameToFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colResultFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colOptionsFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colModeFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colSyncTimeFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colBackupCountFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colStatusFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colSizeFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colDirectoryFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colPlanNameFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colFileNameFromFileList;
		private DevExpress.XtraGrid.Columns.GridColumn colFileNameToFileList;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewSyncLogDirectories;
		private DevExpress.XtraGrid.Columns.GridColumn colResultDirectoryList;
		private DevExpress.XtraGrid.Columns.GridColumn colModeDirectoryList;
		private DevExpress.XtraGrid.Columns.GridColumn colSyncTimeDirectoryList;
		private DevExpress.XtraGrid.Columns.GridColumn colStatusDirectoryList;
		private DevExpress.XtraGrid.Columns.GridColumn colSizeDirectoryList;
		private DevExpress.XtraGrid.Columns.GridColumn colDirectoryDirectoryList;
		private DevExpress.XtraGrid.Columns.GridColumn colPlanNameDirectoryList;
		private RepositoryItemImageComboBox repositoryItemImageComboBoxStatus;
		private DevExpress.Utils.ImageCollection imageCollectionStatus;
		private RepositoryItemImageComboBox repositoryItemImageComboBoxFilesStatus;

		/// <summary>
		/// Chosen by loadLogFile from the plan's destination drive type. saveLogFile uses it, so
		/// calling save before any load fails, and that failure goes to AppMate.HandleException.
		/// </summary>
		protected     LogIO                logio;
		private string planName;
		/// <summary>
		/// Working copy of the log. loadLogFile fills it and every transfer callback edits it, and
		/// it becomes visible in the grid once UpdateGridDataSource binds it.
		/// </summary>
		private SyncroNightFilesDS				cloneSyncroLogFilesDS;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnFileErrorCount;

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds the grid. The master view lists SyncroKnightLogDirectory rows, and a level bound
		/// to the "directoryFiles" relation shows each directory's files in the detail view. Both
		/// views are read-only and allow multi-select. A format condition tints any directory row
		/// whose File Errors value is above 0, and the Status columns use image combos whose items
		/// InitImageCombos adds later.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferLogViewer));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			this.gridViewSyncFileListFiles = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colFullNameFromFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFullNameToFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colResultFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOptionsFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colModeFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSyncTimeFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBackupCountFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStatusFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBoxFilesStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageCollectionStatus = new DevExpress.Utils.ImageCollection(this.components);
			this.colSizeFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDirectoryFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPlanNameFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFileNameFromFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFileNameToFileList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridControlSyncLog = new DevExpress.XtraGrid.GridControl();
			this.syncroNightLogFilesDS1 = new SyncroKnightApp.Utilities.DataSets.SyncroNightFilesDS();
			this.gridViewSyncLogDirectories = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colResultDirectoryList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colModeDirectoryList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSyncTimeDirectoryList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStatusDirectoryList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBoxStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.colSizeDirectoryList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDirectoryDirectoryList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPlanNameDirectoryList = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnFileErrorCount = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridViewSyncFileListFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFilesStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlSyncLog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.syncroNightLogFilesDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewSyncLogDirectories)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// gridViewSyncFileListFiles
			// 
			this.gridViewSyncFileListFiles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																											  this.colFullNameFromFileList,
																											  this.colFullNameToFileList,
																											  this.colResultFileList,
																											  this.colOptionsFileList,
																											  this.colModeFileList,
																											  this.colSyncTimeFileList,
																											  this.colBackupCountFileList,
																											  this.colStatusFileList,
																											  this.colSizeFileList,
																											  this.colDirectoryFileList,
																											  this.colPlanNameFileList,
																											  this.colFileNameFromFileList,
																											  this.colFileNameToFileList});
			this.gridViewSyncFileListFiles.CustomizationFormBounds = new System.Drawing.Rectangle(1285, 589, 216, 178);
			this.gridViewSyncFileListFiles.GridControl = this.gridControlSyncLog;
			this.gridViewSyncFileListFiles.Name = "gridViewSyncFileListFiles";
			this.gridViewSyncFileListFiles.OptionsBehavior.Editable = false;
			this.gridViewSyncFileListFiles.OptionsNavigation.AutoFocusNewRow = true;
			this.gridViewSyncFileListFiles.OptionsSelection.MultiSelect = true;
			this.gridViewSyncFileListFiles.OptionsView.ShowFooter = true;
			this.gridViewSyncFileListFiles.OptionsView.ShowGroupPanel = false;
			// 
			// colFullNameFromFileList
			// 
			this.colFullNameFromFileList.Caption = "Full Name From";
			this.colFullNameFromFileList.FieldName = "Full Name From";
			this.colFullNameFromFileList.Name = "colFullNameFromFileList";
			// 
			// colFullNameToFileList
			// 
			this.colFullNameToFileList.Caption = "Full Name To";
			this.colFullNameToFileList.FieldName = "Full Name To";
			this.colFullNameToFileList.Name = "colFullNameToFileList";
			// 
			// colResultFileList
			// 
			this.colResultFileList.Caption = "Result";
			this.colResultFileList.FieldName = "Result";
			this.colResultFileList.Name = "colResultFileList";
			this.colResultFileList.Visible = true;
			this.colResultFileList.VisibleIndex = 5;
			this.colResultFileList.Width = 177;
			// 
			// colOptionsFileList
			// 
			this.colOptionsFileList.Caption = "Options";
			this.colOptionsFileList.FieldName = "Options";
			this.colOptionsFileList.Name = "colOptionsFileList";
			this.colOptionsFileList.Width = 177;
			// 
			// colModeFileList
			// 
			this.colModeFileList.Caption = "Mode";
			this.colModeFileList.FieldName = "Mode";
			this.colModeFileList.Name = "colModeFileList";
			this.colModeFileList.Visible = true;
			this.colModeFileList.VisibleIndex = 2;
			this.colModeFileList.Width = 177;
			// 
			// colSyncTimeFileList
			// 
			this.colSyncTimeFileList.Caption = "Latest Transfer";
			this.colSyncTimeFileList.DisplayFormat.FormatString = "g";
			this.colSyncTimeFileList.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colSyncTimeFileList.FieldName = "Sync Time";
			this.colSyncTimeFileList.Name = "colSyncTimeFileList";
			this.colSyncTimeFileList.Visible = true;
			this.colSyncTimeFileList.VisibleIndex = 3;
			this.colSyncTimeFileList.Width = 177;
			// 
			// colBackupCountFileList
			// 
			this.colBackupCountFileList.Caption = "Backup Count";
			this.colBackupCountFileList.FieldName = "Backup Count";
			this.colBackupCountFileList.Name = "colBackupCountFileList";
			this.colBackupCountFileList.Width = 177;
			// 
			// colStatusFileList
			// 
			this.colStatusFileList.Caption = "Status";
			this.colStatusFileList.ColumnEdit = this.repositoryItemImageComboBoxFilesStatus;
			this.colStatusFileList.FieldName = "Status";
			this.colStatusFileList.Name = "colStatusFileList";
			this.colStatusFileList.Visible = true;
			this.colStatusFileList.VisibleIndex = 6;
			this.colStatusFileList.Width = 177;
			// 
			// repositoryItemImageComboBoxFilesStatus
			// 
			this.repositoryItemImageComboBoxFilesStatus.AutoHeight = false;
			this.repositoryItemImageComboBoxFilesStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemImageComboBoxFilesStatus.LargeImages = this.imageCollectionStatus;
			this.repositoryItemImageComboBoxFilesStatus.Name = "repositoryItemImageComboBoxFilesStatus";
			this.repositoryItemImageComboBoxFilesStatus.SmallImages = this.imageCollectionStatus;
			// 
			// imageCollectionStatus
			// 
			this.imageCollectionStatus.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionStatus.ImageStream")));
			// 
			// colSizeFileList
			// 
			this.colSizeFileList.Caption = "Size";
			this.colSizeFileList.DisplayFormat.FormatString = "N0";
			this.colSizeFileList.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colSizeFileList.FieldName = "Size";
			this.colSizeFileList.Name = "colSizeFileList";
			this.colSizeFileList.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colSizeFileList.Visible = true;
			this.colSizeFileList.VisibleIndex = 4;
			this.colSizeFileList.Width = 181;
			// 
			// colDirectoryFileList
			// 
			this.colDirectoryFileList.Caption = "Directory";
			this.colDirectoryFileList.FieldName = "Directory";
			this.colDirectoryFileList.Name = "colDirectoryFileList";
			// 
			// colPlanNameFileList
			// 
			this.colPlanNameFileList.Caption = "Plan Name";
			this.colPlanNameFileList.FieldName = "Plan Name";
			this.colPlanNameFileList.Name = "colPlanNameFileList";
			// 
			// colFileNameFromFileList
			// 
			this.colFileNameFromFileList.Caption = "File Name From";
			this.colFileNameFromFileList.FieldName = "File Name From";
			this.colFileNameFromFileList.Name = "colFileNameFromFileList";
			this.colFileNameFromFileList.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			this.colFileNameFromFileList.Visible = true;
			this.colFileNameFromFileList.VisibleIndex = 0;
			this.colFileNameFromFileList.Width = 272;
			// 
			// colFileNameToFileList
			// 
			this.colFileNameToFileList.Caption = "File Name To";
			this.colFileNameToFileList.FieldName = "File Name To";
			this.colFileNameToFileList.Name = "colFileNameToFileList";
			this.colFileNameToFileList.Visible = true;
			this.colFileNameToFileList.VisibleIndex = 1;
			this.colFileNameToFileList.Width = 285;
			// 
			// gridControlSyncLog
			// 
			this.gridControlSyncLog.DataMember = "SyncroKnightLogDirectory";
			this.gridControlSyncLog.DataSource = this.syncroNightLogFilesDS1;
			this.gridControlSyncLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.Append.Enabled = false;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.Edit.Enabled = false;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.Remove.Enabled = false;
			this.gridControlSyncLog.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControlSyncLog.EmbeddedNavigator.Name = "";
			this.gridControlSyncLog.EmbeddedNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.None;
			this.gridControlSyncLog.FormsUseDefaultLookAndFeel = false;
			gridLevelNode1.LevelTemplate = this.gridViewSyncFileListFiles;
			gridLevelNode1.RelationName = "directoryFiles";
			this.gridControlSyncLog.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
																										 gridLevelNode1});
			this.gridControlSyncLog.Location = new System.Drawing.Point(0, 0);
			this.gridControlSyncLog.MainView = this.gridViewSyncLogDirectories;
			this.gridControlSyncLog.Name = "gridControlSyncLog";
			this.gridControlSyncLog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																														this.repositoryItemImageComboBoxStatus,
																														this.repositoryItemImageComboBoxFilesStatus});
			this.gridControlSyncLog.Size = new System.Drawing.Size(1221, 629);
			this.gridControlSyncLog.TabIndex = 6;
			this.gridControlSyncLog.UseEmbeddedNavigator = true;
			this.gridControlSyncLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																											  this.gridViewSyncLogDirectories,
																											  this.gridViewSyncFileListFiles});
			// 
			// syncroNightLogFilesDS1
			// 
			this.syncroNightLogFilesDS1.DataSetName = "SyncroNightFilesDS";
			this.syncroNightLogFilesDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridViewSyncLogDirectories
			// 
			this.gridViewSyncLogDirectories.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																											 this.colResultDirectoryList,
																											 this.colModeDirectoryList,
																											 this.colSyncTimeDirectoryList,
																											 this.colStatusDirectoryList,
																											 this.colSizeDirectoryList,
																											 this.colDirectoryDirectoryList,
																											 this.colPlanNameDirectoryList,
																											 this.gridColumnFileErrorCount});
			this.gridViewSyncLogDirectories.CustomizationFormBounds = new System.Drawing.Rectangle(1196, 781, 216, 199);
			styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			styleFormatCondition1.Appearance.Options.UseBackColor = true;
			styleFormatCondition1.Column = this.gridColumnFileErrorCount;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
			styleFormatCondition1.Value1 = 0;
			this.gridViewSyncLogDirectories.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
																													 styleFormatCondition1});
			this.gridViewSyncLogDirectories.GridControl = this.gridControlSyncLog;
			this.gridViewSyncLogDirectories.Name = "gridViewSyncLogDirectories";
			this.gridViewSyncLogDirectories.OptionsBehavior.Editable = false;
			this.gridViewSyncLogDirectories.OptionsBehavior.ImmediateUpdateRowPosition = false;
			this.gridViewSyncLogDirectories.OptionsFilter.AllowFilterEditor = false;
			this.gridViewSyncLogDirectories.OptionsNavigation.AutoFocusNewRow = true;
			this.gridViewSyncLogDirectories.OptionsSelection.MultiSelect = true;
			this.gridViewSyncLogDirectories.OptionsView.ShowFooter = true;
			this.gridViewSyncLogDirectories.OptionsView.ShowGroupPanel = false;
			this.gridViewSyncLogDirectories.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewSyncLog_CellValueChanged);
			// 
			// colResultDirectoryList
			// 
			this.colResultDirectoryList.Caption = "Result";
			this.colResultDirectoryList.FieldName = "Result";
			this.colResultDirectoryList.Name = "colResultDirectoryList";
			this.colResultDirectoryList.Visible = true;
			this.colResultDirectoryList.VisibleIndex = 4;
			// 
			// colModeDirectoryList
			// 
			this.colModeDirectoryList.Caption = "Mode";
			this.colModeDirectoryList.FieldName = "Mode";
			this.colModeDirectoryList.Name = "colModeDirectoryList";
			// 
			// colSyncTimeDirectoryList
			// 
			this.colSyncTimeDirectoryList.Caption = "Latest Transfer";
			this.colSyncTimeDirectoryList.DisplayFormat.FormatString = "g";
			this.colSyncTimeDirectoryList.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colSyncTimeDirectoryList.FieldName = "Sync Time";
			this.colSyncTimeDirectoryList.Name = "colSyncTimeDirectoryList";
			this.colSyncTimeDirectoryList.Visible = true;
			this.colSyncTimeDirectoryList.VisibleIndex = 1;
			// 
			// colStatusDirectoryList
			// 
			this.colStatusDirectoryList.Caption = "Status";
			this.colStatusDirectoryList.ColumnEdit = this.repositoryItemImageComboBoxStatus;
			this.colStatusDirectoryList.FieldName = "Status";
			this.colStatusDirectoryList.Name = "colStatusDirectoryList";
			this.colStatusDirectoryList.Visible = true;
			this.colStatusDirectoryList.VisibleIndex = 5;
			// 
			// repositoryItemImageComboBoxStatus
			// 
			this.repositoryItemImageComboBoxStatus.AutoHeight = false;
			this.repositoryItemImageComboBoxStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemImageComboBoxStatus.LargeImages = this.imageCollectionStatus;
			this.repositoryItemImageComboBoxStatus.Name = "repositoryItemImageComboBoxStatus";
			this.repositoryItemImageComboBoxStatus.SmallImages = this.imageCollectionStatus;
			// 
			// colSizeDirectoryList
			// 
			this.colSizeDirectoryList.Caption = "Files";
			this.colSizeDirectoryList.DisplayFormat.FormatString = "N0";
			this.colSizeDirectoryList.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colSizeDirectoryList.FieldName = "File Count";
			this.colSizeDirectoryList.Name = "colSizeDirectoryList";
			this.colSizeDirectoryList.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colSizeDirectoryList.Visible = true;
			this.colSizeDirectoryList.VisibleIndex = 2;
			// 
			// colDirectoryDirectoryList
			// 
			this.colDirectoryDirectoryList.Caption = "Directory";
			this.colDirectoryDirectoryList.FieldName = "Directory";
			this.colDirectoryDirectoryList.Name = "colDirectoryDirectoryList";
			this.colDirectoryDirectoryList.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			this.colDirectoryDirectoryList.Visible = true;
			this.colDirectoryDirectoryList.VisibleIndex = 0;
			// 
			// colPlanNameDirectoryList
			// 
			this.colPlanNameDirectoryList.Caption = "Plan Name";
			this.colPlanNameDirectoryList.FieldName = "Plan Name";
			this.colPlanNameDirectoryList.Name = "colPlanNameDirectoryList";
			// 
			// gridColumnFileErrorCount
			// 
			this.gridColumnFileErrorCount.Caption = "File Error Count";
			this.gridColumnFileErrorCount.FieldName = "File Errors";
			this.gridColumnFileErrorCount.Name = "gridColumnFileErrorCount";
			this.gridColumnFileErrorCount.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.gridColumnFileErrorCount.Visible = true;
			this.gridColumnFileErrorCount.VisibleIndex = 3;
			// 
			// TransferLogViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControlSyncLog);
			this.Name = "TransferLogViewer";
			this.Size = new System.Drawing.Size(1221, 629);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransferLogViewer_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.gridViewSyncFileListFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFilesStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlSyncLog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.syncroNightLogFilesDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewSyncLogDirectories)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatus)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// InitializeComponent has to run first because it creates the repository items that
		/// InitImageCombos fills. The working dataset starts empty until loadLogFile fills it.
		/// </summary>
		public TransferLogViewer(string planName) {
			InitializeComponent();
			this.planName = planName;
			InitImageCombos();
			cloneSyncroLogFilesDS						= new SyncroNightFilesDS();
		}

		public string PlanName {
			get { return planName;}
		}

		/// <summary>
		/// These delegates wrap private methods so that Control.Invoke can run them on the thread
		/// that owns the grid.
		/// </summary>
		private delegate void ResetGridViewDelegate();
		/// <summary>
		/// delegate method to stop thread from erroring
		/// </summary>
		private delegate void UpdateDataSourceDelegate();
		/// <summary>
		/// delegate method to stop thread from erroring
		/// </summary>
		/// <param name="transferedFile">the file that was transferred</param>
		private delegate void UpdateGridEffectDelegate(FileInfo transferedFile);
		/// <summary>
		/// update the Grid's datasource
		/// </summary>
		public void UpdateDataSourceToGridDataSource() {
			// Invoke blocks the caller until UpdateGridDataSource has finished on the grid's
			// thread.
			gridControlSyncLog.Invoke(new UpdateDataSourceDelegate(UpdateGridDataSource));
		}
		/// <summary>
		/// actual function to update the grid data source
		/// </summary>
		private void UpdateGridDataSource() {
			try {
				// After this assignment, edits made by the transfer callbacks to the working
				// dataset show up in the grid, and directory lookups search the same rows.
				syncroNightLogFilesDS1		= cloneSyncroLogFilesDS;
				gridControlSyncLog.DataSource = syncroNightLogFilesDS1;
			} catch (Exception exp)		{
				AppMate.HandleException(exp);
			}	//CATCH any time an error occurs
		}
		/// <summary>
		/// udpate the grid effects after a file is transfered
		/// </summary>
		/// <param name="transferedFile">the file that was transferred</param>
		public void UpdateGridEffects(FileInfo transferedFile) {
			// A null file is passed through and tells UpdateGridEffections to collapse every row.
			gridControlSyncLog.Invoke(new UpdateGridEffectDelegate(this.UpdateGridEffections), new object[]{transferedFile});
		}
		/// <summary>
		/// actual function to update the grid effects to reflect latest edits to the dataset
		/// </summary>
		/// <param name="transferedFile">the file that was transferred, or null to collapse all rows</param>
		private void UpdateGridEffections(FileInfo transferedFile) {
			try {
				if(transferedFile == null) {
					collapseGridViewMasterRows(COLLAPSE_ALL_ROWS_FLAG, gridViewSyncLogDirectories);
				} else {
					// The directory row is located and expanded first because the file search
					// needs that row's handle to reach its detail view. A handle of -1 leaves the
					// file step with no detail view to work on.
					int foundIndex		= this.transferProgressUpdateEffectsDirectories(transferedFile.DirectoryName);
					transferProgressUpdateEffectsFiles(transferedFile.FullName, foundIndex);
				}
			} catch(Exception exp) {
				// CATCH any error and display it to the user
				AppMate.HandleException(exp);
			}
		}
		/// <summary>
		/// resent the grid back to a default set
		/// </summary>
		private void ResetGridView() {
			try {
				this.collapseGridViewMasterRows(COLLAPSE_ALL_ROWS_FLAG, gridViewSyncLogDirectories);
			} catch(Exception exp) {
				// CATCH any error and display it to the user
				AppMate.HandleException(exp);
			}
		}
		/// <summary>
		/// effect to the Files grid view to show a file transferred row was completed
		/// </summary>
		/// <param name="fullNameFrom">the full name of the file that is named to find on the detail grid for ui effect</param>
		/// <param name="masterIndex">the index of the master row index to set the ui effect on</param>
		private void transferProgressUpdateEffectsFiles(string fullNameFrom, int masterIndex) {
			try {
				GridView detailView		= null;
				// Relation index 0 refers to the single "directoryFiles" level. A master row that
				// is not expanded has no detail view, so the method stops here.
				detailView				= (GridView)gridViewSyncLogDirectories.GetDetailView(masterIndex, 0);
				if(detailView == null) {
					return;
				}
				int tempFoundIndex		= 0;
				// Every row is unselected as the loop runs, so only the match ends up selected. If
				// several rows match, the last one wins, and if none match, row 0 is focused and
				// selected.
				for (int i = 0; i < detailView.RowCount; i++)	{
					detailView.UnselectRow(i);
					string fromName		= detailView.GetRowCellValue(i, "Full Name From").ToString();
					bool compareMatch	= fromName.Equals(fullNameFrom);
					if(compareMatch) {
						tempFoundIndex	= i;
					}
				}
				// make the currently selected row visible
				detailView.MakeRowVisible(tempFoundIndex, true);
				detailView.FocusedRowHandle = tempFoundIndex;
				detailView.SelectRow(tempFoundIndex);
	
			} catch(Exception exp) {
				// CATCH any error and display it to the user
				AppMate.HandleException(exp);
			}
		}
		/// <summary>
		/// effect to the Directory grid view to show a file transferred row was completed
		/// </summary>
		/// <param name="directory">the directory that is named to find on the detail grid for ui effect</param>
		/// <returns>the index of the master rows in grid when found and selected</returns>
		private int transferProgressUpdateEffectsDirectories(string directory) {
			int gridMasterRowHandel			= -1;
			int tempFoundIndex				= -1;
			DataRow syncroLogDirFound		= null;
			int gridMasterRowCount			= -1;
			try {
				// The directory lookup uses the table's key, and the row's position in the table
				// is then converted to a grid row handle.
				syncroLogDirFound				= syncroNightLogFilesDS1.SyncroKnightLogDirectory.FindByDirectory(directory);
				tempFoundIndex					= syncroNightLogFilesDS1.SyncroKnightLogDirectory.Rows.IndexOf(syncroLogDirFound);
				
				//we have to get the GridControl row index for the new row, because it changed when we created new row
				//we have to use gridview.getRowHandle, because the do not match 
				//gridMasterRowHandel is the row's "rowHandle", which is the grids way of refferring to rows
				gridMasterRowHandel				= gridViewSyncLogDirectories.GetRowHandle(tempFoundIndex);

				// Every master row is collapsed before the target is expanded, so only one
				// directory shows its files at a time.
				this.collapseGridViewMasterRows(gridMasterRowHandel, gridViewSyncLogDirectories);
				gridMasterRowCount				= gridViewSyncLogDirectories.RowCount;
				// A handle outside 0..RowCount-1 means the directory is not visible; for example,
				// with RowCount 5, handle 5 returns -1 and nothing is expanded.
				if(gridMasterRowHandel < 0 || gridMasterRowHandel >= gridMasterRowCount) {
					return -1;
				}
				
				this.gridViewSyncLogDirectories.ExpandMasterRow(gridMasterRowHandel);
				gridViewSyncLogDirectories.FocusedRowHandle		= gridMasterRowHandel;
				gridViewSyncLogDirectories.SelectRow(gridMasterRowHandel);
				return gridMasterRowHandel;
			} catch(Exception exp) {
				// CATCH any error and display it to the user
				AppMate.HandleException(exp);
				// On an exception the method returns whatever handle it had reached, which may
				// still be the initial -1.
				return gridMasterRowHandel;
			}
		}
		/// <summary>
		/// colapse all the sub grid and master rows
		/// </summary>
		private void collapseGridViewMasterRows(int masterIndex, GridView view) {
			// Collapses the view's master rows. A negative index uses CollapseAllDetails. Any
			// other index unselects and collapses each row in turn, including the one passed,
			// which the caller expands afterwards.
			try {
				int gridMasterRowCount			= view.RowCount;
				// An empty view has nothing to collapse.
				if(gridMasterRowCount <= 0) {
					return;
				}
				if(masterIndex < 0) {
					view.CollapseAllDetails();
				} else {
					int length					= view.RowCount;
					for (int i = 0; i < length; i++)	{
						view.UnselectRow(i);
						view.CollapseMasterRow(i);
					}
				}
			} catch(Exception exp)	{
				AppMate.HandleException(exp);
			}	//CATCH any error and leave the function gracefully with nothing done
		}
		/// <summary>
		/// gird cell value changed event accurring
		/// </summary>
		/// <param name="sender">the object sending the message</param>
		/// <param name="e">the eventargs holding more specific info</param>
		private void gridViewSyncLog_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
			// Scrolls the master view so the row whose cell changed stays on screen.
			gridViewSyncLogDirectories.MakeRowVisible(e.RowHandle ,false);
		}
		#region get directories selected for a transfer
		/// <summary>
		/// gets all the selected GridView rows
		/// </summary>
		/// <returns>array of GridRows</returns>
		private SyncroNightFilesDS.SyncroKnightLogDirectoryRow[] getSelectedSyncLOGDirectoryRows() {
			// GetSelectedRows returns grid row handles, and GetDataRow converts each one back to
			// its typed dataset row.
			int[] selectedRows									= gridViewSyncLogDirectories.GetSelectedRows();
			SyncroNightFilesDS.SyncroKnightLogDirectoryRow[] returnSelectedGridRows		= new SyncroNightFilesDS.SyncroKnightLogDirectoryRow[selectedRows.Length];
			
			for(int j=0; j<selectedRows.Length; j++)	{
				returnSelectedGridRows[j]	= (SyncroNightFilesDS.SyncroKnightLogDirectoryRow)gridViewSyncLogDirectories.GetDataRow(selectedRows[j]);
			}
			return returnSelectedGridRows;
		}
		/// <summary>
		/// gets all the selected GridView rows details
		/// </summary>
		/// <returns>array of GridRows</returns>
		private ArrayList getSelectedSyncLOGFilesRows()	{
			// Gathers the selected file rows. Only expanded directories have a detail view, so
			// files selected under collapsed directories are not collected. Each selected file is
			// matched back to its dataset row through the Full Name From key.
			GridView detailView						= null;
			ArrayList selectedFilesList				= new ArrayList();
			int gridMasterRowCount					= gridViewSyncLogDirectories.RowCount;

			for (int i = 0; i < gridMasterRowCount; i++) {
				if(this.gridViewSyncLogDirectories.GetMasterRowExpanded(i)) {
					detailView				= (GridView)gridViewSyncLogDirectories.GetDetailView(i, 0);
					int[] selectedRows		= detailView.GetSelectedRows();

					foreach(int rowIndex in selectedRows) {
						string fromFileName							= detailView.GetRowCellValue(rowIndex, "Full Name From").ToString();
						SyncroNightFilesDS.SyncroKnightFilesRow dr	= syncroNightLogFilesDS1.SyncroKnightFiles.FindByFull_Name_From(fromFileName);
						selectedFilesList.Add(dr);
					}
				} else {
					continue;
				}
			}
			return selectedFilesList;
		}
		/// <summary>
		/// getSelectedFilesFromLog
		/// returns file info for all the selected files in the log grid
		/// </summary>
		/// <param name="planName"></param>
		/// <returns></returns>
		public ArrayList getSelectedFilesFromLog(out string planName)	{
			//GET the array list of selected rows
			ArrayList sFiles				= getSelectedSyncLOGFilesRows();
				
			//RETURN no files if no files were selected
			if(sFiles == null || sFiles.Count < 1)	{
				// An empty selection throws an exception instead of returning an empty list, so
				// callers have to handle it.
				throw new Exception("Must have selected one or more log rows");
			}
			SyncroNightFilesDS.SyncroKnightFilesRow firstFileRow		= sFiles[0] as SyncroNightFilesDS.SyncroKnightFilesRow;
			// The plan name comes from the first selected file only; the other files are not
			// compared against it.
			planName						= firstFileRow.Plan_Name;

			ArrayList tempArray				= new ArrayList();
			SyncroNightFilesDS.SyncroKnightFilesRow syncroFile;
			FileInfo fi						= null;
			foreach(object o in sFiles)	{
				syncroFile					= o as SyncroNightFilesDS.SyncroKnightFilesRow;
				// FileInfo is built from the stored source path only, and creating it does not
				// require the file to exist.
				fi							= new FileInfo(syncroFile.Full_Name_From);
				tempArray.Add(fi);
			}
			return tempArray;
		}
		/// <summary>
		/// gets file information from the selected files
		/// </summary>
		/// <returns></returns>
		public DirectoryInfo[] getSelectedDirectoriesFromLog(out string planName)	{
			//GET the array list of selected rows
			SyncroNightFilesDS.SyncroKnightLogDirectoryRow[]  selectedDirs	= getSelectedSyncLOGDirectoryRows();
				
			//RETURN no files if no files were selected
			if(selectedDirs == null || selectedDirs.Length < 1)	{
				// An empty selection throws here too, before any array is built.
				throw new Exception("Must have selected one or more log rows");
			}
			// Reading Plan_Name while it is null would fail, so this is checked first, and only on
			// the first selected row.
			if(selectedDirs[0].IsPlan_NameNull()) {
				throw new Exception("Must have a plan name");
			}
			planName						= selectedDirs[0].Plan_Name;

			int length						= selectedDirs.Length;
			DirectoryInfo[] tempArray		= new DirectoryInfo[length];
			for(int i=0; i<length; i++) {
				// Each entry is built from the row's Directory path, in the order the grid reports
				// the selection.
				tempArray[i]				= new DirectoryInfo(selectedDirs[i].Directory);
			}
			return tempArray;
		}
		#endregion
		#region Image Combo Box overrides
		/// <summary>
		/// setups up initial data for Image Combobox controls
		/// </summary>
		private void InitImageCombos() {
			// The same item objects go into both repository items, so the directory and file
			// Status columns share one set of labels and images.
			int defaultIndex				= 0;
			int[] userList					= null;
			ImageComboBoxItem[] StatusItems	= getStatusItems(out defaultIndex, out userList);

			foreach(ImageComboBoxItem i in StatusItems)	{
				repositoryItemImageComboBoxStatus.Items.Add(i);
				repositoryItemImageComboBoxFilesStatus.Items.Add(i);
			}
		}
		/// <summary>
		/// Status Items list.
		/// </summary>
		private ImageComboBoxItem[] getStatusItems(out int defaultIndex, out int[] userList)	{
			// Each item's value is the status name as a string, which matches the way the
			// callbacks write Status with ToString(). The number is the image's index in
			// imageCollectionStatus, so the order here has to follow the order of the image strip.
			ImageComboBoxItem[] returnItems	= new ImageComboBoxItem[] {
											new ImageComboBoxItem(     SyncroKnightApp.Utilities.Managers.Transfer.TransferManager.TRANSFER_STATUS.PENDING.ToString(),0),
											new ImageComboBoxItem(     SyncroKnightApp.Utilities.Managers.Transfer.TransferManager.TRANSFER_STATUS.WORKING.ToString(),1),
											new ImageComboBoxItem(   SyncroKnightApp.Utilities.Managers.Transfer.TransferManager.TRANSFER_STATUS.COMPLETED.ToString(),2),
											new ImageComboBoxItem(       SyncroKnightApp.Utilities.Managers.Transfer.TransferManager.TRANSFER_STATUS.ERROR.ToString(),3),
											new ImageComboBoxItem(    SyncroKnightApp.Utilities.Managers.Transfer.TransferManager.TRANSFER_STATUS.EXCLUDED.ToString(),4),
											new ImageComboBoxItem(        SyncroKnightApp.Utilities.Managers.Transfer.TransferManager.TRANSFER_STATUS.NONE.ToString(),5)};
			// Holds indexes 0 to 4, which covers every status except NONE.
			userList						= new int[] {0,1,2,3,4};
			defaultIndex					= 0;
			return returnItems;
		}
		#endregion

		/// <summary>
		/// loadLogFile
		/// loads an existing log file for the plan from its local or remote location and shows it in the grid
		/// </summary>
		/// <param name="syncData"></param>
		public void loadLogFile(SYNCData syncData) {
			// The destination drive type's prefix picks the log storage: "Managed Remote" uses
			// Amazon S3, "Remote" uses FTP with the plan's FTP data, and anything else uses the
			// base LogIO.
			if(Regex.IsMatch(syncData.Plan.Drive_Type_To, "^Managed Remote")) {
				logio		= new LogIOAmazonS3(syncData.Plan);
			} else if(Regex.IsMatch(syncData.Plan.Drive_Type_To, "^Remote")) {
				logio		= new LogIOFTP(syncData.Plan, syncData.SyncroKnightFTPDS);
			} else {
				logio		= new LogIO(syncData.Plan);
			}

			// The dataset is passed by ref so the loader can replace it. UpdateGridDataSource is
			// called directly rather than through Invoke, so this method has to be called on the
			// grid's thread.
			logio.loadSycroLogFile(ref cloneSyncroLogFilesDS, syncData.LogLoadLocation);
			UpdateGridDataSource();
		}
		/// <summary>
		///  saveLogFile
		///  save the log file to the path specified by directoryPath
		/// </summary>
		public void saveLogFile() {
			try {
				// The log is saved locally first, then the log is sent, then the plan list is
				// sent. An exception at any step skips the later steps and is handled below.
				logio.saveLogFiles(cloneSyncroLogFilesDS, false);
				logio.sendSyncroLogFile(cloneSyncroLogFilesDS, false);
				logio.sendSyncroPlanList();
			} catch (Exception exp) {
				AppMate.HandleException(exp);
			}	//CATCH and handle any errors
		}
		/// <summary>
		/// transferStarted
		/// prepare for a transfer by reseting the UI effects for ui display
		/// </summary>
		public void transferStarted(SYNCResultPlanData sYNCResultPlanData) {
			// Blocks until every master row's detail has been collapsed for the new transfer.
			gridControlSyncLog.Invoke(new ResetGridViewDelegate(this.ResetGridView));
		}
		/// <summary>
		/// transferCompleted
		/// the transfer process for file has been transfer process has completed.  update the UI and save the logs
		/// </summary>
		/// <param name="sYNCResultPlanData"></param>
		public void transferCompleted(SYNCResultPlanData sYNCResultPlanData) {
			// Runs on the UI thread, as the grid reads the dataset that saving commits there.
			if(gridControlSyncLog.InvokeRequired) {
				// Calls this same method again on the grid's thread and returns, so the code below
				// always runs on that thread.
				gridControlSyncLog.Invoke(new Action<SYNCResultPlanData>(transferCompleted), sYNCResultPlanData);
				return;
			}
			// This code already runs on the grid's thread, where Invoke runs the reset straight
			// away, so the grid is collapsed before the log is saved.
			gridControlSyncLog.Invoke(new ResetGridViewDelegate(this.ResetGridView));
			this.saveLogFile();
		}
		/// <summary>
		/// updates the grid's datasource after a completed file and then updates the UI based upon the new data
		/// </summary>
		/// <param name="sYNCResultPlanData"></param>
		/// <param name="sYNCResultFileData"></param>
		public void transferFileProgressStart(SYNCResultPlanData sYNCResultPlanData, SYNCResultFileData sYNCResultFileData) {
			// The rows are edited on the UI thread, where the grid reads the same dataset.
			if(gridControlSyncLog.InvokeRequired) {
				// Calls this same method again on the grid's thread and then returns.
				gridControlSyncLog.Invoke(new Action<SYNCResultPlanData, SYNCResultFileData>(transferFileProgressStart), sYNCResultPlanData, sYNCResultFileData);
				return;
			}
			SyncroNightFilesDS.SyncroKnightFilesRow syncroFileRow				= null;
			DirectoryInfo transferedFileDirectory		= null;
			try {
				string transferedFileFullName							= sYNCResultFileData.transferedFile.FullName;
				transferedFileDirectory									= sYNCResultFileData.transferedFile.Directory;
				// The directory row is created or marked WORKING first, so that an error below and
				// the file's end can find it.
				this.setSyncroKnightLogRowsDirectory(transferedFileDirectory);
				// File rows are keyed by full source path, so a file transferred again reuses its
				// existing row and updates it.
				syncroFileRow											= cloneSyncroLogFilesDS.SyncroKnightFiles.FindByFull_Name_From(transferedFileFullName);

				if(syncroFileRow == null) {
					syncroFileRow										= cloneSyncroLogFilesDS.SyncroKnightFiles.NewSyncroKnightFilesRow();
					// The new row is edited and added to the table in one pending edit, which the
					// finally block commits with EndEdit.
					syncroFileRow.BeginEdit();
					syncroFileRow.Full_Name_From						= transferedFileFullName;
					cloneSyncroLogFilesDS.SyncroKnightFiles.AddSyncroKnightFilesRow(syncroFileRow);
				} else {
					syncroFileRow.BeginEdit();
				}

				syncroFileRow.File_Name_From							= sYNCResultFileData.transferedFile.Name;
				syncroFileRow.Plan_Name									= this.planName;
				syncroFileRow.Directory									= transferedFileDirectory.FullName;
				syncroFileRow.Mode										= sYNCResultPlanData.Transfer_Mode.ToString();
				syncroFileRow.Status									= TransferManager.TRANSFER_STATUS.WORKING.ToString();
				// Result, destination name, time and size from an earlier run are cleared, so
				// until the end callback fills them in, the row shows only WORKING.
				syncroFileRow.SetResultNull();
				syncroFileRow.SetFull_Name_ToNull();
				syncroFileRow.SetSync_TimeNull();
				syncroFileRow.SetSizeNull();
			} catch (Exception exp) {
				AppMate.HandleException(exp);
				// Marks the directory row as ERROR, with the message, when any step above throws.
				this.setTransferErrorResultsDirectory(transferedFileDirectory, exp);
			} finally {
				// The edit is committed whether or not an error occurred.
				if(syncroFileRow != null) {
					syncroFileRow.EndEdit();
				}
			}
		}
		/// <summary>
		/// updates the grid's datasource after a completed file and then updates the UI based upon the new data
		/// </summary>
		/// <param name="sYNCResultPlanData"></param>
		/// <param name="sYNCResultFileData"></param>
		public void transferFileProgressEnd(SYNCResultPlanData sYNCResultPlanData, SYNCResultFileData sYNCResultFileData) {
			if(gridControlSyncLog.InvokeRequired) {
				// Calls this same method again on the grid's thread and returns, so the row edits
				// happen where the grid reads them.
				gridControlSyncLog.Invoke(new Action<SYNCResultPlanData, SYNCResultFileData>(transferFileProgressEnd), sYNCResultPlanData, sYNCResultFileData);
				return;
			}
			SyncroNightFilesDS.SyncroKnightFilesRow syncroFileRow				= null;
			DirectoryInfo transferedFileDirectory		= null;
			try {
				string transferedFileFullName							= sYNCResultFileData.transferedFile.FullName;
				transferedFileDirectory									= sYNCResultFileData.transferedFile.Directory;
				syncroFileRow											= cloneSyncroLogFilesDS.SyncroKnightFiles.FindByFull_Name_From(transferedFileFullName);
				if(syncroFileRow == null) {
					// Reached when an end arrives with no matching start. syncroFileRow is still
					// null here, so the error path below only marks the directory.
					throw new Exception("Unable to find File in Log for File Completed effect");
				}

				syncroFileRow.BeginEdit();
				syncroFileRow.Full_Name_To								= sYNCResultFileData.convertedFileFullName;
				// The displayed destination name is the last part of the converted path, for
				// example a converted path ending in "report.txt.gz" gives "report.txt.gz".
				syncroFileRow.File_Name_To								= Path.GetFileName(sYNCResultFileData.convertedFileFullName);
				syncroFileRow.Sync_Time									= DateTime.Now;
				// Size is read from the source file at the moment its transfer ends.
				syncroFileRow.Size										= sYNCResultFileData.transferedFile.Length;
				syncroFileRow.Status									= TransferManager.TRANSFER_STATUS.COMPLETED.ToString();
				syncroFileRow.Result									= sYNCResultFileData.transferResult.ToString();
				// The directory is marked COMPLETED/SCANNED once its file is done, and not after an
				// error. Its File Count is left unchanged.
				setTransferResultsDirectory(transferedFileDirectory, FLAG_DIRECTORY_FILE_COUNT_DONT_CHANGE);
			} catch (Exception exp) {
				AppMate.HandleException(exp);
				// Records the error on the file row if one was found and raises its directory's
				// error count, then marks the directory as ERROR.
				this.setTransferErrorResults(syncroFileRow, exp);
				this.setTransferErrorResultsDirectory(transferedFileDirectory, exp);
			} finally {
				if(syncroFileRow != null) {
					syncroFileRow.EndEdit();
					// After each file ends, whether it succeeded or failed, its directory's Sync
					// Time is refreshed, as long as the file row exists.
					setDirectoryTimeResults(syncroFileRow);
				}
			}
		}
		/// <summary>
		/// setTransferErrorResults
		/// set a row in the SyncroNightFilesDS dataset to have and err transfer result listing and error
		/// </summary>
		/// <param name="syncroFileRow"></param>
		/// <param name="exceptionThrown"></param>
		private void setTransferErrorResults(SyncroNightFilesDS.SyncroKnightFilesRow syncroFileRow, Exception exceptionThrown) {
			// Sets Result to ERROR and attaches the message as both a row error and a Result
			// column error. It also raises the directory's File Errors count, and the grid's
			// format condition uses that count to tint the directory row.
			try {
				if(syncroFileRow == null) {
					return;
				}

				syncroFileRow.BeginEdit();
				syncroFileRow.Result								= TransferManager.TRANSFER_RESULT.ERROR.ToString();
				syncroFileRow.RowError								= exceptionThrown.Message;
				syncroFileRow.SetColumnError("Result", exceptionThrown.Message);
				setDirectoryFileError(syncroFileRow);
			} catch (Exception exp)	{
				AppMate.HandleException(exp);
			} finally {
				if(syncroFileRow != null) {
					syncroFileRow.EndEdit();
				}
			}
		}
		/// <summary>
		/// Refreshes the directory's Sync Time. It finds the directory by the file row's Directory
		/// value and does nothing if that directory has no row.
		/// </summary>
		private void setDirectoryTimeResults(SyncroNightFilesDS.SyncroKnightFilesRow syncroFileRow) {
			SyncroNightFilesDS.SyncroKnightLogDirectoryRow syncroDirRow			= null;
			try {
				syncroDirRow									= cloneSyncroLogFilesDS.SyncroKnightLogDirectory.FindByDirectory(syncroFileRow.Directory);
				if(syncroDirRow == null) {
					return;
				}
				syncroDirRow.BeginEdit();
				syncroDirRow.Sync_Time							= DateTime.Now;
			} catch (Exception exp)	{
				AppMate.HandleException(exp);
			} finally {
				if(syncroDirRow != null) {
					syncroDirRow.EndEdit();
				}
			}
		}
		private void setDirectoryFileError(SyncroNightFilesDS.SyncroKnightFilesRow syncroFileRow) {
			SyncroNightFilesDS.SyncroKnightLogDirectoryRow syncroDirRow			= null;
			try {
				syncroDirRow									= cloneSyncroLogFilesDS.SyncroKnightLogDirectory.FindByDirectory(syncroFileRow.Directory);
				if(syncroDirRow == null) {
					return;
				}
				syncroDirRow.BeginEdit();
				int errorCount = 0;
				// A null count counts as 0, so a null count becomes 1 and a count of 2 becomes 3.
				if(!syncroDirRow.IsFile_ErrorsNull()) {
					errorCount									= syncroDirRow.File_Errors;
				}
				syncroDirRow.File_Errors						= (errorCount += 1);
				syncroDirRow.Sync_Time							= DateTime.Now;
			} catch (Exception exp)	{
				AppMate.HandleException(exp);
			} finally {
				if(syncroDirRow != null) {
					syncroDirRow.EndEdit();
				}
			}
		}
		/// <summary>
		/// setTransferErrorResultsDirectory
		/// finds the correct row in the dataset and sets it to a ERROR transfer result listing
		/// </summary>
		/// <param name="directoryInfo"></param>
		/// <param name="exceptionThrown"></param>
		private void setTransferErrorResultsDirectory(DirectoryInfo directoryInfo, Exception exceptionThrown) {
			SyncroNightFilesDS.SyncroKnightLogDirectoryRow syncroDirRow			= null;
			try {
				syncroDirRow									= cloneSyncroLogFilesDS.SyncroKnightLogDirectory.FindByDirectory(directoryInfo.FullName);
				if(syncroDirRow == null) {
					return;
				}

				syncroDirRow.BeginEdit();
				syncroDirRow.Status								= TransferManager.TRANSFER_STATUS.ERROR.ToString();
				// Result holds the status name, a tab, and the exception message.
				syncroDirRow.Result								= TransferManager.TRANSFER_RESULT.ERROR.ToString() + "\t" + exceptionThrown.Message;
				syncroDirRow.Sync_Time							= DateTime.Now;
				// -1 marks a directory that failed, and FLAG_DIRECTORY_FILE_COUNT_DONT_CHANGE is
				// kept distinct from it.
				syncroDirRow.File_Count							= -1;
				syncroDirRow.RowError							= exceptionThrown.Message;
				syncroDirRow.SetColumnError("Result", exceptionThrown.Message);
				syncroDirRow.SetColumnError("File Count", exceptionThrown.Message);
			} catch (Exception exp)	{
				AppMate.HandleException(exp);
			} finally {
				if(syncroDirRow != null) {
					syncroDirRow.EndEdit();
				}
			}
		}
		/// <summary>
		/// setTransferResultsDirectory
		/// finds the correct row in the dataset and sets it to a SCANNED transfer result listing
		/// </summary>
		/// <param name="directoryInfo"></param>
		private void setTransferResultsDirectory(DirectoryInfo directoryInfo, int fileCount) {
			SyncroNightFilesDS.SyncroKnightLogDirectoryRow syncroDirRow			= null;
			try {
				syncroDirRow									= cloneSyncroLogFilesDS.SyncroKnightLogDirectory.FindByDirectory(directoryInfo.FullName);
				if(syncroDirRow == null) {
					return;
				}

				syncroDirRow.BeginEdit();
				syncroDirRow.Status								= TransferManager.TRANSFER_STATUS.COMPLETED.ToString();
				syncroDirRow.Result								= TransferManager.TRANSFER_RESULT.SCANNED.ToString();
				syncroDirRow.Sync_Time							= DateTime.Now;
				// Only a real count overwrites File Count. The end callback passes the flag, so
				// counts already in the log stay as they are.
				if(fileCount != FLAG_DIRECTORY_FILE_COUNT_DONT_CHANGE) {
					syncroDirRow.File_Count						= fileCount;
				}
			} catch (Exception exp)	{
				AppMate.HandleException(exp);
			} finally {
				if(syncroDirRow != null) {
					syncroDirRow.EndEdit();
				}
			}
		}
		/// <summary>
		/// setSyncroKnightLogRowsDirectory
		/// prepares a syncroKnightDirectory row for setting or gets an existing on.  this is to prepare the dataset and sets info on the transfer
		/// </summary>
		/// <param name="directoryInfo"></param>
		private void setSyncroKnightLogRowsDirectory(DirectoryInfo directoryInfo) {
			// Makes sure a directory row exists before its files are logged. A new row gets the
			// directory path as its key and this viewer's plan name. Both new and existing rows
			// are set to WORKING and keep any other values they already had.
			SyncroNightFilesDS.SyncroKnightLogDirectoryRow syncroDirRow			= null;
			try {
				syncroDirRow									= cloneSyncroLogFilesDS.SyncroKnightLogDirectory.FindByDirectory(directoryInfo.FullName);
				if(syncroDirRow == null) {
					syncroDirRow								= cloneSyncroLogFilesDS.SyncroKnightLogDirectory.NewSyncroKnightLogDirectoryRow();
					syncroDirRow.BeginEdit();
					syncroDirRow.Directory						= directoryInfo.FullName;
					syncroDirRow.Plan_Name						= this.planName;
					cloneSyncroLogFilesDS.SyncroKnightLogDirectory.AddSyncroKnightLogDirectoryRow(syncroDirRow);
				} else {
					syncroDirRow.BeginEdit();
				}
				syncroDirRow.Status								= TransferManager.TRANSFER_STATUS.WORKING.ToString();
			} catch (Exception exp)	{
				AppMate.HandleException(exp);
			} finally {
				// The edit is committed here whether the row was created, reused, or an error
				// occurred.
				if(syncroDirRow != null) {
					syncroDirRow.EndEdit();
				}
			}
		}

		private void TransferLogViewer_MouseMove(object sender, MouseEventArgs e) {
			
		}


	}
}
