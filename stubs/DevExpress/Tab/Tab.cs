// Stands in for DevExpress.XtraTab: a real tab control whose pages are controls.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
