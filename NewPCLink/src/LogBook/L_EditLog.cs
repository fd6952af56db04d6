/*
 * User control showing a back-arrow picture and a title label.
 */
using System.Windows.Forms;

namespace NewPCLink.LogBook
{
    public partial class L_EditLog : UserControl
    {
        public L_EditLog()
        {
            InitializeComponent();
        }
    }
}
