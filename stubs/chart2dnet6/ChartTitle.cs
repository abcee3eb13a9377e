// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A title placed each time it is drawn. The title type picks the height: a header (TOP)
    /// hangs from the top of the view, a footer (BOTTOM) sits on the bottom of the view, any
    /// other type (the subhead) sits just above the plot area. The title position picks the
    /// reference: CENTERX centres the title over the plot area and, for a header or footer,
    /// puts it just above or below the plot area instead of at the view's edge; any other
    /// position centres it over the whole view.
    /// </summary>
    public class ChartTitle : ChartText
    {
        internal int titleType = ChartText.TOP;
        internal int titlePosition = ChartObj.CENTER_GRAPH;

        public ChartTitle()
        {
            // Placed in the view it is drawn in until it is given the scale of a plot area.
            ChartObjScale = new CartesianCoordinates();
        }

        public ChartTitle(PhysicalCoordinates transform, Font font, string text)
            : this(transform, font, text, ChartText.TOP, ChartObj.CENTER_GRAPH)
        {
        }

        public ChartTitle(PhysicalCoordinates transform, Font font, string text, int titletype, int titlepos)
        {
            SetChartObjScale(transform);
            SetTextFont(font);
            SetTextString(text);
            titleType = titletype;
            titlePosition = titlepos;
        }

        internal override void CopyLabel(ChartText source)
        {
            ChartTitle title = source as ChartTitle;
            if (title != null)
            {
                titleType = title.titleType;
                titlePosition = title.titlePosition;
            }
        }

        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != GraphObj.ENABLE)
                return;
            PrePlot(g2);
            Rectangle2D view = ChartObjScale.GetUserViewport();
            Rectangle2D plot = ChartObjScale.GetGraphRect();
            bool overplot = titlePosition == ChartText.CENTERX;
            Rectangle2D reference = overplot ? plot : view;
            double gap = 2 * ResizeMultiplier;
            double y;
            if (titleType == ChartText.TOP && !overplot)
            {
                yJust = ChartObj.JUSTIFY_MAX;
                y = view.GetY() + gap;
            }
            else if (titleType == ChartText.BOTTOM && !overplot)
            {
                yJust = ChartObj.JUSTIFY_MIN;
                y = view.GetY() + view.GetHeight() - gap;
            }
            else if (titleType == ChartText.BOTTOM)
            {
                yJust = ChartObj.JUSTIFY_MAX;
                y = plot.GetY() + plot.GetHeight() + gap;
            }
            else
            {
                yJust = ChartObj.JUSTIFY_MIN;
                y = plot.GetY() - gap;
            }
            xJust = ChartObj.JUSTIFY_CENTER;
            DrawTextAt(g2, GetTextString(), reference.GetX() + reference.GetWidth() / 2, y);
        }
    }
}
