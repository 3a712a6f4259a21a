// Stands in for DevExpress skins, look-and-feel and painters: a list of skin names, the chosen one recorded,
// painters that draw a plain frame.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins
{
    /// <summary>
    /// Imitates DevExpress skins with three built-in names plus those that BonusSkins and
    /// OfficeSkins add, records the chosen name and paints flat frames tinted by it. DevExpress
    /// ships many more skins and draws them from skin images.
    /// </summary>
    public class SkinContainer
    {
        internal SkinContainer(string name) { SkinName = name; }
        public string SkinName { get; }
    }

    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        private SkinManager()
        {
            Register("Black", "Blue", "Silver");
        }

        public List<SkinContainer> Skins { get; } = new List<SkinContainer>();

        /// <summary>
        /// Does nothing here; in DevExpress this turns on skinned title bars and borders for forms.
        /// </summary>
        public static void EnableFormSkins() { }

        internal void Register(params string[] names)
        {
            foreach (string n in names)
                if (!Skins.Exists(s => s.SkinName == n)) Skins.Add(new SkinContainer(n));
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { DevExpress.Skins.SkinManager.Default.Register("Caramel", "Lilac", "Coffee", "Dark Night"); }
    }

    public static class OfficeSkins
    {
        public static void Register() { DevExpress.Skins.SkinManager.Default.Register("Office Blue", "Office Black", "Office Silver"); }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public Graphics Graphics { get; }
    }

    public class StyleObjectInfoArgs
    {
        public StyleObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    internal enum PainterPart { GroupPanel, Border, Button }

    // Draws one part of a skin preview, tinted by the skin name.
    public class ObjectPainter
    {
        private readonly UserLookAndFeel owner;
        private readonly PainterPart part;

        internal ObjectPainter(UserLookAndFeel owner, PainterPart part) { this.owner = owner; this.part = part; }

        public void DrawObject(StyleObjectInfoArgs e)
        {
            Graphics g = e.Cache.Graphics;
            Rectangle r = e.Bounds;
            Color c = owner.SkinColor;
            switch (part)
            {
                case PainterPart.GroupPanel:
                    using (Brush b = new SolidBrush(c)) g.FillRectangle(b, r);
                    break;
                case PainterPart.Border:
                    using (Pen p = new Pen(ControlPaint.Dark(c))) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
                    break;
                default:
                    using (Brush b = new SolidBrush(ControlPaint.Light(c))) g.FillRectangle(b, r);
                    ControlPaint.DrawBorder3D(g, r, Border3DStyle.Raised);
                    break;
            }
        }
    }

    public class LookAndFeelPainters
    {
        internal LookAndFeelPainters(UserLookAndFeel owner)
        {
            GroupPanel = new ObjectPainter(owner, PainterPart.GroupPanel);
            Border = new ObjectPainter(owner, PainterPart.Border);
            Button = new ObjectPainter(owner, PainterPart.Button);
        }
        public ObjectPainter GroupPanel { get; }
        public ObjectPainter Border { get; }
        public ObjectPainter Button { get; }
    }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public UserLookAndFeel() { Painter = new LookAndFeelPainters(this); }

        public string SkinName { get; private set; } = "Black";
        public LookAndFeelPainters Painter { get; }

        public void SetSkinStyle(string skinName) { SkinName = skinName; }

        internal Color SkinColor
        {
            get
            {
                string n = SkinName.ToLowerInvariant();
                if (n.Contains("black") || n.Contains("dark")) return Color.FromArgb(60, 60, 64);
                if (n.Contains("blue")) return Color.FromArgb(160, 190, 230);
                if (n.Contains("silver")) return Color.FromArgb(210, 212, 218);
                int h = n.GetHashCode();
                return Color.FromArgb(120 + (h & 0x7F), 120 + ((h >> 8) & 0x7F), 120 + ((h >> 16) & 0x7F));
            }
        }
    }
}
