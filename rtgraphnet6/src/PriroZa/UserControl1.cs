/*
 * A blank WinForms user control, 800 by 450, scaled by font.
 */
using System.Windows.Forms;

namespace PriroZa
{
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            // Creates the components container that Dispose later releases.
            InitializeComponent();
        }
    }
}
