using System.Windows.Forms;
using FortitudeITUtilities;

namespace SyncroKnightApp.UI
{
    /// <summary>
    /// Start-up picture, shown modal on its own thread until SyncroKnight_Load aborts that thread.
    /// </summary>
    public class SplashScreen : Form
    {
        private PictureBox pictureBoxLogo;
        private Label labelTitle;
        private Label labelLoading;

        public SplashScreen()
        {
            InitializeComponent();
            labelTitle.Text = "Syncro Knight " + AboutBox.AssemblyVersion;
        }

        /// <summary>
        /// The abort ends the message loop without closing the window (Mono leaves it on screen),
        /// so the window is disposed here on its own thread before the thread ends.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            try
            {
                return base.ShowDialog();
            }
            finally
            {
                Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelLoading = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();

            // a copy: the main window draws the shared resource bitmap on the other thread
            this.pictureBoxLogo.Image = new System.Drawing.Bitmap(global::SyncroKnightApp.Properties.Resources.Armor_Helmet);
            this.pictureBoxLogo.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;

            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(76, 20);
            this.labelTitle.Name = "labelTitle";

            this.labelLoading.AutoSize = true;
            this.labelLoading.Location = new System.Drawing.Point(78, 52);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Text = "Loading plans...";

            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(340, 84);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelLoading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
