using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;

namespace SyneVo
{
    partial class HomeAutomationUserControl1
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.thermostatUserControl11 = new SyneVo.ThermostatUserControl1();
            this.thermostatUserControl12 = new SyneVo.ThermostatUserControl1();
            this.thermostatUserControl13 = new SyneVo.ThermostatUserControl1();
            this.thermostatUserControl14 = new SyneVo.ThermostatUserControl1();
            this.waterHeaterUserControl11 = new SyneVo.WaterHeaterUserControl1();
            this.solarPanelUserControl11 = new SyneVo.SolarPanelUserControl1();
            this.SuspendLayout();
            // 
            // thermostatUserControl11
            // 
            this.thermostatUserControl11.BackgroundDrawEnable = true;
            this.thermostatUserControl11.Location = new System.Drawing.Point(16, 16);
            this.thermostatUserControl11.Name = "thermostatUserControl11";
            this.thermostatUserControl11.RenderingMode = nGraphicsRenderingModes.nGraphicsRenderingModes_GDI;
            this.thermostatUserControl11.ResizeMode = RTGraphZOrderListClass.RTGraphLayoutResizeModesEnum.ResizeMode1_Normal;
            this.thermostatUserControl11.Size = new System.Drawing.Size(200, 200);
            this.thermostatUserControl11.TabIndex = 0;
            this.thermostatUserControl11.TemperatureSetpointValue = 70D;
            this.thermostatUserControl11.ThermostatTitle = "Zone 1";
            this.thermostatUserControl11.ZOrderSortEnable = true;
            // 
            // thermostatUserControl12
            // 
            this.thermostatUserControl12.BackgroundDrawEnable = true;
            this.thermostatUserControl12.Location = new System.Drawing.Point(232, 16);
            this.thermostatUserControl12.Name = "thermostatUserControl12";
            this.thermostatUserControl12.RenderingMode = nGraphicsRenderingModes.nGraphicsRenderingModes_GDI;
            this.thermostatUserControl12.ResizeMode = RTGraphZOrderListClass.RTGraphLayoutResizeModesEnum.ResizeMode1_Normal;
            this.thermostatUserControl12.Size = new System.Drawing.Size(200, 200);
            this.thermostatUserControl12.TabIndex = 1;
            this.thermostatUserControl12.TemperatureSetpointValue = 70D;
            this.thermostatUserControl12.ThermostatTitle = "Zone 1";
            this.thermostatUserControl12.ZOrderSortEnable = true;
            // 
            // thermostatUserControl13
            // 
            this.thermostatUserControl13.BackgroundDrawEnable = true;
            this.thermostatUserControl13.Location = new System.Drawing.Point(448, 16);
            this.thermostatUserControl13.Name = "thermostatUserControl13";
            this.thermostatUserControl13.RenderingMode = nGraphicsRenderingModes.nGraphicsRenderingModes_GDI;
            this.thermostatUserControl13.ResizeMode = RTGraphZOrderListClass.RTGraphLayoutResizeModesEnum.ResizeMode1_Normal;
            this.thermostatUserControl13.Size = new System.Drawing.Size(200, 200);
            this.thermostatUserControl13.TabIndex = 2;
            this.thermostatUserControl13.TemperatureSetpointValue = 70D;
            this.thermostatUserControl13.ThermostatTitle = "Zone 1";
            this.thermostatUserControl13.ZOrderSortEnable = true;
            // 
            // thermostatUserControl14
            // 
            this.thermostatUserControl14.BackgroundDrawEnable = true;
            this.thermostatUserControl14.Location = new System.Drawing.Point(664, 16);
            this.thermostatUserControl14.Name = "thermostatUserControl14";
            this.thermostatUserControl14.RenderingMode = nGraphicsRenderingModes.nGraphicsRenderingModes_GDI;
            this.thermostatUserControl14.ResizeMode = RTGraphZOrderListClass.RTGraphLayoutResizeModesEnum.ResizeMode1_Normal;
            this.thermostatUserControl14.Size = new System.Drawing.Size(200, 200);
            this.thermostatUserControl14.TabIndex = 3;
            this.thermostatUserControl14.TemperatureSetpointValue = 70D;
            this.thermostatUserControl14.ThermostatTitle = "Zone 1";
            this.thermostatUserControl14.ZOrderSortEnable = true;
            // 
            // waterHeaterUserControl11
            // 
            this.waterHeaterUserControl11.BackgroundDrawEnable = true;
            this.waterHeaterUserControl11.Location = new System.Drawing.Point(8, 248);
            this.waterHeaterUserControl11.Name = "waterHeaterUserControl11";
            this.waterHeaterUserControl11.RenderingMode = nGraphicsRenderingModes.nGraphicsRenderingModes_GDI;
            this.waterHeaterUserControl11.ResizeMode = RTGraphZOrderListClass.RTGraphLayoutResizeModesEnum.ResizeMode1_Normal;
            this.waterHeaterUserControl11.Size = new System.Drawing.Size(344, 240);
            this.waterHeaterUserControl11.TabIndex = 4;
            this.waterHeaterUserControl11.TemperatureSetpointValue = 110D;
            this.waterHeaterUserControl11.WaterHeaterTitle = "Zone 1";
            this.waterHeaterUserControl11.ZOrderSortEnable = true;
            // 
            // solarPanelUserControl11
            // 
            this.solarPanelUserControl11.BackgroundDrawEnable = true;
            this.solarPanelUserControl11.Location = new System.Drawing.Point(368, 248);
            this.solarPanelUserControl11.Name = "solarPanelUserControl11";
            this.solarPanelUserControl11.RenderingMode = nGraphicsRenderingModes.nGraphicsRenderingModes_GDI;
            this.solarPanelUserControl11.ResizeMode = RTGraphZOrderListClass.RTGraphLayoutResizeModesEnum.ResizeMode1_Normal;
            this.solarPanelUserControl11.Size = new System.Drawing.Size(496, 240);
            this.solarPanelUserControl11.TabIndex = 5;
            this.solarPanelUserControl11.ZOrderSortEnable = true;
            // 
            // HomeAutomationUserControl1
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.solarPanelUserControl11,
            this.waterHeaterUserControl11,
            this.thermostatUserControl14,
            this.thermostatUserControl13,
            this.thermostatUserControl12,
            this.thermostatUserControl11});
            this.Name = "HomeAutomationUserControl1";
            this.Size = new System.Drawing.Size(1048, 656);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
