// Stands in for the DevExpress.XtraEditors base control and button used by this program.
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
    }

    public class SimpleButton : Button
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}
