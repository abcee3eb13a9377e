using System;
using System.Drawing;
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each auto indicator is built at a fixed size, given a value, drawn into a bitmap, and
    /// looked at where the value puts its needle, bar, line or readout.
    /// </summary>
    public class AutoIndicatorTests
    {
        static Bitmap Render(ChartView view, int w, int h)
        {
            view.Size = new Size(w, h);
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
                view.Draw(g);
            return bmp;
        }

        // Pixel at radius r (scale units) and angle deg of a meter frame.
        static Color Polar(Bitmap bmp, PhysicalCoordinates frame, double r, double deg)
        {
            Point2D p = frame.ConvertCoord(ChartObj.DEV_POS, new Point2D(r, deg * Math.PI / 180), ChartObj.POLAR_POS);
            return bmp.GetPixel((int)Math.Round(p.X), (int)Math.Round(p.Y));
        }

        static Color At(Bitmap bmp, PhysicalCoordinates pc, double x, double y)
        {
            Point2D p = pc.ConvertCoord(ChartObj.DEV_POS, new Point2D(x, y), ChartObj.PHYS_POS);
            return bmp.GetPixel((int)Math.Round(p.X), (int)Math.Round(p.Y));
        }

        static bool Dark(Color c) { return c.R + c.G + c.B < 150; }

        [Fact]
        public void DialNeedlesShowOnesAndTensOfTheValue()
        {
            // Format 0: 0..10 around the dial from the top, clockwise; 25 puts the tens needle
            // (2.5) at 3 o'clock and the ones needle (5) at 6 o'clock.
            RTAutoDialIndicator dial = new RTAutoDialIndicator();
            dial.UpdateDial(25, false);
            Bitmap bmp = Render(dial, 240, 240);
            Assert.True(Dark(Polar(bmp, dial.MeterFrame, 0.3, 0)));
            Assert.True(Dark(Polar(bmp, dial.MeterFrame, 0.3, -90)));
            Assert.False(Dark(Polar(bmp, dial.MeterFrame, 0.3, 180)));
            // The readout's dark box shows on the white face, above the centre.
            Assert.True(Dark(At(bmp, dial.MeterFrame, 0, 0.2)));
        }

        [Fact]
        public void MeterNeedlePointsAtTheValue()
        {
            // Format 0 sweeps 250 degrees clockwise from 215 over 0..100.
            RTAutoMeterIndicator meter = new RTAutoMeterIndicator();
            meter.Size = new Size(240, 240);
            meter.GraphFormat = 0;
            meter.UpdateMeter(25, false);
            Bitmap bmp = Render(meter, 240, 240);
            double deg = 215 - 250 * 25 / 100.0;
            Assert.True(Dark(Polar(bmp, meter.MeterFrame, 0.6, deg)));
            Assert.False(Dark(Polar(bmp, meter.MeterFrame, 0.6, deg - 180)));
        }

        [Fact]
        public void ClockHandsShowTheTime()
        {
            // 3:00:00 puts the hour hand at 3 o'clock, the minute and second hands at 12.
            RTAutoClockIndicator clock = new RTAutoClockIndicator();
            clock.UpdateClock(new DateTime(2024, 5, 1, 15, 0, 0), false);
            Bitmap bmp = Render(clock, 240, 240);
            Assert.True(Dark(Polar(bmp, clock.MeterFrame, 0.25, 0)));
            Assert.True(Dark(Polar(bmp, clock.MeterFrame, 0.45, 90)));
            Assert.False(Dark(Polar(bmp, clock.MeterFrame, 0.25, 180)));
            Assert.False(Dark(Polar(bmp, clock.MeterFrame, 0.25, -90)));
        }

        [Fact]
        public void MultiBarBarsRiseToTheirValues()
        {
            // Two bars share x 0..1, each centred in its half.
            RTAutoMultiBarIndicator bars = new RTAutoMultiBarIndicator();
            bars.Size = new Size(300, 300);
            bars.InitMultiBarIndicator(ChartObj.VERT_DIR, 1, Color.Green, 2);
            bars.UpdateMultiBarGraph(new double[] { 65, 25 }, false);
            Bitmap bmp = Render(bars, 300, 300);
            Assert.Equal(Color.Green.ToArgb(), At(bmp, bars.CoordinateSystem, 0.25, 45).ToArgb());
            Assert.NotEqual(Color.Green.ToArgb(), At(bmp, bars.CoordinateSystem, 0.75, 45).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), At(bmp, bars.CoordinateSystem, 0.75, 15).ToArgb());
        }

        [Fact]
        public void PanelMeterShowsTheValueAndItsAlarm()
        {
            RTAutoPanelMeterIndicator panel = new RTAutoPanelMeterIndicator();
            panel.UpdatePanelMeter(10.4, false);
            Render(panel, 200, 150);
            Assert.Equal("10", panel.NumericPanelMeter.NumericTemplate.GetTextString());
            Assert.Equal("Low Alarm", panel.AlarmPanelMeter.AlarmTemplate.GetTextString());
        }

        [Fact]
        public void ScrollGraphDrawsTheValuesAtTheirTimes()
        {
            // The default graph counts time in seconds on a 0..100 s axis held in milliseconds.
            RTAutoScrollGraph graph = new RTAutoScrollGraph();
            graph.InitSimpleRTPlotObject(1, Color.Red, "A");
            for (int i = 1; i <= 5; i++)
                graph.UpdateScrollGraph(10.0 * i, new double[] { 5 }, false);
            Bitmap bmp = Render(graph, 400, 300);
            Assert.Equal(Color.Red.ToArgb(), At(bmp, graph.CoordinateSystem, 30000, 5).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), At(bmp, graph.CoordinateSystem, 30000, 8).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), At(bmp, graph.CoordinateSystem, 70000, 5).ToArgb());
        }

        [Fact]
        public void VerticalScrollGraphDrawsTimeUpwards()
        {
            RTAutoVerticalScrollGraph graph = new RTAutoVerticalScrollGraph();
            graph.InitSimpleRTPlotObject(1, Color.Red, "A");
            for (int i = 1; i <= 5; i++)
                graph.UpdateScrollGraph(10.0 * i, new double[] { 5 }, false);
            Bitmap bmp = Render(graph, 300, 400);
            Assert.Equal(Color.Red.ToArgb(), At(bmp, graph.CoordinateSystem, 5, 30000).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), At(bmp, graph.CoordinateSystem, 8, 30000).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), At(bmp, graph.CoordinateSystem, 5, 70000).ToArgb());
        }
    }
}
