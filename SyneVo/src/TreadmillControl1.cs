/*
 * Treadmill control that inherits all behavior from TreadmillUserControl1 and adds only designer
 * setup.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using com.ixnerel.rtgraphnet6;
using com.ixnerel.chart2dnet6;

namespace SyneVo
{
    public partial class TreadmillControl1 : TreadmillUserControl1
    {
        public TreadmillControl1()
        {
            InitializeComponent();
        }
    }
}
