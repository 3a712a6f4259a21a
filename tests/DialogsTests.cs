using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using FortitudeITUtilities;
using SyncroKnightApp.UI;
using Xunit;

// Dialogs, layouts and resources (issue 4): J18, J20, J21, J22 and the forms' resources.
public class DialogsTests
{
    public class TrialForm : Form
    {
        public static string registrationkey;
        public static DateTime originalInstallationDate = new DateTime(1, 1, 1);
    }

    [Fact]
    public void FormSettingsKeepsBoundsKeyAndTheFirstRunDate()
    {
        string path = Path.GetTempFileName();
        using (TrialForm form = new TrialForm())
        {
            form.Bounds = new Rectangle(20, 30, 400, 300);
            TrialForm.registrationkey = "key";
            TrialForm.originalInstallationDate = new DateTime(2026, 1, 1);
            FormSettings.Save(form, path);

            // a later start that did not restore: its "first run" is now, the stored one stays
            TrialForm.registrationkey = null;
            TrialForm.originalInstallationDate = DateTime.Now;
            FormSettings.Save(form, path);
            Assert.Equal(new DateTime(2026, 1, 1), TrialForm.originalInstallationDate);
            Assert.Equal("key", TrialForm.registrationkey);
        }
        TrialForm.registrationkey = null;
        TrialForm.originalInstallationDate = new DateTime(1, 1, 1);
        using (TrialForm form = new TrialForm())
        {
            FormSettings.Restore(form, path);
            Assert.Equal(new Rectangle(20, 30, 400, 300), form.Bounds);
            Assert.Equal(new DateTime(2026, 1, 1), TrialForm.originalInstallationDate);
            Assert.Equal("key", TrialForm.registrationkey);
        }
        File.Delete(path);
    }

    [Fact]
    public void GridLayoutIsSavedAndRestored()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        GridControl grid = new GridControl();
        grid.Name = "gridControlSyncList";
        GridView view = new GridView();
        GridColumn a = new GridColumn(), b = new GridColumn(), c = new GridColumn();
        a.Name = "a"; b.Name = "b"; c.Name = "c";
        view.Columns.AddRange(new GridColumn[] { a, b, c });
        grid.MainView = view;
        a.VisibleIndex = 0; b.VisibleIndex = 1; b.Width = 120;
        GridMate.saveGridLayout(grid, folder, true);

        a.Visible = false; b.Width = 50; c.VisibleIndex = 0;
        GridMate.saveGridLayout(grid, folder, false);
        Assert.True(File.Exists(Path.Combine(folder, "gridControlSyncList.xml")));
        Assert.Equal(new[] { true, true, false }, new[] { a.Visible, b.Visible, c.Visible });
        Assert.Equal(0, a.VisibleIndex);
        Assert.Equal(120, b.Width);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void SettingsMatePassesTheLayoutOptionsOn()
    {
        SyncroKnightApp.Properties.Settings settings = SyncroKnightApp.Properties.Settings.Default;
        bool before = settings.SaveOnClosing;
        bool? seen = null;
        using (SettingsMate sm = new SettingsMate())
        {
            sm.SaveLayoutOnClosingDoWork += (s, e) => seen = e._saveOnClosing;
            sm.Show();
            Application.DoEvents();
            PropertyGrid grid = sm.Controls.OfType<PropertyGrid>().Single();
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            GridItem item = root.GridItems.Cast<GridItem>().SelectMany(g => g.GridItems.Cast<GridItem>().Concat(new[] { g }))
                .First(g => g.PropertyDescriptor != null && g.PropertyDescriptor.Name == "SaveOnClosing");
            settings.SaveOnClosing = !before;
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new PropertyValueChangedEventArgs(item, before) });
        }
        settings.SaveOnClosing = before;
        Assert.Equal(!before, seen);
    }

    [Fact]
    public void AboutBoxGivesTheFixedSaltAndVersion()
    {
        Assert.Equal("SyncroKnight backup and synchronisation", AboutBox.AssemblyDescription);
        Assert.Equal("1.0.0.0", AboutBox.AssemblyVersion);
        using (AboutBox box = new AboutBox(false, SyncroKnightApp.Properties.Resources.Armor_Helmet))
        {
            Assert.Contains(box.Controls.OfType<Label>(), l => l.Text == "Trial version");
        }
    }

    [Fact]
    public void FormResourcesLoad()
    {
        ComponentResourceManager main = new ComponentResourceManager(typeof(SyncroKnightApp.UI.SyncroKnight));
        Assert.IsType<Icon>(main.GetObject("$this.Icon"));
        Assert.IsType<Bitmap>(main.GetObject("ribbonControl1.ApplicationIcon"));
        ComponentResourceManager plans = new ComponentResourceManager(typeof(SyncroKnightApp.UI_Components.PlanManager));
        Assert.NotNull(plans.GetObject("repositoryItemCheckEditMonitor.PictureChecked"));
        Assert.Null(new ComponentResourceManager(typeof(SyncroKnightApp.UI_Components.TransferLogViewer)).GetObject("imageCollectionStatus.ImageStream"));
        Assert.NotNull(SyncroKnightApp.Properties.Resources.Close);
    }
}
