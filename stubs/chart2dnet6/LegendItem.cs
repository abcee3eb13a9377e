// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// One entry of a StandardLegend: a swatch in the colour of the plot it stands for, then its
    /// text in the item's line colour. A disabled item is left out of the legend.
    /// </summary>
    public class LegendItem : GraphObj
    {
        internal string itemText;
        internal GraphObj plotObj;
        internal Font itemFont;
        internal ResizedFont resizedFont = new ResizedFont();

        internal LegendItem(string text, GraphObj plot, Font font)
        {
            itemText = text;
            plotObj = plot;
            itemFont = font;
            ChartObjAttributes = new ChartAttribute(Color.Black, 1, DashStyle.Solid);
        }

        /// <summary>
        /// The swatch colour: the plot's fill colour when it fills, else its line colour.
        /// </summary>
        internal Color SwatchColor()
        {
            ChartAttribute attrib = plotObj != null ? plotObj.ChartObjAttributes : null;
            if (attrib == null)
                return LineColor;
            return attrib.FillFlag ? attrib.FillColor : attrib.PrimaryColor;
        }
    }
}
