// Part of the DevExpress grid stand-in: one grid area of a GridControl, a virtual-mode DataGridView that shows a GridView
// (cells through the columns' repository editors, format conditions, row errors, master row +/- boxes) and its footer.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid {
	internal class GridPane : Panel {
		class BufferedGrid : DataGridView {
			public BufferedGrid() { DoubleBuffered = true; }
			// Mono keeps the scroll offset when the grid grows, so the rows above it stay hidden with no scrollbar to reach them.
			protected override void OnResize(EventArgs e) {
				if (ColumnHeadersHeight + Rows.GetRowsHeight(DataGridViewElementStates.Visible) <= ClientSize.Height) VerticalScrollBar.Value = 0;
				base.OnResize(e);
			}
			protected override void OnPaint(PaintEventArgs e) { try { base.OnPaint(e); } catch (Exception x) when (TableChanged(x)) { } }
		}
		class BufferedPanel : Panel {
			public BufferedPanel() { DoubleBuffered = true; ResizeRedraw = true; }
			protected override void OnPaint(PaintEventArgs e) { try { base.OnPaint(e); } catch (Exception x) when (TableChanged(x)) { } }
		}
		/// <summary>What reading a bound table throws while an engine's worker changes it. A paint or rebuild that meets it is
		/// dropped: the refresh posted for that change runs it again.</summary>
		internal static bool TableChanged(Exception e) {
			return e is NullReferenceException || e is InvalidOperationException || e is ArgumentException || e is IndexOutOfRangeException || e is DataException;
		}

		readonly GridControl owner;
		internal readonly DataGridView grid = new BufferedGrid();
		readonly Panel footer = new BufferedPanel();
		bool syncing, rebuildPosted, footerWanted, compact;
		GridColumn[] watched = new GridColumn[0];
		internal GridView View { get; private set; }

		public GridPane(GridControl owner) {
			this.owner = owner;
			Dock = DockStyle.Fill;
			grid.Dock = DockStyle.Fill;
			grid.VirtualMode = true;
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.BackgroundColor = SystemColors.Window;
			grid.RowHeadersWidth = 30;
			footer.Dock = DockStyle.Bottom;
			footer.Height = 20;
			footer.Visible = false;
			Controls.Add(grid);
			Controls.Add(footer);

			grid.CellValueNeeded += (s, e) => { GridColumn c = ColumnAt(e.ColumnIndex); if (View != null && c != null) e.Value = View.GetRowCellDisplayText(e.RowIndex, c); };
			grid.CellPainting += PaintCell;
			grid.CellFormatting += FormatCell;
			grid.RowPostPaint += PaintMasterBox;
			grid.SelectionChanged += (s, e) => {
				if (syncing || View == null) return;
				List<int> hs = new List<int>();
				foreach (DataGridViewRow r in grid.SelectedRows) hs.Add(r.Index);
				hs.Sort();
				View.SetUserSelection(hs);
			};
			grid.CurrentCellChanged += (s, e) => {
				if (syncing || View == null || grid.CurrentCell == null) return;
				if (!View.SetUserFocus(grid.CurrentCell.RowIndex)) BeginInvoke(new MethodInvoker(ApplyState));
				owner.UpdateNavigator();
			};
			// Mono's DataGridView raises no RowHeaderMouseClick, so a click on the row header is found by hit test.
			grid.MouseClick += (s, e) => {
				DataGridView.HitTestInfo t = grid.HitTest(e.X, e.Y);
				if (View != null && View.HasDetails && t.Type == DataGridViewHitTestType.RowHeader && t.RowIndex >= 0) View.ToggleMasterRow(t.RowIndex);
			};
			grid.ColumnWidthChanged += (s, e) => {
				footer.Invalidate();
				GridColumn c = ColumnAt(e.Column.Index);
				if (syncing || c == null) return;
				syncing = true;
				c.Width = e.Column.Width;
				syncing = false;
			};
			grid.Scroll += (s, e) => footer.Invalidate();
			grid.Enter += (s, e) => { owner.SetFocusedView(View); owner.UpdateNavigator(); };
			footer.Paint += PaintFooter;
		}

		/// <summary>Set while a detail is shown below: this master area keeps only its column header and one row, and no footer.</summary>
		internal bool Compact {
			set { compact = value; footer.Visible = footerWanted && !value; }
		}
		internal int OneRowHeight { get { return grid.ColumnHeadersHeight + grid.RowTemplate.Height + 2; } }

		GridColumn ColumnAt(int index) {
			return index >= 0 && index < grid.ColumnCount ? grid.Columns[index].Tag as GridColumn : null;
		}

		/// <summary>Shows a view (null shows nothing): its displayed columns, then its rows.</summary>
		internal void Show(GridView v) {
			if (v != View) {
				// A detail view of another master row is a clone of the same template: it shares the columns and options,
				// so the built columns and rows stay and Sync only adds or removes the difference. The current cell is cleared:
				// Mono keeps the scroll position when rows are removed, and moving to the view's focused row scrolls to it.
				bool sameTemplate = v != null && View != null && v.Columns == View.Columns && grid.ColumnCount > 0;
				if (View != null) View.pane = null;
				View = v;
				if (sameTemplate) { v.pane = this; syncing = true; grid.CurrentCell = null; syncing = false; } else BuildColumns();
			}
			Sync();
		}
		internal void BuildColumns() {
			GridView v = View;
			foreach (GridColumn c in watched) c.LayoutChanged -= OnColumnLayoutChanged;
			watched = v == null ? new GridColumn[0] : new List<GridColumn>(v.Columns).ToArray();
			foreach (GridColumn c in watched) c.LayoutChanged += OnColumnLayoutChanged;
			syncing = true;
			try {
				if (grid.ColumnCount > 0) grid.Rows.Clear();   // one removal, where RowCount = 0 removes the rows one at a time
				grid.Columns.Clear();
				footer.Visible = footerWanted = false;
				if (v == null) return;
				v.pane = this;
				foreach (GridColumn c in v.DisplayColumns()) {
					DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
					col.HeaderText = c.Caption ?? c.FieldName;
					col.Name = c.Name ?? c.FieldName;
					col.Width = Math.Max(5, c.Width);
					col.ToolTipText = c.ToolTip ?? "";
					col.SortMode = DataGridViewColumnSortMode.NotSortable;
					col.Tag = c;
					grid.Columns.Add(col);
					if (v.OptionsView.ShowFooter && c.SummaryItem.SummaryType != SummaryItemType.None) footerWanted = true;
				}
				footer.Visible = footerWanted && !compact;
				grid.MultiSelect = v.OptionsSelection.MultiSelect;
				grid.ColumnHeadersDefaultCellStyle.WrapMode = v.Appearance.HeaderPanel.Options.UseTextOptions
					&& v.Appearance.HeaderPanel.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
				grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
				grid.ColumnHeadersHeight = v is BandedGridView ? 2 * (Font.Height + 9) : Font.Height + 9;
			} finally { syncing = false; }
		}

		/// <summary>A column's caption, width or visibility changed in code (e.g. a restored layout): rebuild the columns once.</summary>
		void OnColumnLayoutChanged(object sender, EventArgs e) {
			if (syncing || rebuildPosted) return;
			if (!IsHandleCreated) { BuildColumns(); Sync(); return; }
			rebuildPosted = true;
			BeginInvoke(new MethodInvoker(() => { rebuildPosted = false; BuildColumns(); Sync(); }));
		}

		/// <summary>Brings the row count, focus and selection up to date with the view.</summary>
		internal void Sync() {
			GridView v = View;
			if (v == null || grid.ColumnCount == 0) return;
			syncing = true;
			try {
				int n = v.RowCount;
				if (grid.RowCount != n) grid.RowCount = n;
			} finally { syncing = false; }
			ApplyState();
			grid.Invalidate();
			footer.Invalidate();
		}
		internal void ApplyState() {
			GridView v = View;
			if (v == null || grid.ColumnCount == 0) return;
			syncing = true;
			try {
				int f = v.FocusedRowHandle;
				if (f >= 0 && f < grid.RowCount && (grid.CurrentCell == null || grid.CurrentCell.RowIndex != f))
					grid.CurrentCell = grid[grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : 0, f];
				// Only the rows that change are set: Mono's ClearSelection scans every cell of every row.
				List<int> wanted = new List<int>(v.GetSelectedRows());
				foreach (DataGridViewRow r in grid.SelectedRows) if (!wanted.Contains(r.Index)) r.Selected = false;
				foreach (int h in wanted) if (h < grid.RowCount) grid.Rows[h].Selected = true;
			} catch (InvalidOperationException) {
			} finally { syncing = false; }
			owner.UpdateNavigator();
		}
		internal void MakeVisible(int h) {
			if (h < 0 || h >= grid.RowCount) return;
			try {
				int first = grid.FirstDisplayedScrollingRowIndex;
				if (h < first || h >= first + grid.DisplayedRowCount(false)) grid.FirstDisplayedScrollingRowIndex = h;
			} catch (InvalidOperationException) { }
		}
		internal void BestFit() { grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }
		internal GridHitInfo CalcHitInfo(Point p) {
			GridHitInfo hi = new GridHitInfo();
			if (!grid.IsHandleCreated || !owner.IsHandleCreated) return hi;
			Point q = grid.PointToClient(owner.PointToScreen(p));
			DataGridView.HitTestInfo t = grid.HitTest(q.X, q.Y);
			if (t.Type == DataGridViewHitTestType.Cell) { hi.HitTest = GridHitTest.RowCell; hi.RowHandle = t.RowIndex; hi.Column = ColumnAt(t.ColumnIndex); }
			else if (t.Type == DataGridViewHitTestType.ColumnHeader) { hi.HitTest = GridHitTest.Column; hi.Column = ColumnAt(t.ColumnIndex); }
			else if (t.Type == DataGridViewHitTestType.RowHeader) { hi.HitTest = GridHitTest.RowIndicator; hi.RowHandle = t.RowIndex; }
			return hi;
		}

		void PaintCell(object sender, DataGridViewCellPaintingEventArgs e) {
			GridColumn c = ColumnAt(e.ColumnIndex);
			if (e.RowIndex == -1 && c != null && View is BandedGridView) { PaintBandedHeader(e, c, ((BandedGridView)View).BandOf(c)); return; }
			if (e.RowIndex < 0 || c == null || c.ColumnEdit == null || View == null) return;
			object value = View.GetRowCellValue(e.RowIndex, c.FieldName);
			string text = View.GetRowCellDisplayText(e.RowIndex, c);
			e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground | DataGridViewPaintParts.Border | DataGridViewPaintParts.ErrorIcon);
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			Color fore = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
			GraphicsState st = e.Graphics.Save();
			e.Graphics.SetClip(e.CellBounds, CombineMode.Intersect);
			if (!c.ColumnEdit.PaintCell(e.Graphics, e.CellBounds, value, text, e.CellStyle.Font, fore))
				RepositoryItem.DrawText(e.Graphics, text, e.CellStyle.Font, fore, Rectangle.Inflate(e.CellBounds, -2, 0));
			e.Graphics.Restore(st);
			e.Handled = true;
		}
		/// <summary>A banded view's header: the band caption across its columns above each column caption.</summary>
		void PaintBandedHeader(DataGridViewCellPaintingEventArgs e, GridColumn c, GridBand band) {
			Rectangle r = e.CellBounds, top = new Rectangle(r.X, r.Y, r.Width, r.Height / 2), span = Rectangle.Empty;
			bool lastOfBand = true;
			for (int i = 0; i < grid.ColumnCount; i++) {
				if (((BandedGridView)View).BandOf(ColumnAt(i)) != band) continue;
				Rectangle cr = grid.GetColumnDisplayRectangle(i, false);
				span = span.IsEmpty ? cr : Rectangle.Union(span, cr);
				if (i > e.ColumnIndex) lastOfBand = false;
			}
			e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
			e.Graphics.FillRectangle(SystemBrushes.Control, top.X, top.Y, top.Width - (lastOfBand ? 1 : 0), top.Height);
			e.Graphics.DrawLine(SystemPens.ControlDark, r.X, top.Bottom, r.Right, top.Bottom);
			GraphicsState st = e.Graphics.Save();
			e.Graphics.SetClip(top, CombineMode.Intersect);
			if (band != null)
				TextRenderer.DrawText(e.Graphics, band.Caption, e.CellStyle.Font, new Rectangle(span.X, top.Y, span.Width, top.Height), e.CellStyle.ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
			e.Graphics.Restore(st);
			RepositoryItem.DrawText(e.Graphics, c.Caption ?? c.FieldName, e.CellStyle.Font, e.CellStyle.ForeColor, new Rectangle(r.X + 3, top.Bottom, r.Width - 4, r.Height - top.Height));
			e.Handled = true;
		}
		void FormatCell(object sender, DataGridViewCellFormattingEventArgs e) {
			GridColumn c = ColumnAt(e.ColumnIndex);
			if (e.RowIndex < 0 || c == null || View == null) return;
			// Row and cell errors are set here: Mono's DataGridView raises no CellErrorTextNeeded / RowErrorTextNeeded.
			DataRow r = View.GetDataRow(e.RowIndex);
			if (r != null) {
				DataGridViewRow gr = grid.Rows[e.RowIndex];
				string cellError = r.Table.Columns.Contains(c.FieldName) ? r.GetColumnError(c.FieldName) : "";
				if (gr.ErrorText != r.RowError) gr.ErrorText = r.RowError;
				if (gr.Cells[e.ColumnIndex].ErrorText != cellError) gr.Cells[e.ColumnIndex].ErrorText = cellError;
			}
			foreach (StyleFormatCondition f in View.FormatConditions)
				if ((f.Column == null || f.Column == c) && f.Appearance.Options.UseBackColor && f.Matches(View.GetRowCellValue(e.RowIndex, c.FieldName)))
					e.CellStyle.BackColor = f.Appearance.BackColor;
		}
		/// <summary>Master rows get a +/- box in the row header; clicking the header expands or collapses the row.</summary>
		void PaintMasterBox(object sender, DataGridViewRowPostPaintEventArgs e) {
			if (View == null || !View.HasDetails) return;
			Rectangle b = new Rectangle(e.RowBounds.Left + 3, e.RowBounds.Top + (e.RowBounds.Height - 9) / 2, 8, 8);
			e.Graphics.FillRectangle(SystemBrushes.Window, b);
			e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, b);
			e.Graphics.DrawLine(SystemPens.ControlText, b.Left + 2, b.Top + 4, b.Right - 2, b.Top + 4);
			if (!View.GetMasterRowExpanded(e.RowIndex)) e.Graphics.DrawLine(SystemPens.ControlText, b.Left + 4, b.Top + 2, b.Left + 4, b.Bottom - 2);
		}
		/// <summary>Footer: each shown column's Sum or Count summary under the column.</summary>
		void PaintFooter(object sender, PaintEventArgs e) {
			GridView v = View;
			if (v == null) return;
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, footer.Width, 0);
			for (int i = 0; i < grid.ColumnCount; i++) {
				GridColumn c = ColumnAt(i);
				if (c == null || c.SummaryItem.SummaryType == SummaryItemType.None) continue;
				Rectangle r = grid.GetColumnDisplayRectangle(i, false);
				if (r.Width <= 0) continue;
				RepositoryItem.DrawText(e.Graphics, v.SummaryText(c), footer.Font, footer.ForeColor, new Rectangle(r.X + 2, 1, r.Width - 4, footer.Height - 1));
			}
		}
	}
}
