namespace SyneVo
{
    using System.ComponentModel;
    using System.Windows.Forms;
	using com.ixnerel.chart2dnet6;
    using com.ixnerel.rtgraphnet6;
	using System.Drawing.Drawing2D;

	using System.Drawing.Imaging;

	/// <summary>
	/// Temperature, pressure, and wind speed Control
	/// </summary>
	public class WeatherStationControl1 : SyneVo.WeatherStationUserControl1
	{
		/// <summary>
		/// This class adds no components of its own. All gauges come from
		/// WeatherStationUserControl1.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public WeatherStationControl1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the container created here is disposed. The base class disposes its own
            // resources via base.Dispose.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // 
            // WeatherStationControl1
            // 

		}

	}
}
