// Stands in for DevExpress.XtraEditors combo editors (ComboBoxEdit, ImageComboBoxEdit) on a WinForms ComboBox.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	/// <summary>Where a grid navigator shows its "Record n of m" text; None hides it.</summary>
	public enum NavigatorButtonsTextLocation { End, None }

	public class ComboBoxEdit : Control {
		internal readonly ComboBox box = new ComboBox();
		readonly RepositoryItemComboBox properties;
		object editValue;

		public ComboBoxEdit() : this(new RepositoryItemComboBox(), ComboBoxStyle.DropDown) { }
		internal ComboBoxEdit(RepositoryItemComboBox properties, ComboBoxStyle style) {
			this.properties = properties;
			box.DropDownStyle = style;
			box.Dock = DockStyle.Fill;
			Controls.Add(box);
			Size = new Size(100, box.PreferredHeight);
			properties.Changed += (s, e) => Reload();
			box.SelectedIndexChanged += (s, e) => {
				SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
				if (box.SelectedIndex >= 0) SetEditValue(ValueAt(box.SelectedIndex));
			};
			box.TextChanged += (s, e) => { if (box.SelectedIndex < 0 && box.DropDownStyle != ComboBoxStyle.DropDownList) SetEditValue(box.Text); };
		}
		public RepositoryItemComboBox Properties { get { return properties; } }
		public int SelectedIndex { get { return box.SelectedIndex; } set { box.SelectedIndex = value; } }
		public object SelectedItem { get { return box.SelectedItem; } }
		/// <summary>The chosen value; setting one that no item has keeps it and shows its text.</summary>
		public object EditValue {
			get { return editValue; }
			set {
				int i = IndexOfValue(value);
				if (i >= 0) box.SelectedIndex = i;
				else { box.SelectedIndex = -1; box.Text = value == null ? "" : value.ToString(); Invalidate(true); }
				SetEditValue(value);
			}
		}
		public override string Text {
			get { return box.SelectedIndex < 0 && editValue != null ? editValue.ToString() : box.Text; }
			set { box.Text = value; }
		}
		public event EventHandler SelectedIndexChanged;
		public event EventHandler EditValueChanged;

		protected virtual object ValueAt(int index) { return box.Items[index]; }
		int IndexOfValue(object value) {
			for (int i = 0; i < box.Items.Count; i++) if (Equals(ValueAt(i), value)) return i;
			return -1;
		}
		void SetEditValue(object value) {
			if (Equals(value, editValue)) return;
			editValue = value;
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}
		protected virtual System.Collections.IEnumerable SourceItems { get { return properties.Items; } }
		internal void Reload() {
			object keep = editValue;
			box.BeginUpdate();
			box.Items.Clear();
			foreach (object o in SourceItems) box.Items.Add(o);
			box.EndUpdate();
			int i = IndexOfValue(keep);
			if (i >= 0) box.SelectedIndex = i;
			OnItemsReloaded();
		}
		protected virtual void OnItemsReloaded() { }
	}

	/// <summary>A drop-down list of ImageComboBoxItems, each drawn with its image (LargeImages, else SmallImages) and text.</summary>
	public class ImageComboBoxEdit : ComboBoxEdit {
		public ImageComboBoxEdit() : base(new RepositoryItemImageComboBox(), ComboBoxStyle.DropDownList) {
			box.DrawMode = DrawMode.OwnerDrawFixed;
			box.DrawItem += DrawItem;
		}
		public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }
		protected override System.Collections.IEnumerable SourceItems { get { return Properties.Items; } }
		protected override object ValueAt(int index) { return ((ImageComboBoxItem)box.Items[index]).Value; }
		protected override void OnItemsReloaded() {
			int h = box.Font.Height + 2;
			foreach (ImageComboBoxItem i in Properties.Items) {
				Image img = Properties.ImageOf(i, true);
				if (img != null) h = Math.Max(h, Math.Min(img.Height, 32) + 2);
			}
			box.ItemHeight = h;
		}
		void DrawItem(object sender, DrawItemEventArgs e) {
			e.DrawBackground();
			if (e.Index < 0) RepositoryItem.DrawText(e.Graphics, Text, e.Font, e.ForeColor, e.Bounds);
			else if (e.Index < box.Items.Count) {
				ImageComboBoxItem item = (ImageComboBoxItem)box.Items[e.Index];
				Rectangle r = e.Bounds;
				Image img = Properties.ImageOf(item, true);
				int s = r.Height - 2;
				if (img != null) RepositoryItem.DrawFitted(e.Graphics, img, new Rectangle(r.X + 2, r.Y + 1, s, s));
				RepositoryItem.DrawText(e.Graphics, item.ToString(), e.Font, e.ForeColor, new Rectangle(r.X + s + 6, r.Y, Math.Max(0, r.Width - s - 6), r.Height));
			}
			e.DrawFocusRectangle();
		}
	}
}
