// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Collections;
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A legend whose top left corner is its location and whose size is given, both in
    /// normalized view coordinates (0..1, y down). Horizontal legends (HORIZ_DIR) put the items
    /// side by side, wrapping to a new row at the legend's width; other orientations stack them.
    /// The frame is filled and outlined as the attributes' fill and line flags say.
    /// RenderedLegendRectangle is the device rectangle the items took when last drawn.
    /// </summary>
    public class StandardLegend : GraphObj
    {
        internal ArrayList legendItems = new ArrayList();
        internal double legendWidth;
        internal double legendHeight;
        internal int legendOrient;
        internal Rectangle2D renderedLegendRectangle = new Rectangle2D();

        public StandardLegend(double x, double y, double w, double h, ChartAttribute attrib, int orient)
        {
            ChartObjScale = new CartesianCoordinates();
            SetLocation(x, y, ChartObj.RELATIVE);
            legendWidth = w;
            legendHeight = h;
            SetChartObjAttributes(attrib);
            legendOrient = orient;
        }

        public void AddLegendItem(string text, GraphObj plot, Font font)
        {
            legendItems.Add(new LegendItem(text, plot, font));
        }

        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != GraphObj.ENABLE)
                return;
            PrePlot(g2);
            Point2D origin = GetLocation(ChartObj.DEV_POS);
            Dimension size = ChartObjScale.ConvertDimension(ChartObj.DEV_POS, new Dimension(legendWidth, legendHeight), ChartObj.RELATIVE);
            double maxwidth = Math.Abs(size.Width);
            double pad = 4 * ResizeMultiplier;

            // Lay the items out first, so the frame can be drawn under them.
            ArrayList shown = new ArrayList();
            ArrayList places = new ArrayList();
            double x = pad, y = pad, rowheight = 0, right = 0;
            foreach (LegendItem item in legendItems)
            {
                if (item.ChartObjEnable != GraphObj.ENABLE)
                    continue;
                SizeF ts = g2.MeasureString(item.itemText ?? "", ItemFont(item));
                double w = ts.Height + pad + ts.Width;
                if (legendOrient == ChartObj.HORIZ_DIR)
                {
                    if (x > pad && x + w > maxwidth)
                    {
                        x = pad;
                        y += rowheight + pad;
                        rowheight = 0;
                    }
                }
                else if (shown.Count > 0)
                {
                    x = pad;
                    y += rowheight + pad;
                    rowheight = 0;
                }
                shown.Add(item);
                places.Add(new RectangleF((float)x, (float)y, (float)w, ts.Height));
                x += w + 2 * pad;
                rowheight = Math.Max(rowheight, ts.Height);
                right = Math.Max(right, x - pad);
            }
            renderedLegendRectangle = new Rectangle2D(origin.X, origin.Y, right, shown.Count > 0 ? y + rowheight + pad : 0);

            RectangleF frame = renderedLegendRectangle.GetRectangleF();
            if (ChartObjAttributes.FillFlag)
                g2.FillRectangle(ChartAttribute.GetCachedBrush(ChartObjAttributes.FillColor), frame);
            if (ChartObjAttributes.LineFlag)
                g2.DrawRectangle(ChartAttribute.GetCachedPen(ChartObjAttributes.PrimaryColor, ChartObjAttributes.LineWidth * ResizeMultiplier),
                    frame.X, frame.Y, frame.Width, frame.Height);
            for (int i = 0; i < shown.Count; i++)
            {
                LegendItem item = (LegendItem)shown[i];
                RectangleF r = (RectangleF)places[i];
                float sx = (float)origin.X + r.X, sy = (float)origin.Y + r.Y;
                float sw = r.Height * 0.8f;
                g2.FillRectangle(ChartAttribute.GetCachedBrush(item.SwatchColor()), sx, sy + (r.Height - sw) / 2, sw, sw);
                g2.DrawString(item.itemText ?? "", ItemFont(item), ChartAttribute.GetCachedBrush(item.LineColor), sx + r.Height + (float)pad, sy);
            }
        }

        private Font ItemFont(LegendItem item)
        {
            return item.resizedFont.Get(item.itemFont ?? GraphObj.DefaultChartFont, ResizeMultiplier);
        }

        /// <summary>
        /// The legend's height in normalized view units.
        /// </summary>
        public double LegendHeight
        {
            get { return legendHeight; }
        }

        public LegendItem this[int index]
        {
            get { return (LegendItem)legendItems[index]; }
        }

        public Rectangle2D RenderedLegendRectangle
        {
            get { return renderedLegendRectangle; }
        }
    }
}
