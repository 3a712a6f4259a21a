using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using SyncroKnightApp.UI_Components;
using SyncroKnightApp.Utilities.DataSets;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsRibbonSavedPlansLogPanelAndTrialDay()
    {
        var form = MainWindow.Form;
        RibbonControl ribbon = MainWindow.Field<RibbonControl>(form, "ribbonControl1");
        Assert.Equal(new[] { "Setup", "Transfer", "Restore", "Maintenance" }, MainWindow.Do<string[]>(() => ribbon.Pages.Select(p => p.Text.Trim()).ToArray()));
        PlanManager plans = MainWindow.Field<PlanManager>(form, "planManager");
        SyncroKnightDS list = MainWindow.Do<SyncroKnightDS>(() => plans.SyncroKnightDSList);
        Assert.Equal(new[] { "Saved plan 1", "Saved plan 2" }, list.SyncroKnightData.Cast<SyncroKnightDS.SyncroKnightDataRow>().Select(p => p.Plan_Name).OrderBy(n => n).ToArray());
        Assert.Equal(2, MainWindow.Do<int>(() => MainWindow.Field<DevExpress.XtraGrid.Views.Grid.GridView>(plans, "gridViewSyncPlansList").RowCount));
        DockPanel logs = MainWindow.Field<DockPanel>(form, "dockPanelFileReport");
        Assert.Equal("Transfer Logs", logs.Text);
        Assert.EndsWith("Trial - day: 1", MainWindow.Do<string>(() => MainWindow.Field<BarStaticItem>(form, "barStaticItemVersionInfo").Caption));
    }
}
