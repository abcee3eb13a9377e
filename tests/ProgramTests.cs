/*
 * Drives the demo application's screens as WinForms controls, with no shared state: each test
 * builds its own window or screen, initialises it, and disposes it. The main window is shown off
 * to one side so its tabs, charts and Save As menu entry can be checked as each tab is selected.
 * Single screens are initialised with InitializeGraph and then driven directly: buttons are
 * pressed through LibraryClassesTests.Press, private timer handlers are invoked by reflection, and
 * charts are drawn into bitmaps so pixels can be read.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;
using SyneVo;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainWindowHoldsEveryScreenBuilt()
        {
            // The order must match Form1's tab order: the i-th tab's first control is checked
            // against screens[i], and the tab count must equal this array's length.
            Type[] screens = { typeof(MiniscopeControl1), typeof(PIDControlTunerControl1), typeof(PolygraphUserControl1),
                typeof(ProcessMonitoringUserControl1), typeof(ScrollApplicationUserControl1), typeof(TreadmillControl1),
                typeof(HomeAutomationUserControl1), typeof(WeatherStationControl1) };
            // A manual position far into negative coordinates keeps the shown window away from the
            // usual desktop area while it still really shows, so handles and layout are created.
            using (Form1 form = new Form1 { StartPosition = FormStartPosition.Manual, Location = new Point(-4000, -4000) })
            {
                form.Show();
                // A few message-loop passes let the newly shown form handle its pending messages
                // before its controls are inspected.
                for (int i = 0; i < 5; i++)
                    Application.DoEvents();
                TabControl tabs = form.Controls.OfType<TabControl>().Single();
                // The first entry of the first menu's drop-down is taken to be Save As, so this
                // relies on that menu order.
                ToolStripItem saveAs = ((ToolStripMenuItem)form.Controls.OfType<MenuStrip>().Single().Items[0]).DropDownItems[0];
                Assert.Equal(screens.Length, tabs.TabPages.Count);
                for (int i = 0; i < screens.Length; i++)
                {
                    Control screen = tabs.TabPages[i].Controls[0];
                    Assert.IsType(screens[i], screen);
                    // The home automation screen holds its gauges, each a view of its own.
                    ChartView[] views = screen is ChartView ? new[] { (ChartView)screen } : screen.Controls.OfType<ChartView>().ToArray();
                    Assert.NotEmpty(views);
                    Assert.All(views, v => Assert.NotEmpty(v.GetChartObjectsArrayList()));
                    // Selecting the tab and pumping messages lets the form react to the change
                    // before the menu entry's Enabled state is read.
                    tabs.SelectedIndex = i;
                    Application.DoEvents();
                    // The home automation screen saves the gauge last worked in.
                    Assert.Equal(screen.GetType().GetMethod("SaveAsFile") != null || screen is HomeAutomationUserControl1, saveAs.Enabled);
                    // For the scroll screen, button1's rectangle is mapped through screen
                    // coordinates into the tab page's client space and must lie wholly inside the
                    // page, so the button is not cut off.
                    if (screen is ScrollApplicationUserControl1)
                    {
                        Control button = screen.Controls.Find("button1", false).Single();
                        Assert.True(tabs.TabPages[i].ClientRectangle.Contains(tabs.TabPages[i].RectangleToClient(button.RectangleToScreen(button.ClientRectangle))));
                    }
                }
                form.Close();
            }
        }
        [Fact]
        public void BarGraphsShowTheirAlarmState()
        {
            using (PIDControlTunerControl1 tuner = new PIDControlTunerControl1())
            using (ProcessMonitoringUserControl1 monitor = new ProcessMonitoringUserControl1())
            {
                // Both screens need InitializeGraph before their chart objects exist to be
                // searched.
                tuner.InitializeGraph(500);
                monitor.InitializeGraph(500);
                foreach (ChartView screen in new ChartView[] { tuner, monitor })
                {
                    // Single and multi bar indicators are both collected; each must carry exactly
                    // one alarm panel meter, and each screen must have at least one multi bar.
                    RTPlot[] bars = screen.GetChartObjectsArrayList().OfType<RTPlot>()
                        .Where(p => p is RTBarIndicator || p is RTMultiBarIndicator).ToArray();
                    Assert.Contains(bars, p => p is RTMultiBarIndicator);
                    Assert.All(bars, bar => Assert.Single(bar.PanelMeterList.OfType<RTAlarmPanelMeter>()));
                }
                // A bar at zero is in its low alarm: its alarm box is filled in the alarm colour, not
                // just rimmed with it.
                RTBarIndicator first = tuner.GetChartObjectsArrayList().OfType<RTBarIndicator>().First();
                first.RTDataSource.SetCurrentValue(0);
                // The view is sized to the bitmap before drawing, so the alarm box rectangle read
                // after Draw lines up with the bitmap's pixels.
                tuner.Size = new Size(1064, 720);
                using (Bitmap bmp = new Bitmap(1064, 720))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    tuner.Draw(g);
                    Rectangle box = Rectangle.Round(first.PanelMeterList.OfType<RTAlarmPanelMeter>().Single().PanelMeterRectangle.GetRectangleF());
                    int filled = 0, text = 0;
                    // Only exact matches are counted, exact blue as fill and exact black as text;
                    // blended edge pixels count as neither.
                    for (int x = box.Left; x < box.Right; x++)
                        for (int y = box.Top; y < box.Bottom; y++)
                            if (bmp.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb())
                                filled++;
                            else if (bmp.GetPixel(x, y).ToArgb() == Color.Black.ToArgb())
                                text++;
                    // More than half the box must be blue: for a 100 by 20 box that is over 1000
                    // pixels.
                    Assert.True(filled > box.Width * box.Height / 2, filled + " of " + box.Width * box.Height);
                    // On the alarm fill the text takes the contrast colour.
                    Assert.True(text > 20, text + " contrast pixels");
                }
            }
        }

        // In manual mode a loop is driven by the output slider, and the slider keeps what the user set.
        [Fact]
        public void PidLoopsInManualModeTakeTheOutputSlider()
        {
            using (PIDControlTunerControl1 tuner = new PIDControlTunerControl1())
            using (ProcessMonitoringUserControl1 monitor = new ProcessMonitoringUserControl1())
            {
                tuner.InitializeGraph(500);
                monitor.InitializeGraph(500);
                foreach (ChartView screen in new ChartView[] { tuner, monitor })
                {
                    // Private members are looked up on the type that declares them, because
                    // reflection on a derived type does not return its base class's private
                    // methods.
                    Type type = screen is ProcessMonitoringUserControl1 ? typeof(ProcessMonitoringUserControl1) : typeof(PIDControlTunerUserControl1);
                    // Every form control grid is flattened into the WinForms controls its cells
                    // wrap.
                    Control[] cells = screen.GetChartObjectsArrayList().OfType<RTFormControlGrid>()
                        .SelectMany(g => g.FormControlTemplate.FormControlList.Cast<RTFormControl>()).Select(c => c.FormControl).ToArray();
                    RTControlButton[] buttons = cells.OfType<RTControlButton>().ToArray();
                    // Start is pressed before Manual; buttons are picked by their unchecked text.
                    LibraryClassesTests.Press(buttons.Single(b => b.ButtonUncheckedText == "Start"), "OnClick");
                    LibraryClassesTests.Press(buttons.Single(b => b.ButtonUncheckedText.StartsWith("Manual")), "OnClick");
                    // The last track bar is taken as the output slider, so this relies on the
                    // grids' cell order.
                    RTControlTrackBar output = cells.OfType<RTControlTrackBar>().Last();
                    output.RTValue = 300;
                    // Three ticks are run by calling the private timer handler directly with a
                    // null sender instead of waiting on a real timer.
                    for (int i = 0; i < 3; i++)
                        type.GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, EventArgs.Empty });
                    // The private ControlOutputs array's first process variable must carry the
                    // slider's value after the ticks.
                    RTProcessVar[] outputs = (RTProcessVar[])type.GetField("ControlOutputs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                    Assert.Equal(300, output.RTValue);
                    Assert.Equal(300, outputs[0].CurrentValue);
                }
            }
        }

        /// <summary>
        /// Returns the WinForms control wrapped by the form control at index in the grid's list.
        /// </summary>
        static Control Cell(RTFormControlGrid grid, int index)
        {
            return ((RTFormControl)grid.FormControlTemplate.FormControlList[index]).FormControl;
        }

        // After a new time base has rescaled the time axis, a range button keeps the right-hand
        // Y axis on the plot's right edge.
        [Fact]
        public void MiniscopeRangeKeepsTheRightAxisOnTheEdge()
        {
            using (MiniscopeControl1 scope = new MiniscopeControl1 { Size = new Size(1064, 720) })
            using (Bitmap bmp = new Bitmap(1064, 720))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                scope.InitializeGraph(500);
                RTFormControlGrid[] grids = scope.GetChartObjectsArrayList().OfType<RTFormControlGrid>().ToArray();
                LinearAxis[] axes = scope.GetChartObjectsArrayList().OfType<LinearAxis>().ToArray();
                // Cell 2 of the second grid is pressed first, then one timer tick and a draw lay
                // the chart out before the range button, cell 13 of the first grid, is pressed.
                LibraryClassesTests.Press(Cell(grids[1], 2), "OnClick");
                typeof(MiniScopeUserControl1).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scope, new object[] { null, EventArgs.Empty });
                scope.Draw(g);
                LibraryClassesTests.Press(Cell(grids[0], 13), "OnClick");
                // The fourth axis must span to 1.0 and cross at the first axis's maximum, the
                // plot's right edge.
                Assert.Equal(1.0, axes[3].AxisMax);
                Assert.Equal(axes[0].AxisMax, axes[3].AxisIntercept);
            }
        }

        // After Stop, a value typed into the Temp 2 row reaches Temp 2's point of that time step,
        // which is stamped a little after the step's time in the table.
        [Fact]
        public void ScrollApplicationTableEditReachesTheChart()
        {
            using (ScrollApplicationUserControl1 app = new ScrollApplicationUserControl1 { Size = new Size(1064, 720) })
            {
                app.InitializeGraph();
                RTProcessVar[] temps = app.GetChartObjectsArrayList().OfType<RTSimpleSingleValuePlot>().Select(p => p.RTDataSource).ToArray();
                // Starting from Temp 1's current stamp, 20 samples one second apart are added,
                // Temp 2's each 2 ms after Temp 1's.
                double t = temps[0].TimeStamp;
                for (int i = 1; i <= 20; i++)
                {
                    temps[0].SetCurrentValue(t + 1000 * i, 100);
                    temps[1].SetCurrentValue(t + 1000 * i + 2, 100);
                }
                LibraryClassesTests.Press(app.Controls.Find("button1", false).Single(), "OnClick");
                RTProcessVarViewer table = app.Controls.OfType<RTProcessVarViewer>().Single();
                // The Temp 2 row (the third of three) in the last, newest column.
                int w = table.ClientSize.Width - table.Controls.OfType<VScrollBar>().Single().Width;
                int h = table.ClientSize.Height - table.Controls.OfType<HScrollBar>().Single().Height;
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, w - 5, h * 5 / 6, 0) });
                // The single text box is the cell editor; CloseEdit(true) commits its text.
                table.Controls.OfType<TextBox>().Single().Text = "42";
                table.CloseEdit(true);
                SimpleDataset trace = temps[1].ProcessVarDataset;
                // The edit must land on Temp 2's newest point, not Temp 1's.
                Assert.Equal(42, trace.GetYDataValue(trace.NumberDatapoints - 1));
            }
        }

        // Hours of simulated weather keep each needle on its dial.
        [Fact]
        public void WeatherValuesStayOnTheirDials()
        {
            using (WeatherStationControl1 station = new WeatherStationControl1())
            {
                station.InitializeGraph(500);
                // The private InitializeData on the base screen type is invoked as one simulation
                // step, 20000 times in all.
                MethodInfo step = typeof(WeatherStationUserControl1).GetMethod("InitializeData", BindingFlags.NonPublic | BindingFlags.Instance);
                RTProcessVar[] values = station.GetChartObjectsArrayList().OfType<RTMeterNeedleIndicator>().Select(n => n.RTDataSource).ToArray();
                // Exactly three needles are expected, one process variable each.
                Assert.Equal(3, values.Length);
                for (int i = 0; i < 20000; i++)
                {
                    step.Invoke(station, null);
                    foreach (RTProcessVar pv in values)
                        Assert.InRange(pv.CurrentValue, pv.DefaultMinimumDisplayValue, pv.DefaultMaximumDisplayValue);
                }
            }
        }

        [Fact]
        public void TreadmillReadoutsShowWhatTheirSlidersSet()
        {
            using (TreadmillControl1 treadmill = new TreadmillControl1())
            {
                treadmill.InitializeGraph(500);
                // Only panel meters whose first form control is a track bar are taken; two are
                // expected.
                RTFormControlPanelMeter[] sliders = treadmill.GetChartObjectsArrayList().OfType<RTFormControlPanelMeter>()
                    .Where(m => ((RTFormControl)m.FormControlList[0]).FormControl is RTControlTrackBar).ToArray();
                Assert.Equal(2, sliders.Length);
                foreach (RTFormControlPanelMeter slider in sliders)
                {
                    RTControlTrackBar bar = (RTControlTrackBar)((RTFormControl)slider.FormControlList[0]).FormControl;
                    // Setting RTValue must reach the process variable behind the numeric readout
                    // at once.
                    bar.RTValue = 7.0;
                    RTNumericPanelMeter readout = slider.PanelMeterList.OfType<RTNumericPanelMeter>().Single();
                    Assert.Equal(7.0, readout.RTDataSource.CurrentValue);
                    // The string readout must share the very same process variable as the slider.
                    Assert.Same(slider.RTDataSource, slider.PanelMeterList.OfType<RTStringPanelMeter>().Single().RTDataSource);
                    // As the user moves it: the thumb takes the value, the control raises Scroll, then repaints.
                    bar.Value = 9;
                    // OnScroll is protected, so it is reached through reflection on TrackBar.
                    typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
                    // Drawing to a bitmap forces a paint, after which the thumb must still sit at
                    // 9.
                    using (Bitmap image = new Bitmap(bar.Width, bar.Height))
                        bar.DrawToBitmap(image, new Rectangle(0, 0, bar.Width, bar.Height));
                    Assert.Equal(9, bar.Value);
                }
            }
        }
    }
}
