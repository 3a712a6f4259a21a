/*
 * Edits the user-scoped application settings through a property grid bound straight to
 * Properties.Settings.Default, so each grid edit writes to the live settings object. After an
 * edit, PropertyValueChanged picks one of two events by the property's name and passes the value
 * now in the settings. Handlers are kept in the form's Events list under static keys. All changes
 * are saved when the form closes.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;

namespace SyncroKnightApp.UI
{
    /// <summary>
    /// Options dialog: the user-scoped application settings in a property grid. A change takes effect at once
    /// and is saved when the dialog closes; the two layout options are passed on so the ribbon check items follow.
    /// </summary>
    public class SettingsMate : Form
    {
        public class RestoreCustomLayoutOnStartupEventArgs : EventArgs
        {
            /// <summary>
            /// Holds the new value of RestoreSavedLayoutOnStartup as read from the settings after
            /// the edit.
            /// </summary>
            public bool _restoreCustomLayout;

            public RestoreCustomLayoutOnStartupEventArgs(bool restoreCustomLayout)
            {
                _restoreCustomLayout = restoreCustomLayout;
            }
        }

        public class SaveLayoutOnClosingEventArgs : EventArgs
        {
            /// <summary>
            /// Holds the new value of SaveOnClosing as read from the settings after the edit.
            /// </summary>
            public bool _saveOnClosing;

            public SaveLayoutOnClosingEventArgs(bool saveOnClosing)
            {
                _saveOnClosing = saveOnClosing;
            }
        }

        public delegate void RestoreCustomLayoutOnStartupEventHandler(object sender, RestoreCustomLayoutOnStartupEventArgs e);
        public delegate void SaveLayoutOnClosingEventHandler(object sender, SaveLayoutOnClosingEventArgs e);

        /// <summary>
        /// This object is only a key into the Events list; the handlers themselves live there.
        /// </summary>
        private static readonly object _RestoreCustomLayoutOnStartupDoWork = new object();
        [Category("Behavior")]
        [Description("Fires when the option to restore the saved layout on startup changes.")]
        public event RestoreCustomLayoutOnStartupEventHandler RestoreCustomLayoutOnStartupDoWork
        {
            add { Events.AddHandler(_RestoreCustomLayoutOnStartupDoWork, value); }
            remove { Events.RemoveHandler(_RestoreCustomLayoutOnStartupDoWork, value); }
        }

        private static readonly object _SaveLayoutOnClosingDoWork = new object();
        [Category("Behavior")]
        [Description("Fires when the option to save the layout on closing changes.")]
        public event SaveLayoutOnClosingEventHandler SaveLayoutOnClosingDoWork
        {
            add { Events.AddHandler(_SaveLayoutOnClosingDoWork, value); }
            remove { Events.RemoveHandler(_SaveLayoutOnClosingDoWork, value); }
        }

        private PropertyGrid propertyGridSettings;
        private Button buttonClose;

        public SettingsMate()
        {
            InitializeComponent();
            // Only properties marked UserScopedSetting appear in the grid.
            propertyGridSettings.BrowsableAttributes = new AttributeCollection(new UserScopedSettingAttribute());
            propertyGridSettings.SelectedObject = Properties.Settings.Default;
        }

        private void propertyGridSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Edits to any other setting raise no event.
            switch (e.ChangedItem.PropertyDescriptor.Name)
            {
                case "RestoreSavedLayoutOnStartup":
                    // Events returns null when no handler has subscribed, hence the check below.
                    RestoreCustomLayoutOnStartupEventHandler restoreHandler = (RestoreCustomLayoutOnStartupEventHandler)Events[_RestoreCustomLayoutOnStartupDoWork];
                    if (restoreHandler != null)
                    {
                        // The grid has already written the new value into the settings, so it is
                        // read from there.
                        restoreHandler(this, new RestoreCustomLayoutOnStartupEventArgs(Properties.Settings.Default.RestoreSavedLayoutOnStartup));
                    }
                    break;
                case "SaveOnClosing":
                    SaveLayoutOnClosingEventHandler saveHandler = (SaveLayoutOnClosingEventHandler)Events[_SaveLayoutOnClosingDoWork];
                    if (saveHandler != null)
                    {
                        saveHandler(this, new SaveLayoutOnClosingEventArgs(Properties.Settings.Default.SaveOnClosing));
                    }
                    break;
            }
        }

        private void SettingsMate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Every close saves, including Escape through CancelButton, so edits made in the grid
            // cannot be discarded from here.
            Properties.Settings.Default.Save();
        }

        private void InitializeComponent()
        {
            this.propertyGridSettings = new System.Windows.Forms.PropertyGrid();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.propertyGridSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGridSettings.Location = new System.Drawing.Point(8, 8);
            this.propertyGridSettings.Name = "propertyGridSettings";
            this.propertyGridSettings.Size = new System.Drawing.Size(426, 400);
            this.propertyGridSettings.TabIndex = 0;
            this.propertyGridSettings.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridSettings_PropertyValueChanged);

            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(359, 416);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);

            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(442, 447);
            this.Controls.Add(this.propertyGridSettings);
            this.Controls.Add(this.buttonClose);
            this.MinimizeBox = false;
            this.Name = "SettingsMate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SettingsMate_FormClosed);
            this.ResumeLayout(false);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
