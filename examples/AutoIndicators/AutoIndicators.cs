using System;
using System.Drawing;
using System.Windows.Forms;

using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;

namespace AutoIndicators
{
    /// <summary>
    /// Shows each of the library's seven auto indicators on one form and feeds them from a timer,
    /// every 200 ms: the dial an altitude, the meter and the panel meter one reading each, the
    /// clock the time of day, the multi-bar four tank levels and the two scroll graphs two
    /// channels each.
    /// </summary>
    public class Form1 : Form
    {
        RTAutoDialIndicator dialIndicator = new RTAutoDialIndicator();
        RTAutoMeterIndicator meterIndicator = new RTAutoMeterIndicator();
        RTAutoClockIndicator clockIndicator = new RTAutoClockIndicator();
        RTAutoMultiBarIndicator multiBarIndicator = new RTAutoMultiBarIndicator();
        RTAutoPanelMeterIndicator panelMeterIndicator = new RTAutoPanelMeterIndicator();
        RTAutoScrollGraph scrollGraph = new RTAutoScrollGraph();
        RTAutoVerticalScrollGraph verticalScrollGraph = new RTAutoVerticalScrollGraph();
        Timer timer1 = new Timer();
        double t = 0;

        public Form1()
        {
            Text = "Auto indicators";
            ClientSize = new Size(1000, 620);

            // The meters take their radii from the size they have when FormatOptions runs, so
            // each control is sized before its format is chosen.
            dialIndicator.Bounds = new Rectangle(10, 10, 240, 240);
            dialIndicator.GraphFormat = 2;          // three needles: ones, hundreds, thousands of feet
            dialIndicator.InitStrings("Altitude", "Feet");

            meterIndicator.Bounds = new Rectangle(260, 10, 240, 240);
            meterIndicator.GraphFormat = 0;
            meterIndicator.InitStrings("Temp", "Deg. F");

            clockIndicator.Bounds = new Rectangle(510, 10, 240, 240);
            clockIndicator.GraphFormat = 1;         // with the time and date readouts
            clockIndicator.InitStrings("Local", "Time");

            panelMeterIndicator.Bounds = new Rectangle(760, 10, 230, 240);
            panelMeterIndicator.InitStrings("Flow", "GPM");

            multiBarIndicator.Bounds = new Rectangle(10, 260, 330, 350);
            multiBarIndicator.InitMultiBarIndicator(ChartObj.VERT_DIR, 1, Color.SteelBlue, 4);
            multiBarIndicator.InitStrings("Tanks", "Gal.", new string[] { "T1", "T2", "T3", "T4" });
            multiBarIndicator.InitColors(new Color[] { Color.SteelBlue, Color.SeaGreen, Color.Orange, Color.Purple });

            // Plot type 1 draws a line.
            scrollGraph.Bounds = new Rectangle(350, 260, 400, 350);
            scrollGraph.InitSimpleRTPlotObject(1, Color.Red, "Pressure");
            scrollGraph.AddRTPlotObject(1, Color.Blue, "Level");
            scrollGraph.InitStrings("Scroll graph", "Elapsed time", "Value");

            verticalScrollGraph.Bounds = new Rectangle(760, 260, 230, 350);
            verticalScrollGraph.InitSimpleRTPlotObject(1, Color.Red, "Pressure");
            verticalScrollGraph.AddRTPlotObject(1, Color.Blue, "Level");
            verticalScrollGraph.InitStrings("Vertical");

            Controls.AddRange(new Control[] { dialIndicator, meterIndicator, clockIndicator, panelMeterIndicator,
                multiBarIndicator, scrollGraph, verticalScrollGraph });

            timer1.Interval = 200;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            t += 0.05;
            dialIndicator.UpdateDial(5000 + 4000 * Math.Sin(t / 4), true);
            meterIndicator.UpdateMeter(50 + 40 * Math.Sin(t), true);
            clockIndicator.UpdateClock(DateTime.Now, true);
            panelMeterIndicator.UpdatePanelMeter(50 + 40 * Math.Cos(t), true);
            multiBarIndicator.UpdateMultiBarGraph(new double[] { 50 + 40 * Math.Sin(t), 50 + 40 * Math.Sin(t + 1),
                50 + 40 * Math.Sin(t + 2), 50 + 40 * Math.Sin(t + 3) }, true);
            double[] values = new double[] { 5 + 3 * Math.Sin(t), 5 + 2 * Math.Cos(2 * t) };
            scrollGraph.UpdateScrollGraph(values, true);
            verticalScrollGraph.UpdateScrollGraph(values, true);
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
