// Stands in for the DevExpress ribbon gallery: groups of image items drawn in a grid in the ribbon, with a drop-down
// that shows a copy of the gallery prepared by InitDropDownGallery; a click raises ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItem
    {
        private string caption, hint;
        private Image image, hoverImage;
        internal GalleryItemGroup Group;

        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public string Hint { get { return hint; } set { hint = value; Changed(); } }
        public Image Image { get { return image; } set { image = value; Changed(); } }
        public Image HoverImage { get { return hoverImage; } set { hoverImage = value; Changed(); } }

        private void Changed() { Group?.Changed(); }

        internal GalleryItem Clone()
        {
            return new GalleryItem { caption = caption, hint = hint, image = image, hoverImage = hoverImage };
        }
    }

    public class GalleryItemCollection : IEnumerable
    {
        private readonly GalleryItemGroup group;
        internal readonly List<GalleryItem> List = new List<GalleryItem>();

        internal GalleryItemCollection(GalleryItemGroup group) { this.group = group; }

        public void Add(GalleryItem item)
        {
            item.Group = group;
            List.Add(item);
            group.Changed();
        }

        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class GalleryItemGroup
    {
        private string caption;
        private bool visible = true;
        internal BaseGallery Gallery;

        public GalleryItemGroup() { Items = new GalleryItemCollection(this); }

        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public GalleryItemCollection Items { get; }

        internal void Changed() { Gallery?.OnChanged(); }
    }

    public class GalleryItemGroupCollection : IEnumerable
    {
        private readonly BaseGallery gallery;
        internal readonly List<GalleryItemGroup> List = new List<GalleryItemGroup>();

        internal GalleryItemGroupCollection(BaseGallery gallery) { this.gallery = gallery; }

        public void AddRange(GalleryItemGroup[] groups)
        {
            foreach (GalleryItemGroup g in groups)
            {
                g.Gallery = gallery;
                List.Add(g);
            }
            gallery.OnChanged();
        }

        public GalleryItemGroup this[int index] { get { return List[index]; } }
        public int Count { get { return List.Count; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class BaseGallery
    {
        internal event EventHandler Changed;

        public BaseGallery() { Groups = new GalleryItemGroupCollection(this); }

        public GalleryItemGroupCollection Groups { get; }
        public int ColumnCount { get; set; } = 4;
        public int RowCount { get; set; } = 2;
        public Size ImageSize { get; set; } = new Size(32, 32);
        /// <summary>
        /// AllowHoverImages and each item's HoverImage are only stored here, because this stub's
        /// drawing never shows hover images. DevExpress shows an item's hover image when the
        /// pointer rests on it and this is set.
        /// </summary>
        public bool AllowHoverImages { get; set; }
        public bool AllowFilter { get; set; }
        public bool ShowItemText { get; set; }
        public bool ShowGroupCaption { get; set; }

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        // Copies the groups (with copies of their items) and the layout of another gallery.
        public void CreateFrom(BaseGallery source)
        {
            ColumnCount = source.ColumnCount;
            RowCount = source.RowCount;
            ImageSize = source.ImageSize;
            AllowHoverImages = source.AllowHoverImages;
            ShowItemText = source.ShowItemText;
            ShowGroupCaption = source.ShowGroupCaption;
            List<GalleryItemGroup> copies = new List<GalleryItemGroup>();
            foreach (GalleryItemGroup g in source.Groups)
            {
                GalleryItemGroup c = new GalleryItemGroup { Caption = g.Caption, Visible = g.Visible };
                foreach (GalleryItem i in g.Items) c.Items.Add(i.Clone());
                copies.Add(c);
            }
            Groups.List.Clear();
            Groups.AddRange(copies.ToArray());
        }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; }
    }

    public delegate void InplaceGalleryEventHandler(object sender, InplaceGalleryEventArgs e);

    public class InplaceGalleryEventArgs : EventArgs
    {
        public InplaceGalleryEventArgs(BaseGallery popupGallery) { PopupGallery = popupGallery; }
        public BaseGallery PopupGallery { get; }
    }

    public class InRibbonGallery : BaseGallery
    {
        private ToolStripDropDown dropDown;

        public bool FixedHoverImageSize { get; set; }
        /// <summary>
        /// ItemImageLocation is stored but never read by this stub's drawing, where the image is
        /// always at the left of the cell. In DevExpress it sets where an item's image sits
        /// relative to its text.
        /// </summary>
        public Locations ItemImageLocation { get; set; }
        public event GalleryItemClickEventHandler ItemClick;
        public event InplaceGalleryEventHandler InitDropDownGallery;

        internal void OnItemClick(GalleryItem item)
        {
            ItemClick?.Invoke(this, new GalleryItemClickEventArgs(item));
        }

        internal void ShowDropDown(Control anchor)
        {
            BaseGallery popup = new BaseGallery();
            InitDropDownGallery?.Invoke(this, new InplaceGalleryEventArgs(popup));
            if (popup.Groups.Count == 0) popup.CreateFrom(this);
            if (dropDown == null) dropDown = new ToolStripDropDown();
            ToolStripDropDown dd = dropDown;
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem i in dd.Items) old.Add(i);
            dd.Items.Clear();
            foreach (ToolStripItem i in old) i.Dispose();
            GalleryView view = new GalleryView(popup, false);
            view.Clicked = item =>
            {
                dd.Close();
                OnItemClick(item);
            };
            dd.Items.Add(new ToolStripControlHost(view) { AutoSize = false, Size = view.Size, Margin = Padding.Empty, Padding = Padding.Empty });
            dd.Show(anchor, new Point(0, anchor.Height));
        }
    }

    // Draws the visible groups' items in a grid of ColumnCount columns; in the ribbon RowCount rows at a time
    // (mouse wheel scrolls) and a drop-down button at the right, in a drop-down all of them with group captions
    // and item texts as set.
    internal class GalleryView : Control
    {
        private readonly BaseGallery gallery;
        private readonly bool inRibbon;
        private readonly ToolTip tip = new ToolTip();
        private readonly List<KeyValuePair<Rectangle, GalleryItem>> cells = new List<KeyValuePair<Rectangle, GalleryItem>>();
        private readonly List<KeyValuePair<Rectangle, string>> captions = new List<KeyValuePair<Rectangle, string>>();
        private GalleryItem hover;
        private int firstRow, rows;
        private readonly Size fixedSize;
        private const int DropWidth = 16;
        internal Action<GalleryItem> Clicked;

        internal GalleryView(BaseGallery gallery, bool inRibbon)
        {
            this.gallery = gallery;
            this.inRibbon = inRibbon;
            BackColor = SystemColors.Window;
            Relayout();
            Size s = CellSize;
            fixedSize = inRibbon ? new Size(Cols * s.Width + DropWidth, Math.Max(1, gallery.RowCount) * s.Height)
                : new Size(Cols * s.Width, Math.Max(rows, 1) * s.Height + captions.Count * 18);
            Size = fixedSize;
            if (inRibbon) Clicked = ((InRibbonGallery)gallery).OnItemClick;
            gallery.Changed += OnGalleryChanged;
        }

        public override Size GetPreferredSize(Size proposedSize) { return fixedSize; }

        // The hosting tool strip item keeps its size, so form auto-scaling must not resize the view.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) { }

        private Rectangle DropRect { get { return inRibbon ? new Rectangle(Width - DropWidth, 0, DropWidth, Height) : Rectangle.Empty; } }

        private int Cols { get { return Math.Max(1, gallery.ColumnCount); } }

        private Size CellSize
        {
            get { return new Size(gallery.ImageSize.Width + 8 + (gallery.ShowItemText ? 110 : 0), Math.Max(gallery.ImageSize.Height, Font.Height) + 8); }
        }

        private void OnGalleryChanged(object sender, EventArgs e)
        {
            Relayout();
            Invalidate();
        }

        private void Relayout()
        {
            cells.Clear();
            captions.Clear();
            Size cs = CellSize;
            int y = 0, col = 0;
            rows = 0;
            foreach (GalleryItemGroup g in gallery.Groups)
            {
                if (!g.Visible) continue;
                if (!inRibbon && col > 0) { col = 0; y += cs.Height; rows++; }
                if (!inRibbon && gallery.ShowGroupCaption)
                {
                    captions.Add(new KeyValuePair<Rectangle, string>(new Rectangle(0, y, Cols * cs.Width, 18), g.Caption));
                    y += 18;
                }
                foreach (GalleryItem i in g.Items)
                {
                    cells.Add(new KeyValuePair<Rectangle, GalleryItem>(new Rectangle(col * cs.Width, y, cs.Width, cs.Height), i));
                    if (++col == Cols) { col = 0; y += cs.Height; rows++; }
                }
            }
            if (col > 0) rows++;
        }

        private int Offset { get { return inRibbon ? firstRow * CellSize.Height : 0; } }

        private GalleryItem HitTest(Point p)
        {
            p.Y += Offset;
            foreach (KeyValuePair<Rectangle, GalleryItem> c in cells) if (c.Key.Contains(p)) return c.Value;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int dy = -Offset;
            if (inRibbon) ControlPaint.DrawComboButton(g, DropRect, ButtonState.Flat);
            Size img = gallery.ImageSize;
            using (Font bold = new Font(Font, FontStyle.Bold))
                foreach (KeyValuePair<Rectangle, string> c in captions)
                {
                    g.FillRectangle(SystemBrushes.Control, c.Key);
                    TextRenderer.DrawText(g, c.Value, bold, c.Key, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                }
            foreach (KeyValuePair<Rectangle, GalleryItem> c in cells)
            {
                Rectangle r = c.Key;
                r.Offset(0, dy);
                GalleryItem item = c.Value;
                if (item == hover) g.FillRectangle(SystemBrushes.Highlight, r);
                Rectangle ir = new Rectangle(r.X + 4, r.Y + 4, img.Width, img.Height);
                if (item.Image != null) g.DrawImage(item.Image, ir);
                else g.DrawRectangle(SystemPens.ControlDark, ir);
                if (gallery.ShowItemText || item.Image == null)
                {
                    Rectangle tr = gallery.ShowItemText ? new Rectangle(ir.Right + 4, r.Y, r.Right - ir.Right - 4, r.Height) : ir;
                    TextRenderer.DrawText(g, item.Caption, Font, tr, item == hover ? SystemColors.HighlightText : ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | (gallery.ShowItemText ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter));
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            GalleryItem h = HitTest(e.Location);
            if (h == hover) return;
            hover = h;
            tip.SetToolTip(this, h == null ? null : h.Hint ?? h.Caption);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hover = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            if (DropRect.Contains(e.Location))
            {
                ((InRibbonGallery)gallery).ShowDropDown(this);
                return;
            }
            GalleryItem h = HitTest(e.Location);
            if (h != null) Clicked?.Invoke(h);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!inRibbon) return;
            firstRow = Math.Max(0, Math.Min(rows - Math.Max(1, gallery.RowCount), firstRow - Math.Sign(e.Delta)));
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                gallery.Changed -= OnGalleryChanged;
                tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
