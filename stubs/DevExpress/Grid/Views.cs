// Stands in for the DevExpress grid views: BaseView, GridView (rows of a bound DataTable or of a master row's relation,
// focus, selection, master-detail), BandedGridView, their event args and hit info.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base {
	public abstract class BaseView : ISupportInitialize {
		public string Name { get; set; }
		public GridControl GridControl { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public class CellValueChangedEventArgs : EventArgs {
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
	}

	public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
	public class ValidateRowEventArgs : EventArgs {
		public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
		public int RowHandle { get; }
		public object Row { get; }
		public bool Valid { get; set; } = true;
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo {
	public enum GridHitTest { None, RowCell, Column, RowIndicator }
	public class GridHitInfo {
		public GridHitTest HitTest { get; internal set; }
		public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
		public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
		public GridColumn Column { get; internal set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid {
	public class GridView : BaseView {
		DataTable table;
		DataRow parentRow;
		DataRelation relation;
		List<DataRow> rows = new List<DataRow>();
		List<DataRow> selection = new List<DataRow>();
		Dictionary<DataRow, GridView> details = new Dictionary<DataRow, GridView>();
		int builtVersion = -1, focus = GridControl.InvalidRowHandle, reportedCount;
		bool fresh = true;
		internal GridPane pane;

		public GridView() { Columns.View = this; }
		public GridColumnCollection Columns { get; private set; } = new GridColumnCollection();
		public Rectangle CustomizationFormBounds { get; set; }
		public StyleFormatConditionCollection FormatConditions { get; private set; } = new StyleFormatConditionCollection();
		public GridOptionsBehavior OptionsBehavior { get; private set; } = new GridOptionsBehavior();
		public GridOptionsFilter OptionsFilter { get; private set; } = new GridOptionsFilter();
		public GridOptionsNavigation OptionsNavigation { get; private set; } = new GridOptionsNavigation();
		public GridOptionsSelection OptionsSelection { get; private set; } = new GridOptionsSelection();
		public GridOptionsView OptionsView { get; private set; } = new GridOptionsView();
		public GridViewAppearances Appearance { get; private set; } = new GridViewAppearances();
		/// <summary>Raised for edits made through the view, never for changes of the data source; the views here are read-only.</summary>
		public event CellValueChangedEventHandler CellValueChanged { add { } remove { } }
		public event ValidateRowEventHandler ValidateRow;
		public event EventHandler RowCountChanged;

		#region rows
		internal void Bind(DataTable t) {
			table = t; parentRow = null; relation = null;
			details.Clear(); selection.Clear();
			builtVersion = -1; fresh = true;
		}
		static bool Alive(DataRow r) { return r != null && r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached; }

		/// <summary>The rows in display order (the row handles 0..Count-1), rebuilt when the data changed.</summary>
		List<DataRow> Rows { get { EnsureRows(); return rows; } }
		void EnsureRows() {
			int v = GridControl == null ? 0 : GridControl.Version;
			if (v != builtVersion) Rebuild(v);
		}
		void Rebuild(int v) {
			List<DataRow> n = new List<DataRow>();
			try {
				System.Collections.IEnumerable src = parentRow != null ? (Alive(parentRow) ? parentRow.GetChildRows(relation) : new DataRow[0])
					: table != null ? (System.Collections.IEnumerable)table.Rows : new DataRow[0];
				foreach (DataRow r in src) if (Alive(r)) n.Add(r);
			} catch (Exception e) when (GridPane.TableChanged(e)) {
				return;   // the table changed under us on another thread; the posted refresh rebuilds again
			}
			DataRow oldFocus = focus >= 0 && focus < rows.Count ? rows[focus] : null;
			HashSet<DataRow> set = new HashSet<DataRow>(n), old = new HashSet<DataRow>(rows);
			selection.RemoveAll(r => !set.Contains(r));
			foreach (DataRow r in new List<DataRow>(details.Keys)) if (!set.Contains(r)) details.Remove(r);
			int f = oldFocus == null ? -1 : n.IndexOf(oldFocus);
			if (!fresh && OptionsNavigation.AutoFocusNewRow)
				for (int i = n.Count - 1; i >= 0; i--) if (!old.Contains(n[i])) { f = i; break; }
			focus = f >= 0 ? f : n.Count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(focus, n.Count - 1));
			rows = n; builtVersion = v; fresh = false;
		}
		internal void CheckRowCount() {
			int n = Rows.Count;
			if (n == reportedCount) return;
			reportedCount = n;
			RowCountChanged?.Invoke(this, EventArgs.Empty);
		}

		public int RowCount { get { return Rows.Count; } }
		public DataRow GetDataRow(int rowHandle) {
			List<DataRow> r = Rows;
			return rowHandle >= 0 && rowHandle < r.Count ? r[rowHandle] : null;
		}
		/// <summary>Maps a row index of the bound DataTable to its row handle.</summary>
		public int GetRowHandle(int dataSourceIndex) {
			if (table == null || dataSourceIndex < 0 || dataSourceIndex >= table.Rows.Count) return GridControl.InvalidRowHandle;
			int h = Rows.IndexOf(table.Rows[dataSourceIndex]);
			return h >= 0 ? h : GridControl.InvalidRowHandle;
		}
		public object GetRowCellValue(int rowHandle, string fieldName) {
			DataRow r = GetDataRow(rowHandle);
			return r == null || !r.Table.Columns.Contains(fieldName) ? null : r[fieldName];
		}
		public string GetRowCellDisplayText(int rowHandle, GridColumn column) {
			object v = GetRowCellValue(rowHandle, column.FieldName);
			string text = column.FormatValue(v);
			return column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(v, text) : text;
		}
		public string GetRowCellDisplayText(int rowHandle, string fieldName) {
			GridColumn c = Columns[fieldName];
			if (c != null) return GetRowCellDisplayText(rowHandle, c);
			object v = GetRowCellValue(rowHandle, fieldName);
			return v == null ? "" : v.ToString();
		}
		public void DeleteRow(int rowHandle) {
			DataRow r = GetDataRow(rowHandle);
			if (r != null) r.Delete();
		}
		internal string SummaryText(GridColumn c) {
			List<DataRow> rs = Rows;
			if (c.SummaryItem.SummaryType == SummaryItemType.Count) return rs.Count.ToString();
			decimal sum = 0;
			foreach (DataRow r in rs) {
				object o = r.Table.Columns.Contains(c.FieldName) ? r[c.FieldName] : null;
				if (o is IConvertible && !(o is DBNull) && !(o is string)) sum += Convert.ToDecimal(o);
			}
			return c.FormatValue(sum);
		}
		#endregion

		#region focus and selection
		public int FocusedRowHandle {
			get { EnsureRows(); return focus; }
			set {
				if (value < 0 || value >= RowCount) return;
				focus = value;
				// Focusing a row in code makes it the only selected row, as after a rebind.
				if (OptionsSelection.MultiSelect) { selection.Clear(); selection.Add(rows[value]); }
				if (pane != null) pane.ApplyState();
			}
		}
		/// <summary>Selected row handles in selection order; without MultiSelect the focused row.</summary>
		public int[] GetSelectedRows() {
			List<DataRow> rs = Rows;
			if (!OptionsSelection.MultiSelect) return focus >= 0 && focus < rs.Count ? new int[] { focus } : new int[0];
			List<int> hs = new List<int>();
			foreach (DataRow r in selection) { int h = rs.IndexOf(r); if (h >= 0) hs.Add(h); }
			return hs.ToArray();
		}
		public void SelectRow(int rowHandle) {
			DataRow r = GetDataRow(rowHandle);
			if (r == null || !OptionsSelection.MultiSelect || selection.Contains(r)) return;
			selection.Add(r);
			if (pane != null) pane.ApplyState();
		}
		public void UnselectRow(int rowHandle) {
			DataRow r = GetDataRow(rowHandle);
			if (r != null && selection.Remove(r) && pane != null) pane.ApplyState();
		}
		public void MakeRowVisible(int rowHandle, bool invalidate) {
			// The invalidate argument is ignored in this stub, while in DevExpress it says whether
			// the view is redrawn after scrolling to the row.
			if (pane != null) pane.MakeVisible(rowHandle);
		}
		/// <summary>The user picked rows in the grid area: keeps the order of those already selected, appends the rest.</summary>
		internal void SetUserSelection(IEnumerable<int> handles) {
			List<DataRow> picked = new List<DataRow>();
			foreach (int h in handles) { DataRow r = GetDataRow(h); if (r != null) picked.Add(r); }
			selection.RemoveAll(r => !picked.Contains(r));
			foreach (DataRow r in picked) if (!selection.Contains(r)) selection.Add(r);
		}
		/// <summary>The user moved the focus; a row left with a pending edit is validated first and keeps the focus if rejected.</summary>
		internal bool SetUserFocus(int rowHandle) {
			if (rowHandle == focus) return true;
			DataRow old = GetDataRow(focus);
			if (old != null && old.HasVersion(DataRowVersion.Proposed) && !CommitRow(focus)) return false;
			focus = rowHandle;
			return true;
		}
		bool CommitRow(int rowHandle) {
			DataRow r = GetDataRow(rowHandle);
			ValidateRowEventArgs e = new ValidateRowEventArgs(rowHandle, r);
			ValidateRow?.Invoke(this, e);
			if (e.Valid) r.EndEdit();
			if (pane != null) pane.grid.Invalidate();
			return e.Valid;
		}
		/// <summary>No in-place editor is ever open (the views are read-only), so there is nothing to reject.</summary>
		public bool ValidateEditor() { return true; }
		/// <summary>Commits a pending edit of the focused row after ValidateRow accepts it.</summary>
		public void UpdateCurrentRow() {
			DataRow r = GetDataRow(focus);
			if (r != null && r.HasVersion(DataRowVersion.Proposed)) CommitRow(focus);
		}
		public void ClearColumnErrors() {
			DataRow r = GetDataRow(focus);
			if (r != null) r.ClearErrors();
		}
		/// <summary>Sets an error on the focused row: on the column's cell, or on the row itself when column is null.</summary>
		public void SetColumnError(GridColumn column, string errorText) {
			DataRow r = GetDataRow(focus);
			if (r == null) return;
			if (column == null) r.RowError = errorText; else r.SetColumnError(column.FieldName, errorText);
			if (pane != null) pane.grid.Invalidate();
		}
		#endregion

		#region master-detail
		/// <summary>The level-tree relation of the bound table and its template view (only the main view has one).</summary>
		DataRelation DetailRelation(out GridView template) {
			template = null;
			if (GridControl == null || table == null || parentRow != null) return null;
			foreach (GridLevelNode n in GridControl.LevelTree.Nodes) {
				if (n.RelationName == null || !table.ChildRelations.Contains(n.RelationName)) continue;
				template = n.LevelTemplate as GridView;
				return table.ChildRelations[n.RelationName];
			}
			return null;
		}
		internal bool HasDetails { get { GridView t; return DetailRelation(out t) != null; } }
		internal bool OwnsDetail(GridView d) { return details.ContainsValue(d); }
		internal GridView LastDetail() {
			GridView last = null;
			foreach (GridView d in details.Values) last = d;
			return last;
		}
		public void ExpandMasterRow(int rowHandle) {
			DataRow r = GetDataRow(rowHandle);
			GridView template;
			DataRelation rel = DetailRelation(out template);
			if (r == null || rel == null) return;
			GridView d;
			if (!details.TryGetValue(r, out d)) {
				d = template != null ? (GridView)template.MemberwiseClone() : new GridView();
				d.ResetForDetail(GridControl, r, rel);
				details[r] = d;
			}
			GridControl.ShowDetail(d);
			if (pane != null) pane.grid.Invalidate();
		}
		void ResetForDetail(GridControl grid, DataRow parent, DataRelation rel) {
			GridControl = grid; table = rel.ChildTable; parentRow = parent; relation = rel;
			rows = new List<DataRow>(); selection = new List<DataRow>(); details = new Dictionary<DataRow, GridView>();
			builtVersion = -1; focus = GridControl.InvalidRowHandle; reportedCount = 0; fresh = true; pane = null;
		}
		public bool GetMasterRowExpanded(int rowHandle) {
			DataRow r = GetDataRow(rowHandle);
			return r != null && details.ContainsKey(r);
		}
		/// <summary>The detail view of an expanded master row, else null.</summary>
		public BaseView GetDetailView(int rowHandle, int relationIndex) {
			// The relationIndex argument is ignored in this stub, which keeps at most one detail
			// view per master row, while DevExpress uses it to pick which relation's detail view
			// is returned.
			DataRow r = GetDataRow(rowHandle);
			GridView d;
			return r != null && details.TryGetValue(r, out d) ? d : null;
		}
		public void CollapseMasterRow(int rowHandle) {
			DataRow r = GetDataRow(rowHandle);
			if (r != null && details.Remove(r) && GridControl != null) GridControl.OnDetailClosed(this);
		}
		public void CollapseAllDetails() {
			if (details.Count == 0) return;
			details.Clear();
			if (GridControl != null) GridControl.OnDetailClosed(this);
		}
		internal void ToggleMasterRow(int rowHandle) {
			if (GetMasterRowExpanded(rowHandle)) CollapseMasterRow(rowHandle); else ExpandMasterRow(rowHandle);
		}
		#endregion

		#region display
		/// <summary>The shown columns in display order: Visible ones by VisibleIndex.</summary>
		internal virtual List<GridColumn> DisplayColumns() {
			List<GridColumn> l = new List<GridColumn>(), order = new List<GridColumn>(Columns);
			foreach (GridColumn c in Columns) if (c.Visible) l.Add(c);
			l.Sort((a, b) => a.OrderKey != b.OrderKey ? a.OrderKey.CompareTo(b.OrderKey) : order.IndexOf(a).CompareTo(order.IndexOf(b)));
			return l;
		}
		public void BestFitColumns() { if (pane != null) pane.BestFit(); }
		/// <summary>What lies under a point given in GridControl client coordinates.</summary>
		public GridHitInfo CalcHitInfo(Point pt) { return pane != null ? pane.CalcHitInfo(pt) : new GridHitInfo(); }

		#endregion
	}

	public class GridOptionsBehavior {
		public bool Editable { get; set; } = true;
		public bool ImmediateUpdateRowPosition { get; set; } = true;
	}
	public class GridOptionsFilter {
		public bool AllowFilterEditor { get; set; } = true;
	}
	public class GridOptionsNavigation {
		public bool AutoFocusNewRow { get; set; }
	}
	public class GridOptionsSelection {
		public bool MultiSelect { get; set; }
	}
	public class GridOptionsView {
		public bool ShowFooter { get; set; }
		public bool ShowGroupPanel { get; set; } = true;
	}
	public class GridViewAppearances {
		public GridAppearanceObject HeaderPanel { get; } = new GridAppearanceObject();
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid {
	using DevExpress.XtraGrid.Views.Grid;

	/// <summary>A GridView whose columns are grouped under bands; shown band by band, each band's visible columns in order.</summary>
	public class BandedGridView : GridView {
		public GridBandCollection Bands { get; private set; } = new GridBandCollection();
		internal GridBand BandOf(GridColumn c) { return Bands.Find(b => b.Columns.Contains(c as BandedGridColumn)); }
		internal override List<GridColumn> DisplayColumns() {
			List<GridColumn> l = new List<GridColumn>();
			foreach (GridBand b in Bands)
				if (b.Visible) foreach (BandedGridColumn c in b.Columns) if (c.Visible) l.Add(c);
			return l;
		}
	}
	public class GridBandCollection : List<GridBand> { }
	public class GridBand {
		public string Caption { get; set; }
		public string Name { get; set; }
		public bool Visible { get; set; } = true;
		public int Width { get; set; }
		public GridBandColumnCollection Columns { get; } = new GridBandColumnCollection();
	}
	public class GridBandColumnCollection : List<BandedGridColumn> { }
	public class BandedGridColumn : GridColumn { }
}
