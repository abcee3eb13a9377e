/*
 * Checks single library classes: text and placement of a time panel meter, the alarm band on a
 * meter axis, a cloned form control hosting its control, and button behaviour. The button tests
 * drive RTControlButton through Press, which calls the protected Control mouse and click handlers
 * by reflection. In those tests no view or window is involved.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;
using Xunit;

namespace Tests
{
    public class LibraryClassesTests
    {
        /// <summary>
        /// One attribute is shared by every object built in this class.
        /// </summary>
        static readonly ChartAttribute Attrib = new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);

        // A 300 x 100 view with its plot area x 30..270, y 10..90: a panel-centred box sits at (150, 50).
        [Fact]
        public void TimePanelMeterShowsTimeStampInFormat()
        {
            CartesianCoordinates scale = new CartesianCoordinates(0, 0, 1, 1);
            scale.SetGraphBorderDiagonal(0.1, 0.1, 0.9, 0.9);
            RTProcessVar pv = new RTProcessVar("T", Attrib);
            // The time stamp set here is what the meter shows; the value 1 is not checked.
            pv.SetCurrentValue(new DateTime(2024, 3, 7, 14, 5, 9), 1);
            RTTimePanelMeter meter = new RTTimePanelMeter(scale, pv, Attrib);
            meter.PanelMeterPosition = RTPanelMeter.PositionPanelCenter;
            meter.TimeTemplate.TimeFormat = ChartTimeLabel.HHMMSS_AMPM;
            using (ChartView view = new ChartView { Size = new Size(300, 100) })
            using (Graphics g = Graphics.FromImage(new Bitmap(300, 100)))
            {
                view.AddChartObject(meter);
                view.Draw(g);
            }
            // The 12-hour format with AM/PM turns the 14:05:09 stamp into this text.
            Assert.Equal("2:05:09 PM", meter.TimeTemplate.GetTextString());
            // The text frame is centred on the panel and encloses the text drawn in it.
            RectangleF box = meter.PanelMeterRectangle.GetRectangleF(), drawn = meter.TimeTemplate.BoundingBoxRect.GetRectangleF();
            // The centre of the panel is at (150, 50): x 30 + 240 / 2 and y 10 + 80 / 2.
            Assert.Equal(150, box.X + box.Width / 2, 1);
            Assert.Equal(50, box.Y + box.Height / 2, 1);
            Assert.True(box.Contains(drawn));
        }

        // Dial 180..0 degrees for 0..100, radius 0.8; the alarm band lies under the 8 px ticks.
        [Theory]
        [InlineData(RTAlarm.HIGH_VALUE_ALARM, 80, 85, 75)]
        [InlineData(RTAlarm.LOW_VALUE_ALARM, 30, 25, 35)]
        public void MeterAxisMarksAlarmRangeInAlarmColour(int type, double limit, double inside, double outside)
        {
            // Per the comment above: the dial runs from 180 to 0 degrees over values 0..100, with
            // a radius of 0.8.
            RTMeterCoordinates frame = new RTMeterCoordinates(180, 180, 0, 100, false, 0.8);
            frame.SetGraphBorderDiagonal(0.1, 0.1, 0.9, 0.9);
            RTProcessVar pv = new RTProcessVar("T", Attrib);
            pv.AddAlarm(new RTAlarm(type, limit) { AlarmSymbolColor = Color.Red });
            pv.SetCurrentValue(50);
            RTMeterNeedleIndicator needle = new RTMeterNeedleIndicator(frame, pv);
            RTMeterAxis axis = new RTMeterAxis(frame, needle);
            axis.SetAxisTickSpace(10);
            // The needle and the axis refer to each other, and both are added to the view.
            needle.MeterAxis = axis;
            using (ChartView view = new ChartView { Size = new Size(300, 300), BackColor = Color.White })
            using (Bitmap bmp = new Bitmap(300, 300))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                view.AddChartObject(needle);
                view.AddChartObject(axis);
                axis.ShowAlarms = true;
                view.Draw(g);
                // The arc radius in device pixels less 4 puts the sample point halfway into the 8
                // px ticks, where the alarm band is drawn.
                double rd = frame.ConvertRadius(ChartObj.DEV_POS, frame.ArcRadius, ChartObj.PHYS_POS) - 4;
                Point2D c = frame.ConvertCoord(ChartObj.DEV_POS, new Point2D(0, 0), ChartObj.PHYS_POS);
                // This reads the pixel for value v in polar form around the dial centre. The sine
                // term is subtracted because device y grows downward. For example, 85 maps to 180
                // - 1.8 * 85 = 27 degrees.
                Func<double, int> at = v => bmp.GetPixel((int)Math.Round(c.X + rd * Math.Cos(frame.ValueToDegrees(v) * Math.PI / 180)),
                    (int)Math.Round(c.Y - rd * Math.Sin(frame.ValueToDegrees(v) * Math.PI / 180))).ToArgb();
                Assert.Equal(Color.Red.ToArgb(), at(inside));
                Assert.NotEqual(Color.Red.ToArgb(), at(outside));
                // A redraw with ShowAlarms off must remove the band from the same point.
                axis.ShowAlarms = false;
                view.Draw(g);
                Assert.NotEqual(Color.Red.ToArgb(), at(inside));
            }
        }

        // A clone of a form control places and frames the same control: a 0.5 x 0.5 size in the
        // 240 x 80 plot area is a 120 x 40 frame, less the 3 px border each side, plus 2.
        [Fact]
        public void ClonedFormControlDrawsTheControl()
        {
            CartesianCoordinates scale = new CartesianCoordinates(0, 0, 1, 1);
            scale.SetGraphBorderDiagonal(0.1, 0.1, 0.9, 0.9);
            using (Button button = new Button())
            using (ChartView view = new ChartView { Size = new Size(300, 100) })
            using (Graphics g = Graphics.FromImage(new Bitmap(300, 100)))
            {
                RTFormControl control = new RTFormControl(scale, button, Attrib) { ControlSize = new Dimension(0.5, 0.5) };
                control.SetLocation(0.2, 0.8);
                // Only the clone is added to the view, yet the button's parent becomes the view,
                // so the clone uses the same Button object.
                view.AddChartObject((RTFormControl)control.Clone());
                view.Draw(g);
                Assert.Same(view, button.Parent);
                // 0.5 * 240 = 120 and 0.5 * 80 = 40, each less 6 for the two 3 px borders, plus 2.
                Assert.Equal(new Size(116, 36), button.Size);
            }
        }

        /// <summary>
        /// Control's OnMouseDown, OnClick and OnMouseUp are protected, so reflection calls them
        /// directly. With no steps given, Press runs a full press in that order.
        /// </summary>
        internal static void Press(Control c, params string[] steps)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
            // OnClick takes plain EventArgs; the mouse handlers take the left-button event at (2,
            // 2).
            foreach (string m in steps.Length > 0 ? steps : new[] { "OnMouseDown", "OnClick", "OnMouseUp" })
                typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m == "OnClick" ? EventArgs.Empty : e });
        }

        // A toggle flips on each press and keeps its state; a momentary one is checked while held
        // and unchecked on release.
        [Theory]
        [InlineData(RTControlButton.BUTTON_TOGGLE, true, true, false)]
        [InlineData(RTControlButton.BUTTON_MOMENTARY, true, false, false)]
        public void ControlButtonClickActsByKind(int kind, bool whileHeld, bool afterFirst, bool afterSecond)
        {
            using (RTControlButton b = new RTControlButton(kind))
            {
                // After mouse down, both kinds are checked. A toggle stays checked after click and
                // release, and a second full press unchecks it. A momentary button is unchecked
                // once released.
                Press(b, "OnMouseDown");
                Assert.Equal(whileHeld, b.ButtonChecked);
                Press(b, "OnClick", "OnMouseUp");
                Assert.Equal(afterFirst, b.ButtonChecked);
                Press(b);
                Assert.Equal(afterSecond, b.ButtonChecked);
            }
        }

        // The polygraph's Start/Stop/Reset/Pause row: checking one selection button unchecks the other.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SelectionButtonsInGridCheckOneAtATime(bool gridded)
        {
            RTControlButton start = new RTControlButton(RTControlButton.BUTTON_SELECTION), stop = new RTControlButton(RTControlButton.BUTTON_SELECTION);
            RTControlButton reset = new RTControlButton(RTControlButton.BUTTON_MOMENTARY), pause = new RTControlButton(RTControlButton.BUTTON_TOGGLE);
            start.ButtonChecked = true;
            ArrayList buttons = new ArrayList { start, stop, reset, pause };
            // The grid is built but not kept or drawn, so construction alone must tie the two
            // selection buttons together.
            if (gridded) new RTFormControlGrid(new CartesianCoordinates(0, 0, 1, 1), null, buttons, 4, 1, Attrib);
            else new RTFormControlGrid(new CartesianCoordinates(0, 0, 1, 1), null, buttons, Attrib);
            Press(stop);
            Assert.Equal(new[] { false, true }, new[] { start.ButtonChecked, stop.ButtonChecked });
            Press(pause);
            Press(start);
            // Pressing start unchecks stop. Pause is a toggle, so it keeps the checked state from
            // its own press.
            Assert.Equal(new[] { true, false, true }, new[] { start.ButtonChecked, stop.ButtonChecked, pause.ButtonChecked });
        }
    }
}
