/*
 * Builds a home-automation panel from four thermostat controls, one water heater control and one
 * solar panel control, which the designer code creates and lays out. The constructor runs
 * InitializeComponent first, then calls InitializeGraph(500) on each child and replaces the
 * designer's titles and setpoints, since the designer gives all four thermostats "Zone 1" and 70.
 * Dispose releases the components container before disposing the base control.
 */
using System.ComponentModel;
using System.Windows.Forms;
//MAIN_WEB_FILE_IGNORE_BEGIN
using com.ixnerel.chart2dnet6;
//MAIN_WEB_FILE_IGNORE_END
using com.ixnerel.rtgraphnet6;

namespace SyneVo
{
    //******************************************************************************
    //** HomeAutomationUserControl1Class
    //******************************************************************************
    public partial class HomeAutomationUserControl1 : UserControl
    {
        //******************************************************************************
        //** Public Fields
        //******************************************************************************
        public ThermostatUserControl1 thermostatUserControl11;

        //******************************************************************************
        //** Private Fields
        //******************************************************************************
        private ThermostatUserControl1 thermostatUserControl12;
        private ThermostatUserControl1 thermostatUserControl13;
        private ThermostatUserControl1 thermostatUserControl14;
        private WaterHeaterUserControl1 waterHeaterUserControl11;
        /// <summary>
        /// This field and thermostatUserControl11 are public, so outside code can reach those two
        /// children directly.
        /// </summary>
        public SolarPanelUserControl1 solarPanelUserControl11;
        private System.ComponentModel.Container components = null;

        //******************************************************************************
        //** Constructor: HomeAutomationUserControl1Class
        //******************************************************************************
        public HomeAutomationUserControl1()
        {
            // Must come first, because it creates the child controls that the following lines
            // dereference.
            InitializeComponent();

            // Every child gets the same argument of 500; the four zones then get setpoints of 70,
            // 80, 60 and 65.
            thermostatUserControl11.InitializeGraph(500);
            thermostatUserControl11.ThermostatTitle = "Zone 1";
            thermostatUserControl11.TemperatureSetpointValue = 70;
            thermostatUserControl12.InitializeGraph(500);
            thermostatUserControl12.ThermostatTitle = "Zone 2";
            thermostatUserControl12.TemperatureSetpointValue = 80;
            thermostatUserControl13.InitializeGraph(500);
            thermostatUserControl13.ThermostatTitle = "Zone 3";
            thermostatUserControl13.TemperatureSetpointValue = 60;
            thermostatUserControl14.InitializeGraph(500);
            thermostatUserControl14.ThermostatTitle = "Zone 4";
            thermostatUserControl14.TemperatureSetpointValue = 65;
            waterHeaterUserControl11.InitializeGraph(500);
            waterHeaterUserControl11.WaterHeaterTitle = "Water Heater";
            waterHeaterUserControl11.TemperatureSetpointValue = 110;
            // The solar panel gets no title or setpoint here, so its designer settings stand.
            solarPanelUserControl11.InitializeGraph(500);
        }

        protected override void Dispose(bool disposing)
        {
            // Dispose skips components when it is null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
