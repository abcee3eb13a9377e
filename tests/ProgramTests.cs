using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.ixnerel.chart2dnet6;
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
                    Assert.Equal(screen.GetType().GetMethod("SaveAsFile") != null, saveAs.Enabled);
                }
                form.Close();
            }
        }
    }
}
