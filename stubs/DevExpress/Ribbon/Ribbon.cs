// Stands in for DevExpress.XtraBars.Ribbon: the ribbon is a quick access tool strip over a tab control with one tab
// per page; each page shows its groups as group boxes holding tool strips with the groups' item links.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Imitates the DevExpress ribbon with plain Windows Forms: RibbonControl turns its pages into
    /// tabs of group boxes on EndInit or ForceInitialize and rebuilds only the quick access strip
    /// when that layout is restored, while RibbonStatusBar builds its strip on first use. There is
    /// no Office-style ribbon painting, no key tips and no minimizing as in DevExpress.
    /// </summary>
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public class RibbonForm : Form
    {
        private RibbonControl ribbon;
        private RibbonStatusBar statusBar;

        /// <summary>
        /// Stored only; the DevExpress RibbonForm uses it to decide whether the ribbon is drawn
        /// into a glass window frame.
        /// </summary>
        public DefaultBoolean AllowFormGlass { get; set; }

        public RibbonControl Ribbon
        {
            get { return ribbon; }
            set
            {
                ribbon = value;
                if (value != null && value.Parent != this) Controls.Add(value);
            }
        }

        public RibbonStatusBar StatusBar
        {
            get { return statusBar; }
            set
            {
                statusBar = value;
                if (value != null && value.Parent != this) Controls.Add(value);
            }
        }

        public RibbonForm() { StartPosition = FormStartPosition.Manual; }

        // The form stays within the screen, as a window manager keeps it (none under Xvfb, where Maximized does nothing).
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            width = Math.Min(width, screen.Width);
            height = Math.Min(height, screen.Height);
            base.SetBoundsCore(Math.Max(screen.X, Math.Min(x, screen.Right - width)), Math.Max(screen.Y, Math.Min(y, screen.Bottom - height)), width, height, specified);
        }

        // A form closed by its own Load handler (the trial's end) ends the program quietly, as on Windows.
        protected override void SetVisibleCore(bool value)
        {
            try { base.SetVisibleCore(value); }
            catch (ObjectDisposedException) when (IsDisposed) { }
        }

        // F1 raises the form's HelpRequested, as Windows' WM_HELP does; Mono sends no WM_HELP.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.F1) return base.ProcessCmdKey(ref msg, keyData);
            OnHelpRequested(new HelpEventArgs(MousePosition));
            return true;
        }
    }

    public class RibbonPage
    {
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageGroup
    {
        /// <summary>
        /// Ignored here: captions are never clipped, because each group box is widened to at least
        /// its caption's width.
        /// </summary>
        public bool AllowTextClipping { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonBarItems : IEnumerable<BarItem>
    {
        private readonly List<BarItem> items = new List<BarItem>();
        private readonly RibbonControl ribbon;

        internal RibbonBarItems(RibbonControl ribbon) { this.ribbon = ribbon; }

        public void Add(BarItem item)
        {
            item.Ribbon = ribbon;
            items.Add(item);
        }

        public void AddRange(BarItem[] range)
        {
            foreach (BarItem i in range) Add(i);
        }

        public void Remove(BarItem item) { items.Remove(item); }

        public BarCheckItem CreateCheckItem(string caption, bool check)
        {
            BarCheckItem item = new BarCheckItem { Caption = caption, Checked = check, Id = ribbon.MaxItemId++ };
            Add(item);
            return item;
        }

        public IEnumerator<BarItem> GetEnumerator() { return items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    // Quick access toolbar; its layout file lists the names of its items in order.
    public class RibbonQuickAccessToolbar
    {
        private readonly RibbonControl ribbon;
        internal RibbonQuickAccessToolbar(RibbonControl ribbon) { this.ribbon = ribbon; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>
        /// The XML is this stub's own Toolbar/Item list of names, not the layout format DevExpress
        /// writes, so a file saved by one does not restore in the other.
        /// </summary>
        public void SaveLayoutToXml(string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Toolbar");
            doc.AppendChild(root);
            foreach (BarItemLink l in ItemLinks)
            {
                XmlElement e = doc.CreateElement("Item");
                e.SetAttribute("Name", l.Item.Name);
                root.AppendChild(e);
            }
            doc.Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            if (new FileInfo(path).Length == 0) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            List<BarItem> found = new List<BarItem>();
            foreach (XmlElement e in doc.SelectNodes("/Toolbar/Item"))
            {
                BarItem item = null;
                foreach (BarItem i in ribbon.Items) if (i.Name == e.GetAttribute("Name")) item = i;
                // A single name not found among Items abandons the whole restore and leaves the
                // toolbar as it was.
                if (item == null) return;
                found.Add(item);
            }
            ItemLinks.Clear();
            foreach (BarItem i in found) ItemLinks.Add(i);
            ribbon.BuildToolbar();
        }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly ToolStrip toolbarStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private RibbonPage selectedPage;
        private bool built, toolbarTips;

        public RibbonControl()
        {
            Items = new RibbonBarItems(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            Dock = DockStyle.Top;
            Height = 143;
            Controls.Add(tabs);
            Controls.Add(toolbarStrip);
            tabs.SelectedIndexChanged += (s, e) =>
            {
                if (tabs.SelectedTab != null) selectedPage = (RibbonPage)tabs.SelectedTab.Tag;
            };
        }

        public string ApplicationButtonAccessibleDescription { get; set; }
        public string ApplicationButtonAccessibleName { get; set; }
        public PopupMenu ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonKeyTip { get; set; }
        public string ApplicationCaption { get; set; }
        public Bitmap ApplicationIcon { get; set; }
        public ImageCollection Images { get; set; }
        public ImageCollection LargeImages { get; set; }
        public RibbonBarItems Items { get; }
        public int MaxItemId { get; set; }
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        /// <summary>
        /// Stored but ignored: every page always gets a tab header, unlike DevExpress, where Hide
        /// removes the page headers.
        /// </summary>
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; }

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                selectedPage = value;
                foreach (TabPage tp in tabs.TabPages) if (tp.Tag == value) tabs.SelectedTab = tp;
            }
        }

        public void ForceInitialize() { Build(); }

        public void BeginInit() { }
        public void EndInit() { Build(); }

        private void Build()
        {
            // Because of this flag, pages, groups and item links added after the first build never
            // appear here, whereas the DevExpress ribbon shows such changes as they are made.
            if (built) return;
            built = true;
            RibbonPage wanted = selectedPage;
            BuildToolbar();
            foreach (RibbonPage page in Pages)
            {
                TabPage tp = new TabPage(page.Text) { Tag = page };
                FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (RibbonPageGroup g in page.Groups)
                {
                    ToolStrip strip = NewStrip();
                    strip.Dock = DockStyle.Fill;
                    strip.LayoutStyle = ToolStripLayoutStyle.Flow;
                    g.ItemLinks.AddViews(strip.Items, true, false);
                    GroupBox box = new GroupBox { Text = g.Text, Margin = new Padding(2, 0, 2, 0), Height = Height - toolbarStrip.Height - 30 };
                    int captionWidth = TextRenderer.MeasureText(g.Text ?? "", box.Font).Width + 12;
                    EventHandler fit = (s, e) =>
                    {
                        int w = Math.Max(StripWidth(strip, box.Height - 20) + 12, captionWidth);
                        if (box.Width == w) return;
                        box.Width = w;
                        if (strip.IsHandleCreated) strip.BeginInvoke((MethodInvoker)(() => strip.PerformLayout()));
                    };
                    fit(null, EventArgs.Empty);
                    strip.LayoutCompleted += fit;
                    box.Controls.Add(strip);
                    flow.Controls.Add(box);
                }
                tp.Controls.Add(flow);
                tabs.TabPages.Add(tp);
            }
            SelectedPage = wanted;
            if (StatusBar != null) StatusBar.Build();
        }

        // Application button (opens ApplicationButtonDropDownControl) followed by the quick access toolbar links.
        internal void BuildToolbar()
        {
            BarItemLinkCollection.ClearViews(toolbarStrip.Items);
            ToolStripButton app = new ToolStripButton(ApplicationCaption, ApplicationIcon)
            {
                ToolTipText = ApplicationButtonAccessibleDescription,
                AccessibleName = ApplicationButtonAccessibleName,
                Font = new Font(toolbarStrip.Font, FontStyle.Bold)
            };
            app.Click += (s, e) =>
            {
                if (ApplicationButtonDropDownControl != null)
                    ApplicationButtonDropDownControl.ShowPopup(toolbarStrip, new Point(app.Bounds.Left, app.Bounds.Bottom));
            };
            toolbarStrip.Items.Add(app);
            toolbarStrip.Items.Add(new ToolStripSeparator());
            Toolbar.ItemLinks.AddViews(toolbarStrip.Items, false, false);
            if (toolbarTips) return;
            toolbarTips = true;
            AttachTips(toolbarStrip);
        }

        // Width that lets the strip's items flow into as few rows as the height allows (hosted controls keep their size).
        private static int StripWidth(ToolStrip strip, int height)
        {
            int total = 0, widest = 0, tallest = 1;
            foreach (ToolStripItem i in strip.Items)
            {
                Size s = (i.AutoSize ? i.GetPreferredSize(Size.Empty) : i.Size) + new Size(i.Margin.Horizontal, i.Margin.Vertical);
                total += s.Width;
                widest = Math.Max(widest, s.Width);
                tallest = Math.Max(tallest, s.Height);
            }
            int rows = Math.Max(1, height / tallest);
            return (rows == 1 ? total : Math.Min(total, total / rows + widest)) + strip.Padding.Horizontal + 8;
        }

        internal ToolStrip NewStrip()
        {
            ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            AttachTips(strip);
            return strip;
        }

        // Item hints go through the ToolTipController when there is one, else through the strip's own tooltips.
        private void AttachTips(ToolStrip strip)
        {
            strip.ShowItemToolTips = ToolTipController == null;
            if (ToolTipController == null) return;
            ToolTipController.AddClient(strip, this, p =>
            {
                BarItem item = strip.GetItemAt(p)?.Tag as BarItem;
                if (item == null) return null;
                return Tuple.Create<object, ToolTipControlInfo>(item, string.IsNullOrEmpty(item.Hint) ? null : new ToolTipControlInfo(item, item.Hint));
            });
        }
    }

    public class RibbonStatusBar : Control
    {
        private ToolStrip strip;

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 25;
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }

        internal void Build()
        {
            if (strip != null) return;
            strip = Ribbon != null ? Ribbon.NewStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            strip.Dock = DockStyle.Fill;
            ItemLinks.AddViews(strip.Items, false, false);
            Controls.Add(strip);
        }

        protected override void OnCreateControl()
        {
            Build();
            base.OnCreateControl();
        }
    }
}
