// Stands in for DevExpress.XtraGrid.Columns: grid columns bound to a DataColumn by FieldName.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns {
	public class GridColumn {
		bool visible;
		int visibleIndex = -1, width = 75;
		string caption;
		internal GridColumnCollection Collection;
		/// <summary>Raised when the caption, width or visibility changes, so the shown grid rebuilds its columns.</summary>
		internal event EventHandler LayoutChanged;
		void OnLayoutChanged() { LayoutChanged?.Invoke(this, EventArgs.Empty); }

		public string Caption { get { return caption; } set { caption = value; OnLayoutChanged(); } }
		/// <summary>The DataColumn name, spaces included.</summary>
		public string FieldName { get; set; } = "";
		public string Name { get; set; }
		public string ToolTip { get; set; }
		public int Width { get { return width; } set { if (width != value) { width = value; OnLayoutChanged(); } } }
		public bool Visible { get { return visible; } set { visible = value; OnLayoutChanged(); } }
		/// <summary>The position among the shown columns, -1 when hidden; setting it orders the column (and shows it).</summary>
		public int VisibleIndex {
			get {
				if (!visible) return -1;
				GridView v = Collection == null ? null : Collection.View;
				return v == null ? visibleIndex : v.DisplayColumns().IndexOf(this);
			}
			set { visibleIndex = value; visible = value >= 0; OnLayoutChanged(); }
		}
		public RepositoryItem ColumnEdit { get; set; }
		public GridColumnFormat DisplayFormat { get; } = new GridColumnFormat();
		public GridColumnSummary SummaryItem { get; } = new GridColumnSummary();
		public GridColumnOptions OptionsColumn { get; } = new GridColumnOptions();

		internal int OrderKey { get { return visibleIndex >= 0 ? visibleIndex : int.MaxValue; } }
		/// <summary>The value as text, through DisplayFormat ("g", "N0" or a "{0:…}" pattern).</summary>
		internal string FormatValue(object v) {
			if (v == null || v is DBNull) return "";
			string f = DisplayFormat.FormatString;
			if (DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(f)) {
				try {
					if (f.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, f, v);
					if (v is IFormattable) return ((IFormattable)v).ToString(f, CultureInfo.CurrentCulture);
				} catch (FormatException) { }
			}
			return v.ToString();
		}
	}
	public class GridColumnFormat {
		public string FormatString { get; set; }
		public FormatType FormatType { get; set; }
	}
	public class GridColumnSummary {
		public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
	}
	public class GridColumnOptions {
		public bool AllowEdit { get; set; } = true;
	}

	public class GridColumnCollection : Collection<GridColumn> {
		internal GridView View;
		public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }
		protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); item.Collection = this; }
		/// <summary>The column with this FieldName, or null.</summary>
		public GridColumn this[string fieldName] {
			get { foreach (GridColumn c in this) if (c.FieldName == fieldName) return c; return null; }
		}
	}
}
