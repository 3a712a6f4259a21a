// Stands in for DevExpress.XtraGrid.GridControl and its level tree, format conditions and navigator settings.
// The grid shows its main view in a DataGridView (virtual mode); the detail view of the last expanded master row
// is shown in a second grid area below it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid {
	public class GridControl : Control, ISupportInitialize {
		public const int InvalidRowHandle = int.MinValue;
		object dataSource;
		string dataMember = "";
		BaseView mainView, focusedView;
		GridView shownDetail;
		ToolTipController toolTipController;
		bool initializing, splitPlaced, useNavigator;
		readonly ToolStrip navigator = new ToolStrip();
		readonly ToolStripLabel navigatorText = new ToolStripLabel();
		readonly SplitContainer split = new SplitContainer();
		internal readonly GridPane masterPane, detailPane;
		DataTable[] hooked = new DataTable[0];
		int version;
		volatile bool refreshPosted;
		int postedAt;

		public GridControl() {
			masterPane = new GridPane(this);
			detailPane = new GridPane(this);
			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			split.Panel1.Controls.Add(masterPane);
			split.Panel2.Controls.Add(detailPane);
			split.Panel2Collapsed = true;
			Controls.Add(split);
			navigator.Dock = DockStyle.Bottom;
			navigator.GripStyle = ToolStripGripStyle.Hidden;
			navigator.Visible = false;
			AddNavigatorButton("|<", v => 0);
			AddNavigatorButton("<", v => v.FocusedRowHandle - 1);
			AddNavigatorButton(">", v => v.FocusedRowHandle + 1);
			AddNavigatorButton(">|", v => v.RowCount - 1);
			navigator.Items.Add(navigatorText);
			Controls.Add(navigator);
			RepositoryItems.ItemChanged += (s, e) => PostRefresh();
		}

		public object DataSource {
			get { return dataSource; }
			set { if (value == dataSource) return; dataSource = value; Rebind(); }
		}
		public string DataMember { get { return dataMember; } set { dataMember = value ?? ""; Rebind(); } }
		public BaseView MainView {
			get { return mainView; }
			set {
				mainView = value;
				if (value != null && value.GridControl == null) value.GridControl = this;
				Rebind();
			}
		}
		public BaseView FocusedView { get { return focusedView ?? mainView; } }
		public ViewCollection ViewCollection { get; } = new ViewCollection();
		public GridLevelTree LevelTree { get; } = new GridLevelTree();
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public GridNavigator EmbeddedNavigator { get; } = new GridNavigator();
		/// <summary>Shows the navigator bar under the grid: first/previous/next/last row and "Record n of m".</summary>
		public bool UseEmbeddedNavigator { get { return useNavigator; } set { useNavigator = value; navigator.Visible = value; } }
		public bool FormsUseDefaultLookAndFeel { get; set; }
		public ToolTipController ToolTipController {
			get { return toolTipController; }
			set {
				toolTipController = value;
				if (value == null) return;
				value.AddClient(masterPane.grid, this, null);
				value.AddClient(detailPane.grid, this, null);
			}
		}

		public void BeginInit() { initializing = true; }
		public void EndInit() { initializing = false; Rebind(); }

		/// <summary>Shows rows added to or changed in the bound table since the last refresh.</summary>
		public void RefreshDataSource() { Interlocked.Increment(ref version); DoRefresh(); }

		void AddNavigatorButton(string text, Func<GridView, int> target) {
			navigator.Items.Add(text, null, (s, e) => {
				GridView v = FocusedView as GridView;
				if (v == null || v.RowCount == 0) return;
				v.FocusedRowHandle = Math.Max(0, Math.Min(v.RowCount - 1, target(v)));
				v.MakeRowVisible(v.FocusedRowHandle, false);
			});
		}
		internal void UpdateNavigator() {
			GridView v = FocusedView as GridView;
			navigatorText.Visible = EmbeddedNavigator.TextLocation != NavigatorButtonsTextLocation.None;
			navigatorText.Text = v == null || v.RowCount == 0 ? "" : string.Format("Record {0} of {1}", v.FocusedRowHandle + 1, v.RowCount);
		}

		internal int Version { get { return Volatile.Read(ref version); } }
		internal void SetFocusedView(BaseView v) { focusedView = v; }

		/// <summary>The bound table: the DataMember table of a DataSet, or a DataTable/DataView itself.</summary>
		internal DataTable BoundTable() {
			DataSet ds = dataSource as DataSet;
			if (ds != null)
				return dataMember.Length == 0 ? (ds.Tables.Count > 0 ? ds.Tables[0] : null) : ds.Tables[dataMember];
			return dataSource as DataTable ?? (dataSource is DataView ? ((DataView)dataSource).Table : null);
		}

		void Rebind() {
			if (initializing) return;
			DataTable t = BoundTable();
			Hook(t);
			ShowDetail(null);
			GridView mv = mainView as GridView;
			if (mv != null) mv.Bind(t);
			masterPane.Show(mv);
			Interlocked.Increment(ref version);
			DoRefresh();
		}

		void Hook(DataTable t) {
			foreach (DataTable old in hooked) {
				old.RowChanged -= OnRowChanged; old.RowDeleted -= OnRowChanged; old.TableCleared -= OnTableCleared;
			}
			List<DataTable> list = new List<DataTable>();
			if (t != null && t.DataSet != null) foreach (DataTable x in t.DataSet.Tables) list.Add(x);
			else if (t != null) list.Add(t);
			foreach (DataTable x in list) {
				x.RowChanged += OnRowChanged; x.RowDeleted += OnRowChanged; x.TableCleared += OnTableCleared;
			}
			hooked = list.ToArray();
		}
		// Table events may come from any thread: they only mark the data changed and post a refresh to the UI thread.
		void OnRowChanged(object sender, DataRowChangeEventArgs e) { Interlocked.Increment(ref version); PostRefresh(); }
		void OnTableCleared(object sender, DataTableClearEventArgs e) { Interlocked.Increment(ref version); PostRefresh(); }

		// A posted refresh can be lost under Mono (a handle recreated meanwhile), so one older than a second is posted again.
		void PostRefresh() {
			if (refreshPosted && Environment.TickCount - postedAt < 1000 || !IsHandleCreated) return;
			refreshPosted = true;
			postedAt = Environment.TickCount;
			try { BeginInvoke(new MethodInvoker(DoRefresh)); } catch (InvalidOperationException) { refreshPosted = false; }
		}
		void DoRefresh() {
			refreshPosted = false;
			GridView mv = mainView as GridView;
			if (mv == null) return;
			mv.CheckRowCount();
			if (shownDetail != null && !mv.OwnsDetail(shownDetail)) ShowDetail(mv.LastDetail());
			masterPane.Sync();
			if (shownDetail != null) { shownDetail.CheckRowCount(); detailPane.Sync(); }
			UpdateNavigator();
		}
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); DoRefresh(); }

		/// <summary>Shows a detail view (null hides the detail area).</summary>
		internal void ShowDetail(GridView d) {
			if (focusedView == shownDetail && shownDetail != d) focusedView = null;
			shownDetail = d;
			// The area closes once the pending messages ran, so a row collapsed and another expanded in one pass (as the
			// transfer log does for each file) does not lay the grid out twice.
			if (d == null && IsHandleCreated) { BeginInvoke(new MethodInvoker(() => { if (shownDetail == null) PlaceDetail(null); })); return; }
			PlaceDetail(d);
		}
		void PlaceDetail(GridView d) {
			detailPane.Show(d);
			bool hide = d == null;
			if (split.Panel2Collapsed != hide) {
				split.Panel2Collapsed = hide;
				masterPane.Compact = !hide;
				if (!hide && !splitPlaced && split.Height > 100) { split.SplitterDistance = masterPane.OneRowHeight; splitPlaced = true; }
			}
			if (d != null) { d.CheckRowCount(); detailPane.Sync(); }
		}
		internal void OnDetailClosed(GridView master) {
			if (shownDetail != null && !master.OwnsDetail(shownDetail)) ShowDetail(master.LastDetail());
			masterPane.grid.Invalidate();
		}

	}

	public class ViewCollection : List<BaseView> { }

	public class GridLevelTree {
		public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
	}
	public class GridLevelNodeCollection : List<GridLevelNode> { }
	/// <summary>A detail level: rows of the relation RelationName, shown with a clone of LevelTemplate.</summary>
	public class GridLevelNode {
		public BaseView LevelTemplate { get; set; }
		public string RelationName { get; set; }
	}

	public enum FormatConditionEnum { None, Equal, NotEqual, Greater, Less, GreaterOrEqual, LessOrEqual }

	/// <summary>Paints a column's cells with Appearance when the cell value meets Condition against Value1.</summary>
	public class StyleFormatCondition {
		public GridAppearanceObject Appearance { get; } = new GridAppearanceObject();
		public GridColumn Column { get; set; }
		public FormatConditionEnum Condition { get; set; }
		public object Value1 { get; set; }
		internal bool Matches(object v) {
			if (v == null || v is DBNull || Value1 == null) return false;
			int c;
			try { c = Convert.ToDecimal(v).CompareTo(Convert.ToDecimal(Value1)); }
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) {
				c = string.Compare(v.ToString(), Value1.ToString(), StringComparison.CurrentCulture);
			}
			switch (Condition) {
				case FormatConditionEnum.Equal: return c == 0;
				case FormatConditionEnum.NotEqual: return c != 0;
				case FormatConditionEnum.Greater: return c > 0;
				case FormatConditionEnum.Less: return c < 0;
				case FormatConditionEnum.GreaterOrEqual: return c >= 0;
				case FormatConditionEnum.LessOrEqual: return c <= 0;
				default: return false;
			}
		}
	}
	public class StyleFormatConditionCollection : List<StyleFormatCondition> { }

	public class GridAppearanceObject {
		public Color BackColor { get; set; }
		public GridAppearanceOptions Options { get; } = new GridAppearanceOptions();
		public GridTextOptions TextOptions { get; } = new GridTextOptions();
	}
	public class GridAppearanceOptions {
		public bool UseBackColor { get; set; }
		public bool UseTextOptions { get; set; }
	}
	public class GridTextOptions {
		public WordWrap WordWrap { get; set; }
	}

	/// <summary>The navigator's settings (the stand-in draws no navigator bar).</summary>
	public class GridNavigator {
		public string Name { get; set; }
		public NavigatorButtonsTextLocation TextLocation { get; set; }
		public GridNavigatorButtons Buttons { get; } = new GridNavigatorButtons();
	}
	public class GridNavigatorButtons {
		public GridNavigatorButton Append { get; } = new GridNavigatorButton();
		public GridNavigatorButton CancelEdit { get; } = new GridNavigatorButton();
		public GridNavigatorButton Edit { get; } = new GridNavigatorButton();
		public GridNavigatorButton EndEdit { get; } = new GridNavigatorButton();
		public GridNavigatorButton Remove { get; } = new GridNavigatorButton();
	}
	public class GridNavigatorButton {
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
	}
}
