// Stands in for DevExpress.Utils (image collections, tooltips, shared enums) on plain Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates DevExpress.Utils with plain Windows Forms. ImageCollection keeps an ordinary image
    /// list that ImageStream copies in and out. ToolTipController asks its GetActiveObjectInfo and
    /// BeforeShow handlers on each mouse move over a client and shows the answer in a standard
    /// ToolTip rather than a skinned DevExpress one.
    /// </summary>
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum ToolTipType { Default, Standard, SuperTip }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum DefaultBoolean { True, False, Default }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    // Images streamed from resources; a null stream leaves the collection empty.
    [Serializable]
    public class ImageCollectionStreamer
    {
        public List<Image> Images { get; } = new List<Image>();
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }

        public List<Image> Images { get; } = new List<Image>();
        public Size ImageSize { get; set; } = new Size(16, 16);

        public ImageCollectionStreamer ImageStream
        {
            get
            {
                ImageCollectionStreamer s = new ImageCollectionStreamer();
                s.Images.AddRange(Images);
                return s;
            }
            set
            {
                Images.Clear();
                if (value != null) Images.AddRange(value.Images);
            }
        }

        internal Image GetImage(int index)
        {
            return index >= 0 && index < Images.Count ? Images[index] : null;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object key, string text) { Object = key; Text = text; }
        public object Object { get; }
        public string Text { get; }
    }

    public class ToolTipTitleItem { public string Text { get; set; } }
    public class ToolTipItem { public string Text { get; set; } }

    public class SuperToolTipSetupArgs
    {
        public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
    }

    public class SuperToolTip
    {
        internal string Title, Contents;

        public void Setup(SuperToolTipSetupArgs args)
        {
            Title = args.Title.Text;
            Contents = args.Contents.Text;
        }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, Point position, ToolTipControlInfo info)
        {
            SelectedControl = control;
            SelectedObject = selectedObject;
            ControlMousePosition = position;
            Info = info;
        }
        public Control SelectedControl { get; }
        public object SelectedObject { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs(Control control, object selectedObject, string toolTip, ToolTipType type)
        {
            SelectedControl = control;
            SelectedObject = selectedObject;
            ToolTip = toolTip;
            ToolTipType = type;
        }
        public Control SelectedControl { get; }
        public object SelectedObject { get; }
        public string ToolTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool Show { get; set; } = true;
    }

    // Asks its handlers what is under the mouse of each client control and shows that as a real ToolTip.
    public class ToolTipController : Component
    {
        private readonly ToolTip tip = new ToolTip();
        private readonly Dictionary<Control, SuperToolTip> superTips = new Dictionary<Control, SuperToolTip>();
        private object shownKey;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        public ToolTipType ToolTipType { get; set; }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            superTips[control] = superTip;
            AddClientControl(control);
        }

        public void AddClientControl(Control c)
        {
            AddClient(c, c, null);
        }

        // selected: the control reported to handlers; hit: default object/info under a client point of c.
        internal void AddClient(Control c, Control selected, Func<Point, Tuple<object, ToolTipControlInfo>> hit)
        {
            c.MouseMove += (s, e) => OnMove(c, selected, e.Location, hit);
            c.MouseLeave += (s, e) => Hide(c);
            c.MouseDown += (s, e) => Hide(c);
        }

        private void OnMove(Control c, Control selected, Point p, Func<Point, Tuple<object, ToolTipControlInfo>> hit)
        {
            Tuple<object, ToolTipControlInfo> def = hit?.Invoke(p);
            Point sp = selected == c ? p : selected.PointToClient(c.PointToScreen(p));
            ToolTipControllerGetActiveObjectInfoEventArgs ga = new ToolTipControllerGetActiveObjectInfoEventArgs(selected, def?.Item1, sp, def?.Item2);
            GetActiveObjectInfo?.Invoke(this, ga);
            if (ga.Info == null || string.IsNullOrEmpty(ga.Info.Text))
            {
                Hide(c);
                return;
            }
            if (Equals(ga.Info.Object, shownKey)) return;
            shownKey = ga.Info.Object;
            ToolTipControllerShowEventArgs se = new ToolTipControllerShowEventArgs(selected, ga.SelectedObject, ga.Info.Text, ToolTipType);
            SuperToolTip st;
            if (superTips.TryGetValue(selected, out st)) se.SuperTip = st;
            BeforeShow?.Invoke(this, se);
            if (!se.Show) return;
            string title = null, text = se.ToolTip;
            if (se.ToolTipType == ToolTipType.SuperTip && se.SuperTip != null)
            {
                title = se.SuperTip.Title;
                text = se.SuperTip.Contents ?? text;
            }
            tip.ToolTipTitle = title ?? "";
            // Shown at a fixed offset from the pointer for 8000 ms. This stub has none of the
            // delay settings that the DevExpress ToolTipController offers.
            tip.Show(text, c, p.X + 12, p.Y + 20, 8000);
        }

        private void Hide(Control c)
        {
            if (shownKey == null) return;
            shownKey = null;
            tip.Hide(c);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Design
{
    // Placeholder so the namespace exists in the assembly.
    public static class DesignNamespace { }
}
