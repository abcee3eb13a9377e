/*
 * Declares the handler signature for group dataset truncation events, taking the sender and an
 * RTGroupDatasetTruncateArgs argument.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace com.ixnerel.rtgraphnet6
{
	public delegate void RTGroupDatasetTruncateDelegate(object sender, RTGroupDatasetTruncateArgs e);
}
