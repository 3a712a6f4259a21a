// Stands in for DevExpress.XtraBars: bar items shown as tool strip items wherever they are linked (ribbon groups,
// quick access toolbar, status bar, menus); a changed caption, image or check state shows at once in every view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Left, Right }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItemLinkCollection : IEnumerable
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();

        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            links.Add(link);
            return link;
        }

        public void Clear() { links.Clear(); }
        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }
        public IEnumerator GetEnumerator() { return links.GetEnumerator(); }

        internal void AddViews(ToolStripItemCollection target, bool large, bool menu)
        {
            foreach (BarItemLink l in links) target.Add(l.Item.CreateView(large, menu));
        }

        // Replaces the items of a menu with fresh views of these links.
        internal void FillMenu(ToolStripItemCollection target)
        {
            ClearViews(target);
            AddViews(target, false, true);
        }

        internal static void ClearViews(ToolStripItemCollection target)
        {
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem i in target) old.Add(i);
            target.Clear();
            foreach (ToolStripItem i in old) i.Dispose();
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class LinkPersistInfoCollection
    {
        private readonly BarItemLinkCollection links;
        internal LinkPersistInfoCollection(BarItemLinkCollection links) { this.links = links; }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo i in infos) links.Add(i.Item);
        }
    }

    public abstract class BarItem : Component
    {
        private readonly Dictionary<ToolStripItem, bool> views = new Dictionary<ToolStripItem, bool>();
        private string caption = "";
        private int imageIndex = -1, largeImageIndex = -1;
        internal RibbonControl Ribbon;

        public string Caption { get { return caption; } set { caption = value ?? ""; Refresh(); } }
        public string Hint { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Refresh(); } }
        public int LargeImageIndex { get { return largeImageIndex; } set { largeImageIndex = value; Refresh(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public event ItemClickEventHandler ItemClick;

        // A new tool strip item showing this bar item; large views sit in ribbon groups.
        internal ToolStripItem CreateView(bool large, bool menu)
        {
            ToolStripItem v = NewView(menu);
            v.Tag = this;
            views[v] = large;
            v.Disposed += (s, e) => views.Remove(v);
            UpdateView(v, large);
            return v;
        }

        protected virtual ToolStripItem NewView(bool menu)
        {
            ToolStripItem v = menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            v.Click += (s, e) => OnViewClick(v);
            return v;
        }

        protected virtual void UpdateView(ToolStripItem v, bool large)
        {
            v.Text = Caption;
            v.ToolTipText = Hint;
            Image img = null;
            bool largeImage = false;
            if (Ribbon != null)
            {
                if (large && Ribbon.LargeImages != null) img = Ribbon.LargeImages.GetImage(LargeImageIndex);
                largeImage = img != null;
                if (img == null && Ribbon.Images != null) img = Ribbon.Images.GetImage(ImageIndex);
            }
            v.Image = img;
            v.ImageScaling = largeImage ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
            v.TextImageRelation = largeImage ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            v.DisplayStyle = img == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
        }

        protected void Refresh()
        {
            foreach (KeyValuePair<ToolStripItem, bool> kv in new List<KeyValuePair<ToolStripItem, bool>>(views))
            {
                ToolStripItem v = kv.Key;
                ToolStrip owner = v.Owner;
                if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
                    owner.BeginInvoke((MethodInvoker)(() => UpdateView(v, kv.Value)));
                else
                {
                    UpdateView(v, kv.Value);
                    if (owner != null && owner.IsHandleCreated) owner.Update();
                }
            }
        }

        internal virtual void OnViewClick(ToolStripItem view)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>
    /// Shows as a single button with its own caption and has no item links. The DevExpress
    /// BarButtonGroup instead shows the buttons added to it side by side.
    /// </summary>
    public class BarButtonGroup : BarItem
    {
    }

    public class BarStaticItem : BarItem
    {
        public BarItemLinkAlignment Alignment { get; set; }
        public StringAlignment TextAlignment { get; set; }

        protected override ToolStripItem NewView(bool menu)
        {
            return menu ? new ToolStripMenuItem { Enabled = false } : (ToolStripItem)new ToolStripLabel();
        }

        protected override void UpdateView(ToolStripItem v, bool large)
        {
            base.UpdateView(v, false);
            v.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            v.TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight
                : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Refresh();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        protected override void UpdateView(ToolStripItem v, bool large)
        {
            base.UpdateView(v, large);
            if (v is ToolStripButton) ((ToolStripButton)v).Checked = isChecked;
            if (v is ToolStripMenuItem) ((ToolStripMenuItem)v).Checked = isChecked;
        }

        internal override void OnViewClick(ToolStripItem view)
        {
            Checked = !Checked;
            base.OnViewClick(view);
        }
    }

    // Raises GetItemData, then drops its links down as a menu.
    public class BarSubItem : BarItem
    {
        private ContextMenuStrip menu;

        public BarSubItem() { LinksPersistInfo = new LinkPersistInfoCollection(ItemLinks); }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinkPersistInfoCollection LinksPersistInfo { get; }
        public event EventHandler GetItemData;

        protected override ToolStripItem NewView(bool asMenu)
        {
            if (asMenu)
            {
                ToolStripMenuItem m = new ToolStripMenuItem();
                GetItemData?.Invoke(this, EventArgs.Empty);
                ItemLinks.FillMenu(m.DropDownItems);
                m.DropDownOpening += (s, e) =>
                {
                    GetItemData?.Invoke(this, EventArgs.Empty);
                    ItemLinks.FillMenu(m.DropDownItems);
                };
                return m;
            }
            return base.NewView(false);
        }

        protected override void UpdateView(ToolStripItem v, bool large)
        {
            base.UpdateView(v, large);
            // The drop-down arrow is appended to the button's text here, so the view's Text ends
            // with it while Caption does not. DevExpress draws the arrow apart from the caption.
            if (v is ToolStripButton) v.Text = Caption + " \u25BE";
        }

        internal override void OnViewClick(ToolStripItem view)
        {
            GetItemData?.Invoke(this, EventArgs.Empty);
            if (menu == null) menu = new ContextMenuStrip();
            ItemLinks.FillMenu(menu.Items);
            if (view.Owner != null) menu.Show(view.Owner, new Point(view.Bounds.Left, view.Bounds.Bottom));
            base.OnViewClick(view);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null) menu.Dispose();
            base.Dispose(disposing);
        }
    }

    // An editor in a bar; with a hyperlink editor a click raises OpenLink and opens the URL the handlers left.
    public class BarEditItem : BarItem
    {
        private object editValue;

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }
        public object EditValue { get { return editValue; } set { editValue = value; Refresh(); } }

        protected override ToolStripItem NewView(bool menu)
        {
            if (menu) return base.NewView(true);
            // The bar view is only a link label showing the value, so users cannot type into it. A
            // DevExpress BarEditItem hosts its repository editor in the bar and lets users edit
            // the value there.
            ToolStripLabel l = new ToolStripLabel { IsLink = true };
            l.Click += (s, e) => OnViewClick(l);
            return l;
        }

        protected override void UpdateView(ToolStripItem v, bool large)
        {
            base.UpdateView(v, false);
            RepositoryItemHyperLinkEdit link = Edit as RepositoryItemHyperLinkEdit;
            string text = link != null && !string.IsNullOrEmpty(link.Caption) ? link.Caption : Convert.ToString(editValue);
            v.Text = string.IsNullOrEmpty(Caption) ? text : Caption + " " + text;
        }

        internal override void OnViewClick(ToolStripItem view)
        {
            base.OnViewClick(view);
            RepositoryItemHyperLinkEdit link = Edit as RepositoryItemHyperLinkEdit;
            if (link == null) return;
            string url = link.RaiseOpenLink(editValue);
            if (string.IsNullOrEmpty(url)) return;
            try
            {
                Process.Start(url);
            }
            catch (Exception)
            {
            }
        }
    }

    public class RibbonGalleryBarItem : BarItem
    {
        public InRibbonGallery Gallery { get; } = new InRibbonGallery();

        protected override ToolStripItem NewView(bool menu)
        {
            if (menu) return base.NewView(true);
            GalleryView view = new GalleryView(Gallery, true);
            return new ToolStripControlHost(view) { AutoSize = false, Size = view.Size };
        }

        protected override void UpdateView(ToolStripItem v, bool large)
        {
            if (v is ToolStripMenuItem) base.UpdateView(v, false);
        }

        internal override void OnViewClick(ToolStripItem view)
        {
            base.OnViewClick(view);
            if (view.Owner != null) Gallery.ShowDropDown(view.Owner);
        }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }

        internal void ShowPopup(Control control, Point position)
        {
            if (menu == null) menu = new ContextMenuStrip();
            ItemLinks.FillMenu(menu.Items);
            menu.Show(control, position);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null) menu.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BarProperties
    {
        /// <summary>
        /// Only stored: nothing in this stub reads it, whereas DevExpress uses it to highlight bar
        /// item links under the mouse pointer.
        /// </summary>
        public bool AllowLinkLighting { get; set; } = true;
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }

        public BarProperties PropertiesBar { get; } = new BarProperties();

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    // Placeholder so the namespace exists in the assembly.
    public static class HelpersNamespace { }
}
