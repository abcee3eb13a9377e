/*
 * Checks what three chart objects show after one draw of a ChartView into a Bitmap: a vertical bar
 * indicator, an alarm line past the scale, and a scroll frame that rescales its coordinates and
 * axes. Each test sets up the same way. It builds a CartesianCoordinates scale with a graph
 * border, feeds an RTProcessVar, adds the objects to the view and calls Draw. It then reads pixels
 * from the bitmap, or the scale and axis limits, to check the result.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;
using Xunit;

namespace Tests
{
    public class ChartViewTests
    {
        // A 200 x 200 view with the graph border 0.2..0.8 x 0.1..0.9: plot area x 40..160, y 20..180.
        [Fact]
        public void BarIndicatorTopEdgeFollowsValueAndScale()
        {
            // Physical x 0..10 maps to device x 40..160 at 12 px per unit. Physical y 0..100 maps
            // to device y 180..20 at 1.6 px per unit, and y grows downward on the device.
            CartesianCoordinates scale = new CartesianCoordinates(0, 0, 10, 100);
            scale.SetGraphBorderDiagonal(0.2, 0.1, 0.8, 0.9);
            RTProcessVar pv = new RTProcessVar("T", new ChartAttribute(Color.Red, 1, DashStyle.Solid, Color.Red));
            // The bar is 4 physical units wide with its base at 0. Centre justification spreads
            // the width evenly around the offset set below.
            RTBarIndicator bar = new RTBarIndicator(scale, pv, 4, 0, new ChartAttribute(Color.Red, 1, DashStyle.Solid, Color.Red),
                ChartPlot.BAR_JUST_CENTER, ChartObj.VERT_DIR);
            bar.BarOffset = 5; // x 3..7, device 76..124
            using (ChartView view = new ChartView { Size = new Size(200, 200), BackColor = Color.White })
            using (Bitmap bmp = new Bitmap(200, 200))
            {
                view.AddChartObject(bar);
                // Both values are drawn into the same bitmap, so each pass checks the bar's top
                // edge at the new height.
                foreach (double value in new double[] { 50, 75 })
                {
                    pv.SetCurrentValue(value);
                    using (Graphics g = Graphics.FromImage(bmp))
                        view.Draw(g);
                    // For example, 50 gives 180 - 160 * 50 / 100 = 100 and 75 gives 180 - 120 =
                    // 60.
                    int top = (int)(180 - 160 * value / 100); // 100, then 60
                    // The pixel 3 px below the top edge and the pixel 3 px above the plot-area
                    // bottom (177) must both be bar colour, so the bar fills from its base up to
                    // the value.
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(100, top + 3).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(100, 177).ToArgb());
                    Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(100, top - 3).ToArgb()); // track above the bar
                    // x 70 lies left of the bar's device span 76..124, so it shows the view
                    // background.
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(70, top + 3).ToArgb()); // beside the bar
                }
            }
        }

        // An alarm line whose limit lies past the top of the scale is clipped to the plot area,
        // whichever constructor ties the indicator to its bar (same view and plot area as above).
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AlarmLinePastTheScaleStaysInThePlotArea(bool fromAxis)
        {
            CartesianCoordinates scale = new CartesianCoordinates(0, 0, 10, 100);
            scale.SetGraphBorderDiagonal(0.2, 0.1, 0.8, 0.9);
            RTProcessVar pv = new RTProcessVar("T", new ChartAttribute(Color.Red, 1, DashStyle.Solid, Color.Red));
            // The limit of 110 is past the y maximum of 100: 180 - 1.6 * 110 = 4, which is above
            // the plot-area top at 20.
            pv.AddAlarm(new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 110) { AlarmSymbolColor = Color.Red }); // device y 4
            RTBarIndicator bar = new RTBarIndicator(scale, pv, 4, 0, new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green),
                ChartPlot.BAR_JUST_CENTER, ChartObj.VERT_DIR);
            // Both rows of the theory run the same check, one with the axis constructor and one
            // with the scale constructor.
            RTAlarmIndicator alarms = fromAxis ? new RTAlarmIndicator(new LinearAxis(scale, ChartObj.Y_AXIS), bar) : new RTAlarmIndicator(scale, bar);
            alarms.AlarmIndicatorMode = RTAlarmIndicator.RT_ALARM_BARLINE;
            using (ChartView view = new ChartView { Size = new Size(200, 200), BackColor = Color.White })
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                view.AddChartObject(alarms);
                view.Draw(g);
                // If the line were drawn unclipped at device y 4, this pixel would be red.
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(100, 4).ToArgb());
            }
        }

        // The frame rescales on the view's draw as the program's screens set it up: 101 (or 50)
        // samples at times tEnd-n+1..tEnd, values -3 (oldest) .. 23 (newest), initial scale
        // x 0..100, y 1..9.5 (not rounded), view 400 x 300 with plot area x 40..360, y 30..270.
        [Theory]
        [InlineData(RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP, RTScrollFrame.CHART_SCROLL_AXIS_AUTO_FULL, 101, 200, 0.05, 100, 200, -5, 25)] // Polygraph, ScrollApplication
        [InlineData(RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP, RTScrollFrame.CHART_SCROLL_AXIS_AUTO_FULL, 50, 200, 0.05, 100, 200, 1, 9.5)] // too few samples for Y
        [InlineData(RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP, RTScrollFrame.CHART_SCROLL_AXIS_AUTO_BACK, 101, 200, 0.01, 100, 200, 1, 25)] // Treadmill: minimum stays
        [InlineData(RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP, 0, 101, 101, 0.5, 50, 150, 1, 9.5)] // SolarPanel: jump by margin, Y kept
        [InlineData(RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_FIXED_STARTTIME, 0, 101, 200, 0.0, 0, 200, 1, 9.5)] // MiniScope: start kept
        [InlineData(RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_ENDTIME, 0, 50, 200, 0.0, 150, 200, 1, 9.5)] // from the oldest sample (151), rounded
        public void ScrollFrameRescalesScaleAndAxes(int xmode, int ymode, int n, double tEnd, double margin,
            double x0, double x1, double y0, double y1)
        {
            // This initial scale is what each row replaces, except in the dimensions its mode
            // keeps.
            CartesianCoordinates scale = new CartesianCoordinates(0, 1, 100, 9.5);
            scale.SetGraphBorderDiagonal(0.1, 0.1, 0.9, 0.9);
            RTProcessVar pv = new RTProcessVar("T", new ChartAttribute(Color.Red, 1, DashStyle.Solid, Color.Red));
            pv.DatasetEnableUpdate = true;
            using (ChartView view = new ChartView { Size = new Size(400, 300) })
            using (Bitmap bmp = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                LinearAxis xaxis = new LinearAxis(scale, ChartObj.X_AXIS), yaxis = new LinearAxis(scale, ChartObj.Y_AXIS);
                view.AddChartObject(xaxis);
                view.AddChartObject(yaxis);
                // The frame is only added to the view here; it does not rescale anything until the
                // view draws.
                RTScrollFrame frame = new RTScrollFrame(view, pv, scale, xmode);
                frame.ScrollScaleModeY = ymode;
                frame.ScrollRescaleMargin = margin;
                view.AddChartObject(frame);
                // Sample i gets the time tEnd - n + 1 + i. The first sample is -3, the last is 23,
                // and all others are 5. With n 101 and tEnd 200, that is times 100..200.
                for (int i = 0; i < n; i++)
                    pv.SetCurrentValue(tEnd - n + 1 + i, i == n - 1 ? 23 : i == 0 ? -3 : 5);
                view.Draw(g);

                // The scale and both axes must show the same new limits after the draw.
                Assert.Equal(new[] { x0, x1, y0, y1 }, new[] { scale.ScaleStartX, scale.ScaleStopX, scale.ScaleStartY, scale.ScaleStopY });
                Assert.Equal(new[] { x0, x1, y0, y1 }, new[] { xaxis.AxisMin, xaxis.AxisMax, yaxis.AxisMin, yaxis.AxisMax });
                // The mapping is checked at the point (150, 7). For row one (x 100..200, y
                // -5..25), device x = 40 + 320 * 50 / 100 = 200 and device y = 270 - 240 * 12 / 30
                // = 174.
                Point2D dev = scale.ConvertCoord(ChartObj.DEV_POS, new Point2D(150, 7), ChartObj.PHYS_POS);
                Assert.Equal(40 + 320 * (150 - x0) / (x1 - x0), dev.X, 6);
                Assert.Equal(270 - 240 * (7 - y0) / (y1 - y0), dev.Y, 6);
                // Converting back must recover y 7 from the device point.
                Point2D back = scale.ConvertCoord(ChartObj.PHYS_POS, dev, ChartObj.DEV_POS);
                Assert.Equal(7, back.Y, 6);
            }
        }
    }
}
