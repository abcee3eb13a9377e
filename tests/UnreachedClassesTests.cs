/*
 * Each test builds one library chart object with known data, draws it through a ChartView into a
 * bitmap with Render, and checks where colours landed. At maps one physical point to its device
 * pixel, and Count scans a square around a device point. Solid gives outline and fill one colour,
 * so pixels can be compared by exact ARGB. The tests share no state: each makes its own
 * coordinates, view and bitmap, and converts coordinates only after drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Library classes that neither the program nor the auto indicators use, each drawn in a
    /// chart view into a bitmap and looked at where its data puts it.
    /// </summary>
    public class UnreachedClassesTests
    {
        /// <summary>
        /// The view takes the same width and height as the bitmap, so a device position read from
        /// the view is a bitmap pixel. The Graphics is disposed before the bitmap is returned.
        /// </summary>
        static Bitmap Render(GraphObj obj, int w, int h)
        {
            ChartView view = new ChartView();
            view.Size = new Size(w, h);
            view.AddChartObject(obj);
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
                view.Draw(g);
            return bmp;
        }

        static Color At(Bitmap bmp, PhysicalCoordinates pc, double x, double y)
        {
            // The converted device point is rounded to the nearest pixel. A point that falls
            // outside the bitmap makes GetPixel throw rather than return a colour.
            Point2D p = pc.ConvertCoord(ChartObj.DEV_POS, new Point2D(x, y), ChartObj.PHYS_POS);
            return bmp.GetPixel((int)Math.Round(p.X), (int)Math.Round(p.Y));
        }

        // Pixels within half pixels of the device point (x, y) that match f.
        static int Count(Bitmap bmp, double x, double y, int half, Func<Color, bool> f)
        {
            int n = 0;
            // The square is 2*half+1 pixels on a side around the truncated centre, so half 4 gives
            // 9×9 = 81 pixels. Pixels off the bitmap are skipped, so near an edge the count only
            // shrinks.
            for (int i = (int)x - half; i <= (int)x + half; i++)
                for (int j = (int)y - half; j <= (int)y + half; j++)
                    if (i >= 0 && j >= 0 && i < bmp.Width && j < bmp.Height && f(bmp.GetPixel(i, j)))
                        n++;
            return n;
        }

        static ChartAttribute Solid(Color c)
        {
            // Line width 3, and the fill colour equals the line colour, so both an edge and an
            // interior read as c.
            ChartAttribute attrib = new ChartAttribute(c, 3, DashStyle.Solid, c);
            attrib.FillFlag = true;
            return attrib;
        }

        [Fact]
        public void GroupMultiValuePlotDrawsEachVariableHistory()
        {
            CartesianCoordinates pc = new CartesianCoordinates(0, 0, 6000, 100);
            RTProcessVar low = new RTProcessVar("Low", Solid(Color.Red));
            RTProcessVar high = new RTProcessVar("High", Solid(Color.Red));
            low.DatasetEnableUpdate = true;
            high.DatasetEnableUpdate = true;
            // Five samples at 1000..5000 ms hold low at 20 and high at 80. x = 3000 is in the
            // middle of that history, and y = 50 lies between the two lines.
            for (int i = 1; i <= 5; i++)
            {
                low.SetCurrentValue(1000.0 * i, 20);
                high.SetCurrentValue(1000.0 * i, 80);
            }
            GroupVersaPlot template = new GroupVersaPlot();
            template.ChartObjAttributes = Solid(Color.Green);
            // The variables are red but the asserts expect green, so the drawn histories take
            // their colour from the template's attributes.
            Bitmap bmp = Render(new RTGroupMultiValuePlot(pc, template, new RTProcessVar[] { low, high }), 300, 200);
            Assert.Equal(Color.Green.ToArgb(), At(bmp, pc, 3000, 20).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), At(bmp, pc, 3000, 80).ToArgb());
            Assert.NotEqual(Color.Green.ToArgb(), At(bmp, pc, 3000, 50).ToArgb());
        }

        [Fact]
        public void DualScaleSweepAxisLabelsTheOlderSweepRightOfTheBoundary()
        {
            // Sweep boundary at 600 on 0..1000: the scale's own labels (blue) run to 600, the
            // older sweep's (-400..0, black) label the rest of the axis.
            CartesianCoordinates pc = new CartesianCoordinates(0, 0, 1000, 10);
            // The plot area covers x 0.1..0.9 and y 0.1..0.8 of the view, leaving room below the x
            // axis for labels.
            pc.SetGraphBorderDiagonal(0.1, 0.1, 0.9, 0.8);
            LinearAxis xaxis = new LinearAxis(pc, ChartObj.X_AXIS);
            NumericAxisLabels xlabels = new NumericAxisLabels(xaxis);
            xlabels.LineColor = Color.Blue;
            RTDualScaleSweepGraphAxis sweep = new RTDualScaleSweepGraphAxis(xaxis, new LinearAxis(pc, ChartObj.Y_AXIS), xlabels, null, null);
            sweep.SetMaxXValue(600);
            Bitmap bmp = Render(sweep, 400, 200);
            // Both tests are loose, so antialiased text edges still count as black or blue.
            Func<Color, bool> black = c => c.R + c.G + c.B < 150;
            Func<Color, bool> blue = c => c.B > c.R + 80;
            Point2D p400 = pc.ConvertCoord(ChartObj.DEV_POS, new Point2D(400, 0), ChartObj.PHYS_POS);
            Point2D p600 = pc.ConvertCoord(ChartObj.DEV_POS, new Point2D(600, 0), ChartObj.PHYS_POS);
            Point2D p800 = pc.ConvertCoord(ChartObj.DEV_POS, new Point2D(800, 0), ChartObj.PHYS_POS);
            // Labels are sought 19 pixels below the axis point, in a 9×9 window. At 400 only the
            // scale's blue labels may show; at 800 only the older sweep's black ones.
            Assert.True(Count(bmp, p400.X, p400.Y + 19, 4, blue) > 0);
            Assert.True(Count(bmp, p800.X, p800.Y + 19, 4, black) > 0);
            Assert.Equal(0, Count(bmp, p800.X, p800.Y + 19, 4, blue));
            // At the boundary 600 no black label may appear, so the older sweep's labels start
            // strictly right of it.
            Assert.Equal(0, Count(bmp, p600.X, p600.Y + 19, 4, black));
        }

        [Fact]
        public void ElapsedTimePanelMeterShowsTheTimeStamp()
        {
            CartesianCoordinates pc = new CartesianCoordinates(0, 0, 10, 10);
            RTProcessVar pv = new RTProcessVar("Run", Solid(Color.Red));
            // 90 × 60 × 1000 = 5,400,000 ms, which the assert expects as 01:30:00.
            pv.SetCurrentValue(90 * 60 * 1000.0, 42);
            RTElapsedTimePanelMeter meter = new RTElapsedTimePanelMeter(pc, pv, new ChartAttribute(Color.Blue, 1, DashStyle.Solid, Color.Black));
            meter.PanelMeterPosition = RTPanelMeter.PositionUserLocation;
            meter.SetLocation(5, 5);
            Bitmap bmp = Render(meter, 200, 200);
            Assert.Equal("01:30:00", meter.TimeTemplate.GetTextString());
            // The frame hangs above and right of its location, (100, 100) here.
            Rectangle2D r = meter.PanelMeterRectangle;
            Assert.Equal(100, r.X, 0);
            Assert.Equal(100, r.Y + r.Height, 0);
            // (50, 50) lies outside the frame and gives the background colour. The second pixel is
            // just inside the frame's left edge at mid-height, so the frame must paint something
            // else there.
            Assert.NotEqual(bmp.GetPixel(50, 50).ToArgb(), bmp.GetPixel((int)(r.X + 2), (int)(r.Y + r.Height / 2)).ToArgb());
        }

        [Fact]
        public void RoundedRectangleFillsItsRectangleButNotItsCorners()
        {
            CartesianCoordinates pc = new CartesianCoordinates(0, 0, 10, 10);
            // The rectangle spans 2..8 on both axes with corner radius 2, so each corner arc is
            // centred 2 units in from both edges.
            RTRoundedRectangle2D rect = new RTRoundedRectangle2D(pc, 2, 2, 6, 6, 2, ChartObj.PHYS_POS);
            rect.ChartObjAttributes = Solid(Color.Red);
            Bitmap bmp = Render(rect, 200, 200);
            Assert.Equal(Color.Red.ToArgb(), At(bmp, pc, 5, 5).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), At(bmp, pc, 2.1, 5).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), At(bmp, pc, 5, 7.9).ToArgb());
            // (2.1, 2.1) is inside the square, but its distance from the corner arc's centre (4,
            // 4) is about 2.69, more than the radius 2. Points such as (2.1, 5) lie on a straight
            // edge instead.
            Assert.NotEqual(Color.Red.ToArgb(), At(bmp, pc, 2.1, 2.1).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), At(bmp, pc, 7.9, 7.9).ToArgb());
        }

        [Fact]
        public void MeterStringAxisLabelsSitOutsideTheirTicks()
        {
            // A half dial 0..100 with labelled ticks at 0 (left end), 50 (top) and 100 (right end).
            RTMeterCoordinates frame = new RTMeterCoordinates(180, 180, 0, 100, false, 0, 0, 0.7);
            RTMeterAxis axis = new RTMeterAxis(frame, null);
            axis.AxisTickSpace = 50;
            axis.AxisMinorTicksPerMajor = 1;
            axis.SetAxisTickDir(ChartObj.AXIS_MAX);    // outward ticks, labels outside the arc
            RTMeterStringAxisLabels labels = new RTMeterStringAxisLabels(axis);
            labels.SetAxisLabels(new Font(FontFamily.GenericSansSerif, 12), 0, Color.Red);
            labels.SetAxisLabelStrings(new string[] { "LO", "MID", "HI" });
            labels.ZOrder = axis.ZOrder;    // drawn after the axis has laid out its ticks
            ChartView view = new ChartView();
            view.Size = new Size(300, 300);
            view.AddChartObject(axis);
            view.AddChartObject(labels);
            Bitmap bmp = new Bitmap(300, 300);
            using (Graphics g = Graphics.FromImage(bmp))
                view.Draw(g);
            Func<Color, bool> red = c => c.R > 150 && c.G < 100;
            // Outward direction for each tick: left for 0 at the left end, up (device y decreases)
            // for 50 at the top, and right for 100.
            int[,] outward = { { -1, 0 }, { 0, -1 }, { 1, 0 } };
            for (int i = 0; i < 3; i++)
            {
                Point2D stop = ((TickMark)axis.AxisTicksArrayList[i]).GetTickStop();
                // Red must appear 14 pixels out horizontally or 10 out vertically from the tick's
                // stop, checked in a 13×13 window. None may appear the same distance back toward
                // the dial.
                Assert.True(Count(bmp, stop.X + 14 * outward[i, 0], stop.Y + 10 * outward[i, 1], 6, red) > 0);
                Assert.Equal(0, Count(bmp, stop.X - 14 * outward[i, 0], stop.Y - 10 * outward[i, 1], 6, red));
            }
        }
    }
}
