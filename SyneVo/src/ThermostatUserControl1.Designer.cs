using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SyneVo;
using com.ixnerel.rtgraphnet6;
using com.ixnerel.chart2dnet6;

namespace SyneVo
{
    partial class ThermostatUserControl1
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ThermostatUserControl1
            // 
            this.Name = "ThermostatUserControl1";
            this.Size = new System.Drawing.Size(536, 672);
        }

        #endregion

        private System.Windows.Forms.Timer timer1;
    }
}
