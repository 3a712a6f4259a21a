namespace SyncroKnightApp.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SyncListFTPSettings.xml")]
        public string SyncListFTPSettingsName {
            get {
                return ((string)(this["SyncListFTPSettingsName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <strin" +
            "g>Image</string>\r\n  <string>Video</string>\r\n  <string>Audio</string>\r\n  <string>Docs" +
            "</string>\r\n  <string>All Media</string>\r\n  <string>All</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SyncFilterType {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SyncFilterType"]));
            }
            set {
                this["SyncFilterType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SyncList.xml")]
        public string SyncListName {
            get {
                return ((string)(this["SyncListName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int SyncBackupMaxRunningCopies {
            get {
                return ((int)(this["SyncBackupMaxRunningCopies"]));
            }
            set {
                this["SyncBackupMaxRunningCopies"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SyncFileLog.xml")]
        public string SyncFileListReportName {
            get {
                return ((string)(this["SyncFileListReportName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SyncLog.txt")]
        public string SyncLogReportName {
            get {
                return ((string)(this["SyncLogReportName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FTPbackupArchive {
            get {
                return ((bool)(this["FTPbackupArchive"]));
            }
            set {
                this["FTPbackupArchive"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FTPbackupRunningArchive {
            get {
                return ((bool)(this["FTPbackupRunningArchive"]));
            }
            set {
                this["FTPbackupRunningArchive"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int FTPbackupRunningMaxCopies {
            get {
                return ((int)(this["FTPbackupRunningMaxCopies"]));
            }
            set {
                this["FTPbackupRunningMaxCopies"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyncBackupArchive {
            get {
                return ((bool)(this["SyncBackupArchive"]));
            }
            set {
                this["SyncBackupArchive"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseFileWatchers {
            get {
                return ((bool)(this["UseFileWatchers"]));
            }
            set {
                this["UseFileWatchers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("appointments.xml")]
        public string AppoinmentsFileName {
            get {
                return ((string)(this["AppoinmentsFileName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SyncroKnightShowTransferBallonTips {
            get {
                return ((bool)(this["SyncroKnightShowTransferBallonTips"]));
            }
            set {
                this["SyncroKnightShowTransferBallonTips"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SyncHistoryLog.txt")]
        public string FileNameSyncHistoryLog {
            get {
                return ((string)(this["FileNameSyncHistoryLog"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SyncFileList")]
        public string FileNameSyncFileListStart {
            get {
                return ((string)(this["FileNameSyncFileListStart"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ErrorLogFile.txt")]
        public string ErrorLogFileName {
            get {
                return ((string)(this["ErrorLogFileName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <strin" +
            "g>.jpg</string>\r\n  <string>.gif</string>\r\n  <string>.png</string>\r\n  <string>.bmp</s" +
            "tring>\r\n  <string>.ico</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ImageExtensions {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ImageExtensions"]));
            }
            set {
                this["ImageExtensions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <strin" +
            "g>.mpg</string>\r\n  <string>.avi</string>\r\n  <string>.wmv</string>\r\n  <string>.asf</s" +
            "tring>\r\n  <string>.mov</string>\r\n  <string>.3g2</string>\r\n  <string>.m4v</string>\r\n" +
            "  <string>.3gp</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection VideoExtensions {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["VideoExtensions"]));
            }
            set {
                this["VideoExtensions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <strin" +
            "g>.aac</string>\r\n  <string>.wma</string>\r\n  <string>.mp3</string>\r\n  <string>.mp2</s" +
            "tring>\r\n  <string>.m4a</string>\r\n  <string>.mpa</string>\r\n  <string>.m4p</string>\r\n " +
            " <string>.aa</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection AudioExtensions {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["AudioExtensions"]));
            }
            set {
                this["AudioExtensions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RunAtStartup {
            get {
                return ((bool)(this["RunAtStartup"]));
            }
            set {
                this["RunAtStartup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoStartBackupWatchers {
            get {
                return ((bool)(this["AutoStartBackupWatchers"]));
            }
            set {
                this["AutoStartBackupWatchers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoStartSyncWatchers {
            get {
                return ((bool)(this["AutoStartSyncWatchers"]));
            }
            set {
                this["AutoStartSyncWatchers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DockManagerLayout.xml")]
        public string DockManagerLayoutName {
            get {
                return ((string)(this["DockManagerLayoutName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RibbonCOntrolLayout.xml")]
        public string RibbonControlName {
            get {
                return ((string)(this["RibbonControlName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SaveOnClosing {
            get {
                return ((bool)(this["SaveOnClosing"]));
            }
            set {
                this["SaveOnClosing"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RestoreSavedLayoutOnStartup {
            get {
                return ((bool)(this["RestoreSavedLayoutOnStartup"]));
            }
            set {
                this["RestoreSavedLayoutOnStartup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public string Skin {
            get {
                return ((string)(this["Skin"]));
            }
            set {
                this["Skin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Removable Drive Sync Watcher")]
        public string WorkerNameSyncRemovableDriveWatcher {
            get {
                return ((string)(this["WorkerNameSyncRemovableDriveWatcher"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Transfer Engine")]
        public string WorkerNameTransferEngine {
            get {
                return ((string)(this["WorkerNameTransferEngine"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Restore Engine")]
        public string WorkerNameRestoreEngine {
            get {
                return ((string)(this["WorkerNameRestoreEngine"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Changed Files Backup Plan Finder - ")]
        public string WorkerNameChangedFilesBackupPlanFinder {
            get {
                return ((string)(this["WorkerNameChangedFilesBackupPlanFinder"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowTransferBallonTipsErrors {
            get {
                return ((bool)(this["ShowTransferBallonTipsErrors"]));
            }
            set {
                this["ShowTransferBallonTipsErrors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowTransferBallonTipsAll {
            get {
                return ((bool)(this["ShowTransferBallonTipsAll"]));
            }
            set {
                this["ShowTransferBallonTipsAll"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLogEffectsDirectories {
            get {
                return ((bool)(this["ShowLogEffectsDirectories"]));
            }
            set {
                this["ShowLogEffectsDirectories"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ErrorReportMaxFiles {
            get {
                return ((int)(this["ErrorReportMaxFiles"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("contact@vendor.example")]
        public string EmailContact {
            get {
                return ((string)(this["EmailContact"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("service@vendor.example")]
        public string EmailService {
            get {
                return ((string)(this["EmailService"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("feedback@vendor.example")]
        public string EmailFeedback {
            get {
                return ((string)(this["EmailFeedback"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Layouts")]
        public string DirectoryLayout {
            get {
                return ((string)(this["DirectoryLayout"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Logs")]
        public string DirectoryLogs {
            get {
                return ((string)(this["DirectoryLogs"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ErrorLogs")]
        public string DirectoryErrorLogs {
            get {
                return ((string)(this["DirectoryErrorLogs"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ListData")]
        public string DirectoryListData {
            get {
                return ((string)(this["DirectoryListData"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoStartMinimized {
            get {
                return ((bool)(this["AutoStartMinimized"]));
            }
            set {
                this["AutoStartMinimized"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.product.example")]
        public string WebSiteApplication {
            get {
                return ((string)(this["WebSiteApplication"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("formLayout.txt")]
        public string FormSettingsName {
            get {
                return ((string)(this["FormSettingsName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CloseApplicationMinimizes {
            get {
                return ((bool)(this["CloseApplicationMinimizes"]));
            }
            set {
                this["CloseApplicationMinimizes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Help")]
        public string DirectoryHelpFiles {
            get {
                return ((string)(this["DirectoryHelpFiles"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("default.html")]
        public string FileNameHelpFileLocalHtml {
            get {
                return ((string)(this["FileNameHelpFileLocalHtml"]));
            }
        }  
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FTPOverwriteExistingFiles {
            get {
                return ((bool)(this["FTPOverwriteExistingFiles"]));
            }
            set {
                this["FTPOverwriteExistingFiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <strin" +
            "g>.zip</string>\r\n <string>.dll</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ExcludedExtensions {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ExcludedExtensions"]));
            }
            set {
                this["ExcludedExtensions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLogEffectsFiles {
            get {
                return ((bool)(this["ShowLogEffectsFiles"]));
            }
            set {
                this["ShowLogEffectsFiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowPlanProgress {
            get {
                return ((bool)(this["ShowPlanProgress"]));
            }
            set {
                this["ShowPlanProgress"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseLogFiles {
            get {
                return ((bool)(this["UseLogFiles"]));
            }
            set {
                this["UseLogFiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RunFirstAskToCreatePlanSuite {
            get {
                return ((bool)(this["RunFirstAskToCreatePlanSuite"]));
            }
            set {
                this["RunFirstAskToCreatePlanSuite"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AMZS3.xml")]
        public string AmazonS3CredentialsFile {
            get {
                return ((string)(this["AmazonS3CredentialsFile"]));
            }
            set {
                this["AmazonS3CredentialsFile"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://aws-portal.amazon.com/gp/aws/user/subscription/index.html?offeringCode=YO" +
            "UR_OFFERING_CODE")]
        public string AmazonURLSignUp {
            get {
                return ((string)(this["AmazonURLSignUp"]));
            }
            set {
                this["AmazonURLSignUp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OnTop {
            get {
                return ((bool)(this["OnTop"]));
            }
            set {
                this["OnTop"] = value;
            }
        }
    }
}
