// Stands in for DevExpress.XtraBars.Docking: panels docked to the form edges with a caption, a close button and a
// splitter; the manager keeps their sizes and visibility in an XML layout file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class ControlContainer : Panel
    {
        public ControlContainer() { base.Dock = DockStyle.Fill; }
    }

    public class DockPanel : Panel
    {
        private readonly Panel header = new Panel();
        private readonly Label caption = new Label();
        private DockingStyle dock = DockingStyle.Float;
        private DockVisibility visibility = DockVisibility.Visible;
        internal Splitter Splitter;

        public DockPanel()
        {
            header.Dock = DockStyle.Top;
            header.Height = 20;
            header.BackColor = SystemColors.ActiveCaption;
            caption.Dock = DockStyle.Fill;
            caption.ForeColor = SystemColors.ActiveCaptionText;
            caption.TextAlign = ContentAlignment.MiddleLeft;
            Button close = new Button { Text = "x", Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat, TabStop = false, ForeColor = SystemColors.ActiveCaptionText };
            close.Click += (s, e) => Visibility = DockVisibility.Hidden;
            header.Controls.Add(caption);
            header.Controls.Add(close);
            Controls.Add(header);
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; caption.Text = value; }
        }

        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                // Float maps to DockStyle.None, so the panel stays inside its parent at its
                // current location. DevExpress instead moves a floating panel into its own
                // floating window; FloatSize and FloatVertical are stored here but never read.
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom
                    : value == DockingStyle.Left ? DockStyle.Left : value == DockingStyle.Right ? DockStyle.Right
                    : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }

        public Size FloatSize { get; set; }
        public bool FloatVertical { get; set; }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public int ImageIndex { get; set; } = -1;

        public int Count
        {
            get
            {
                int n = 0;
                foreach (Control c in Controls) if (c is DockPanel) n++;
                return n;
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                // AutoHide counts as visible, so the panel stays fully shown with its splitter.
                // DevExpress collapses an auto-hidden panel to a tab on the form edge.
                Visible = value != DockVisibility.Hidden;
                if (Splitter != null) Splitter.Visible = Visible;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != header) header.SendToBack();
        }
    }

    public class DockManager : Component, ISupportInitialize
    {
        private DockPanel activePanel;

        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }

        public BarAndDockingController Controller { get; set; }
        public ContainerControl Form { get; set; }
        public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
        public List<string> TopZIndexControls { get; } = new List<string>();

        public List<DockPanel> Panels
        {
            get
            {
                List<DockPanel> all = new List<DockPanel>();
                foreach (DockPanel p in RootPanels) Collect(p, all);
                return all;
            }
        }

        private static void Collect(DockPanel p, List<DockPanel> all)
        {
            all.Add(p);
            foreach (Control c in p.Controls) if (c is DockPanel) Collect((DockPanel)c, all);
        }

        public DockPanel ActivePanel
        {
            get { return activePanel; }
            set
            {
                activePanel = value;
                if (value != null && value.Visibility == DockVisibility.Hidden) value.Visibility = DockVisibility.Visible;
            }
        }

        public void BeginInit() { }

        // Gives every panel docked to an edge of the form a splitter on its inner side.
        public void EndInit()
        {
            foreach (DockPanel p in RootPanels)
            {
                Control parent = p.Parent;
                DockStyle d = ((Control)p).Dock;
                if (parent == null || p.Splitter != null || d == DockStyle.None || d == DockStyle.Fill) continue;
                p.Splitter = new Splitter { Dock = d, Visible = p.Visibility != DockVisibility.Hidden, MinExtra = 50, MinSize = 30 };
                parent.Controls.Add(p.Splitter);
                parent.Controls.SetChildIndex(p.Splitter, parent.Controls.GetChildIndex(p));
            }
        }

        /// <summary>
        /// Each Panel element holds only ID, name, visibility, width and height. A DevExpress
        /// layout also saves each panel's dock style and floating state, so those are not saved
        /// here.
        /// </summary>
        public void SaveLayoutToXml(string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DockLayout");
            doc.AppendChild(root);
            foreach (DockPanel p in Panels)
            {
                XmlElement e = doc.CreateElement("Panel");
                e.SetAttribute("ID", p.ID.ToString());
                e.SetAttribute("Name", p.Name);
                e.SetAttribute("Visibility", p.Visibility.ToString());
                e.SetAttribute("Width", p.Width.ToString());
                e.SetAttribute("Height", p.Height.ToString());
                root.AppendChild(e);
            }
            doc.Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            if (new FileInfo(path).Length == 0) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement e in doc.SelectNodes("/DockLayout/Panel"))
            {
                // A panel changes only when both its ID and Name match an element, and only its
                // visibility and size change. Elements with no matching panel are skipped, and an
                // empty file returns before loading, so the current layout stays as it is.
                DockPanel p = Panels.Find(x => x.ID.ToString() == e.GetAttribute("ID") && x.Name == e.GetAttribute("Name"));
                if (p == null) continue;
                p.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), e.GetAttribute("Visibility"));
                p.Width = int.Parse(e.GetAttribute("Width"));
                p.Height = int.Parse(e.GetAttribute("Height"));
            }
        }
    }
}
