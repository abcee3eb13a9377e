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
            Type[] screens = { typeof(MiniscopeControl1), typeof(PIDControlTunerControl1), typeof(PolygraphUserControl1),
                typeof(ProcessMonitoringUserControl1), typeof(ScrollApplicationUserControl1), typeof(TreadmillControl1),
                typeof(HomeAutomationUserControl1), typeof(WeatherStationControl1) };
            using (Form1 form = new Form1 { StartPosition = FormStartPosition.Manual, Location = new Point(-4000, -4000) })
            {
                form.Show();
                for (int i = 0; i < 5; i++)
                    Application.DoEvents();
                TabControl tabs = form.Controls.OfType<TabControl>().Single();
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
                    tabs.SelectedIndex = i;
                    Application.DoEvents();
                    // The home automation screen saves the gauge last worked in.
                    Assert.Equal(screen.GetType().GetMethod("SaveAsFile") != null || screen is HomeAutomationUserControl1, saveAs.Enabled);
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
                tuner.InitializeGraph(500);
                monitor.InitializeGraph(500);
                foreach (ChartView screen in new ChartView[] { tuner, monitor })
                {
                    RTPlot[] bars = screen.GetChartObjectsArrayList().OfType<RTPlot>()
                        .Where(p => p is RTBarIndicator || p is RTMultiBarIndicator).ToArray();
                    Assert.Contains(bars, p => p is RTMultiBarIndicator);
                    Assert.All(bars, bar => Assert.Single(bar.PanelMeterList.OfType<RTAlarmPanelMeter>()));
                }
            }
        }

        [Fact]
        public void TreadmillReadoutsShowWhatTheirSlidersSet()
        {
            using (TreadmillControl1 treadmill = new TreadmillControl1())
            {
                treadmill.InitializeGraph(500);
                RTFormControlPanelMeter[] sliders = treadmill.GetChartObjectsArrayList().OfType<RTFormControlPanelMeter>()
                    .Where(m => ((RTFormControl)m.FormControlList[0]).FormControl is RTControlTrackBar).ToArray();
                Assert.Equal(2, sliders.Length);
                foreach (RTFormControlPanelMeter slider in sliders)
                {
                    RTControlTrackBar bar = (RTControlTrackBar)((RTFormControl)slider.FormControlList[0]).FormControl;
                    bar.RTValue = 7.0;
                    RTNumericPanelMeter readout = slider.PanelMeterList.OfType<RTNumericPanelMeter>().Single();
                    Assert.Equal(7.0, readout.RTDataSource.CurrentValue);
                    Assert.Same(slider.RTDataSource, slider.PanelMeterList.OfType<RTStringPanelMeter>().Single().RTDataSource);
                    // As the user moves it: the thumb takes the value, the control raises Scroll, then repaints.
                    bar.Value = 9;
                    typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
                    using (Bitmap image = new Bitmap(bar.Width, bar.Height))
                        bar.DrawToBitmap(image, new Rectangle(0, 0, bar.Width, bar.Height));
                    Assert.Equal(9, bar.Value);
                }
            }
        }
    }
}
