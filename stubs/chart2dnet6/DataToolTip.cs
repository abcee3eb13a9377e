// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// While a mouse button is held down on the view, shows the data point nearest the mouse
    /// (asked of every enabled plot of the view; failing that, the mouse position in the scale)
    /// in a tool tip drawn with TextTemplate's font, and marks it with the tool tip symbol. The
    /// format is a bit set: 1 shows the x value, 2 the y value (3 both). An x value on a time
    /// scale is shown as a time of day, otherwise the values are formatted by XValueTemplate and
    /// YValueTemplate.
    /// </summary>
    public class DataToolTip
    {
        internal ChartView chartObjComponent;
        internal PhysicalCoordinates chartObjScale;
        internal ChartText textTemplate = new ChartText();
        internal NumericLabel xValueTemplate = new NumericLabel();
        internal NumericLabel yValueTemplate = new NumericLabel();
        internal ChartSymbol toolTipSymbol = new ChartSymbol();
        internal int dataToolTipFormat = 3;
        internal bool enable = false;
        internal ToolTip toolTip;
        internal string toolTipText = "";

        public DataToolTip(ChartView view)
        {
            xValueTemplate.DecimalPos = 2;
            yValueTemplate.DecimalPos = 2;
            if (view != null)
                SetChartObjComponent(view);
        }

        public ChartSymbol GetToolTipSymbol()
        {
            return toolTipSymbol;
        }

        public void SetChartObjComponent(ChartView v)
        {
            if (v == chartObjComponent)
                return;
            if (chartObjComponent != null)
            {
                chartObjComponent.MouseDown -= ViewMouseDown;
                chartObjComponent.MouseUp -= ViewMouseUp;
            }
            chartObjComponent = v;
            if (chartObjComponent != null)
            {
                chartObjComponent.MouseDown += ViewMouseDown;
                chartObjComponent.MouseUp += ViewMouseUp;
            }
        }

        public void SetDataToolTipFormat(int f)
        {
            dataToolTipFormat = f;
        }

        public void SetEnable(bool b)
        {
            enable = b;
        }

        private void ViewMouseDown(object sender, MouseEventArgs e)
        {
            if (!enable || chartObjScale == null)
                return;
            Point2D testpoint = new Point2D(e.X, e.Y);
            PhysicalCoordinates scale = chartObjScale;
            Point2D found = null;
            double mindistance = double.MaxValue;
            foreach (object obj in chartObjComponent.GetChartObjectsArrayList())
            {
                ChartPlot plot = obj as ChartPlot;
                if (plot == null || plot.ChartObjEnable != GraphObj.ENABLE || plot.ChartObjScale == null)
                    continue;
                // Plots are asked with the mouse position in their physical units.
                Point2D physpoint = plot.ChartObjScale.ConvertCoord(ChartObj.PHYS_POS, testpoint, ChartObj.DEV_POS);
                NearestPointData np = new NearestPointData();
                if (plot.CalcNearestPoint(physpoint, 0, np) && np.NearestPointValid && np.NearestPoint != null
                    && np.NearestPointMinDistance < mindistance)
                {
                    mindistance = np.NearestPointMinDistance;
                    found = np.NearestPoint;
                    scale = plot.ChartObjScale;
                }
            }
            if (found == null)
                found = chartObjScale.ConvertCoord(ChartObj.PHYS_POS, testpoint, ChartObj.DEV_POS);

            string text = "";
            if ((dataToolTipFormat & 1) != 0)
                text = FormatX(scale, found.X);
            if ((dataToolTipFormat & 2) != 0)
            {
                yValueTemplate.SetNumericValue(found.Y);
                text = text.Length > 0 ? text + ", " + yValueTemplate.GetTextString() : yValueTemplate.GetTextString();
            }

            toolTipSymbol.SetChartObjScale(scale);
            toolTipSymbol.SetLocation(found.X, found.Y, ChartObj.PHYS_POS);
            using (Graphics g = chartObjComponent.CreateGraphics())
                toolTipSymbol.Draw(g);

            if (toolTip == null)
            {
                toolTip = new ToolTip();
                toolTip.OwnerDraw = true;
                toolTip.Popup += ToolTipPopup;
                toolTip.Draw += ToolTipDraw;
            }
            toolTipText = text;
            toolTip.Show(text, chartObjComponent, e.X + 12, e.Y - 24);
        }

        private string FormatX(PhysicalCoordinates scale, double x)
        {
            if (scale is TimeCoordinates)
                return ChartTimeLabel.FormatTime(ChartCalendar.MsecsToDateTime((long)x, DateTimeKind.Local), ChartTimeLabel.HHMMSS);
            xValueTemplate.SetNumericValue(x);
            return xValueTemplate.GetTextString();
        }

        private void ViewMouseUp(object sender, MouseEventArgs e)
        {
            if (toolTip != null)
                toolTip.Hide(chartObjComponent);
            // Repaints the view without the marker.
            chartObjComponent.Invalidate();
        }

        private void ToolTipPopup(object sender, PopupEventArgs e)
        {
            Size sz = TextRenderer.MeasureText(toolTipText, textTemplate.TextFont);
            e.ToolTipSize = new Size(sz.Width + 6, sz.Height + 4);
        }

        private void ToolTipDraw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            TextRenderer.DrawText(e.Graphics, e.ToolTipText, textTemplate.TextFont, e.Bounds, textTemplate.LineColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        public ChartText TextTemplate
        {
            get { return textTemplate; }
        }

        public NumericLabel XValueTemplate
        {
            get { return xValueTemplate; }
        }

        public NumericLabel YValueTemplate
        {
            get { return yValueTemplate; }
        }

        public PhysicalCoordinates ChartObjScale
        {
            get { return chartObjScale; }
            set { chartObjScale = value; }
        }
    }
}
