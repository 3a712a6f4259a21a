// Stands in for DevExpress.XtraEditors.Repository: the editor settings that grid columns and bar items use to show a value.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository {
	/// <summary>
	/// Editor settings that keep their properties and raise Changed when their item lists, image
	/// settings or EndInit change them, which RepositoryItemCollection forwards as ItemChanged;
	/// several editor kinds also paint a grid cell or rewrite its display text through internal
	/// PaintCell and GetDisplayText, sharing helpers for fitted images, one-line ellipsis text and
	/// pictures read from an Image or a byte array.
	/// </summary>
	public abstract class RepositoryItem : Component, ISupportInitialize {
		public string Name { get; set; }
		public bool AutoHeight { get; set; } = true;
		public void BeginInit() { }
		public void EndInit() { OnChanged(); }
		/// <summary>Raised when a setting or item list changes, so the controls showing values repaint.</summary>
		internal event EventHandler Changed;
		protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
		internal virtual string GetDisplayText(object value, string formatted) { return formatted; }
		/// <summary>Paints a cell's value; false leaves the plain text to the caller.</summary>
		internal virtual bool PaintCell(Graphics g, Rectangle r, object value, string text, Font font, Color fore) { return false; }

		internal static Image ImageAt(ImageCollection c, int index) {
			return c == null ? null : c.GetImage(index);
		}
		/// <summary>Draws an image scaled down (aspect kept) to fit the box, centred in it.</summary>
		internal static void DrawFitted(Graphics g, Image img, Rectangle box) {
			float f = Math.Min(1f, Math.Min((float)box.Width / img.Width, (float)box.Height / img.Height));
			int w = (int)(img.Width * f), h = (int)(img.Height * f);
			g.DrawImage(img, box.X + (box.Width - w) / 2, box.Y + (box.Height - h) / 2, w, h);
		}
		internal static void DrawText(Graphics g, string text, Font font, Color fore, Rectangle r) {
			TextRenderer.DrawText(g, text, font, r, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
				TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
		}
		internal static Image PictureOf(object value) {
			if (value is Image) return (Image)value;
			byte[] bytes = value as byte[];
			if (bytes == null || bytes.Length == 0) return null;
			try { return Image.FromStream(new MemoryStream(bytes)); } catch (ArgumentException) { return null; }
		}
	}

	/// <summary>The editors a grid or ribbon holds; ItemChanged tells the holder to repaint.</summary>
	public class RepositoryItemCollection : Collection<RepositoryItem> {
		internal event EventHandler ItemChanged;
		public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) Add(i); }
		protected override void InsertItem(int index, RepositoryItem item) {
			base.InsertItem(index, item);
			item.Changed += (s, e) => ItemChanged?.Invoke(s, e);
		}
	}

	public class RepositoryItemButtonEdit : RepositoryItem {
		public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnChanged(); }
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit {
		public RepositoryItemComboBox() { Items.Changed += (s, e) => OnChanged(); }
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
	}

	/// <summary>Shows the item whose value equals the cell value: its image (SmallImages, else LargeImages) and its text;
	/// GlyphAlignment Center shows the image alone.</summary>
	public class RepositoryItemImageComboBox : RepositoryItemComboBox {
		ImageCollection small, large;
		HorzAlignment glyphAlignment = HorzAlignment.Default;
		public RepositoryItemImageComboBox() { Items.Changed += (s, e) => OnChanged(); }
		public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
		public ImageCollection SmallImages { get { return small; } set { small = value; OnChanged(); } }
		public ImageCollection LargeImages { get { return large; } set { large = value; OnChanged(); } }
		public HorzAlignment GlyphAlignment { get { return glyphAlignment; } set { glyphAlignment = value; OnChanged(); } }

		internal Image ImageOf(ImageComboBoxItem item, bool largeFirst) {
			if (item == null) return null;
			return ImageAt(largeFirst ? large ?? small : small ?? large, item.ImageIndex);
		}
		internal override string GetDisplayText(object value, string formatted) {
			ImageComboBoxItem item = Items.GetItem(value);
			return item != null ? item.ToString() : formatted;
		}
		internal override bool PaintCell(Graphics g, Rectangle r, object value, string text, Font font, Color fore) {
			Image img = ImageOf(Items.GetItem(value), false);
			if (img == null) return false;
			int s = Math.Max(1, Math.Min(r.Height - 2, Math.Max(img.Width, img.Height)));
			if (glyphAlignment == HorzAlignment.Center) {
				DrawFitted(g, img, new Rectangle(r.X + (r.Width - s) / 2, r.Y + (r.Height - s) / 2, s, s));
			} else {
				DrawFitted(g, img, new Rectangle(r.X + 2, r.Y + (r.Height - s) / 2, s, s));
				DrawText(g, text, font, fore, new Rectangle(r.X + s + 4, r.Y, Math.Max(0, r.Width - s - 4), r.Height));
			}
			return true;
		}
	}

	/// <summary>A cell equal to ValueChecked shows checked, equal to ValueGrayed grayed, anything else unchecked.</summary>
	public class RepositoryItemCheckEdit : RepositoryItem {
		public CheckStyles CheckStyle { get; set; }
		public Image PictureChecked { get; set; }
		public Image PictureGrayed { get; set; }
		public Image PictureUnchecked { get; set; }
		public object ValueChecked { get; set; } = true;
		public object ValueUnchecked { get; set; } = false;
		public object ValueGrayed { get; set; }
		internal override bool PaintCell(Graphics g, Rectangle r, object value, string text, Font font, Color fore) {
			CheckState st = Equals(value, ValueChecked) ? CheckState.Checked
				: value != null && Equals(value, ValueGrayed) ? CheckState.Indeterminate : CheckState.Unchecked;
			Image pic = CheckStyle != CheckStyles.UserDefined ? null
				: st == CheckState.Checked ? PictureChecked : st == CheckState.Indeterminate ? PictureGrayed : PictureUnchecked;
			int s = Math.Max(1, Math.Min(pic != null ? r.Height - 2 : 13, r.Height - 2));
			Rectangle box = new Rectangle(r.X + (r.Width - s) / 2, r.Y + (r.Height - s) / 2, s, s);
			if (pic != null) DrawFitted(g, pic, box);
			else ControlPaint.DrawCheckBox(g, box, st == CheckState.Checked ? ButtonState.Checked
				: st == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal);
			return true;
		}
	}

	public class RepositoryItemProgressBar : RepositoryItem {
		public int Minimum { get; set; }
		public int Maximum { get; set; } = 100;
		public int Step { get; set; } = 10;
		public ProgressViewStyle ProgressViewStyle { get; set; }
		internal override bool PaintCell(Graphics g, Rectangle r, object value, string text, Font font, Color fore) {
			int v;
			try { v = value == null || value is DBNull ? Minimum : Convert.ToInt32(value); } catch (FormatException) { v = Minimum; }
			v = Math.Max(Minimum, Math.Min(Maximum, v));
			Rectangle b = Rectangle.Inflate(r, -2, -3);
			if (b.Width < 3 || b.Height < 3 || Maximum <= Minimum) return true;
			g.FillRectangle(SystemBrushes.Window, b);
			g.DrawRectangle(SystemPens.ControlDark, b);
			int w = (b.Width - 3) * (v - Minimum) / (Maximum - Minimum);
			if (ProgressViewStyle == ProgressViewStyle.Broken) {
				for (int x = 0; x + 2 <= w; x += 8)
					g.FillRectangle(SystemBrushes.Highlight, b.X + 2 + x, b.Y + 2, Math.Min(6, w - x), b.Height - 3);
			} else {
				g.FillRectangle(SystemBrushes.Highlight, b.X + 2, b.Y + 2, w, b.Height - 3);
			}
			return true;
		}
	}

	public class RepositoryItemMemoEdit : RepositoryItem {
		internal override string GetDisplayText(object value, string formatted) {
			return formatted.Replace("\r\n", " ").Replace('\n', ' ');
		}
	}

	public class RepositoryItemPictureEdit : RepositoryItem {
		internal override bool PaintCell(Graphics g, Rectangle r, object value, string text, Font font, Color fore) {
			Image img = PictureOf(value);
			if (img != null) DrawFitted(g, img, Rectangle.Inflate(r, -1, -1));
			return true;
		}
	}

	public class RepositoryItemImageEdit : RepositoryItemButtonEdit {
		public ImageCollection Images { get; set; }
		public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
		public PictureSizeMode SizeMode { get; set; }
		internal override bool PaintCell(Graphics g, Rectangle r, object value, string text, Font font, Color fore) {
			Image img = PictureOf(value);
			if (img == null) return true;
			Rectangle box = Rectangle.Inflate(r, -1, -1);
			if (SizeMode == PictureSizeMode.Clip) box.Size = new Size(Math.Min(img.Width, box.Width), Math.Min(img.Height, box.Height));
			else if (PictureAlignment == ContentAlignment.MiddleLeft) box.Width = Math.Min(box.Width, box.Height * img.Width / Math.Max(1, img.Height));
			DrawFitted(g, img, box);
			return true;
		}
	}

	/// <summary>A link editor; the host (BarEditItem) calls RaiseOpenLink and opens the URL the handlers leave.</summary>
	public class RepositoryItemHyperLinkEdit : RepositoryItem {
		public string Caption { get; set; }
		public bool SingleClick { get; set; }
		public event OpenLinkEventHandler OpenLink;
		public string RaiseOpenLink(object editValue) {
			OpenLinkEventArgs e = new OpenLinkEventArgs(editValue);
			OpenLink?.Invoke(this, e);
			return e.Handled || e.EditValue == null ? null : e.EditValue.ToString();
		}
		internal override string GetDisplayText(object value, string formatted) {
			return string.IsNullOrEmpty(Caption) ? formatted : Caption;
		}
	}
}
