// Stands in for DevExpress.XtraEditors.Controls: editor buttons, combo items, editor enums and link events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls {
	/// <summary>
	/// Editor enums and buttons, item lists that raise Changed on each insert, set, remove or
	/// clear, image combo items found by value, and open-link event arguments.
	/// </summary>
	public enum ButtonPredefines { Ellipsis, Combo, Left, Up }
	public enum CheckStyles { Standard, UserDefined }
	public enum PictureSizeMode { Clip, Zoom }
	public enum ProgressViewStyle { Solid, Broken }

	public class EditorButton {
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; Width = -1; Enabled = Visible = true; }
		/// <summary>
		/// Here isLeft, imageAlignment, image and shortcut are ignored, while DevExpress keeps them
		/// on the button.
		/// </summary>
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
			HorzAlignment imageAlignment, Image image, KeyShortcut shortcut, string toolTip) : this(kind) {
			Caption = caption; Width = width; Enabled = enabled; Visible = visible; ToolTip = toolTip;
		}
		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
		public bool Enabled { get; set; }
		public bool Visible { get; set; }
		public string ToolTip { get; set; }
	}

	/// <summary>Base of the editor item lists: raises Changed so the controls showing them repaint.</summary>
	public class EditorCollection<T> : Collection<T> {
		internal event EventHandler Changed;
		public void AddRange(T[] items) { foreach (T i in items) Add(i); }
		protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
		protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }
		void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
	}
	public class EditorButtonCollection : EditorCollection<EditorButton> { }
	public class ComboBoxItemCollection : EditorCollection<object> { }

	public class ImageComboBoxItem {
		public ImageComboBoxItem(object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
		public object Value { get; set; }
		public int ImageIndex { get; set; }
		public override string ToString() { return Value == null ? "" : Value.ToString(); }
	}
	public class ImageComboBoxItemCollection : EditorCollection<ImageComboBoxItem> {
		/// <summary>Items are equal when their values are equal (a path already listed is found again).</summary>
		public new bool Contains(ImageComboBoxItem item) { return item != null && GetItem(item.Value) != null; }
		public ImageComboBoxItem GetItem(object value) {
			foreach (ImageComboBoxItem i in this)
				if (Equals(i.Value, value)) return i;
			return null;
		}
	}

	public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
	public class OpenLinkEventArgs : EventArgs {
		public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
		public object EditValue { get; set; }
		public bool Handled { get; set; }
	}
}
