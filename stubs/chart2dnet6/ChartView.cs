// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A control holding a display list of chart objects and painting them, double-buffered,
    /// in ZOrder. Before an object draws, the view makes itself the object's ChartObjComponent
    /// and gives the object's transform its client size.
    /// </summary>
    public class ChartView : UserControl
    {
        internal ArrayList chartObjectsList = new ArrayList();
        internal bool backgroundDrawEnable = true;
        internal bool zOrderSortEnable = true;
        internal RTGraphZOrderListClass.RTGraphLayoutResizeModesEnum resizeMode = RTGraphZOrderListClass.RTGraphLayoutResizeModesEnum.ResizeMode1_Normal;
        internal SmoothingMode smoothingMode = SmoothingMode.AntiAlias;
        internal nGraphicsRenderingModes renderingMode = nGraphicsRenderingModes.nGraphicsRenderingModes_GDI;

        /// <summary>Names handed to AddDLL (the licence hook of trial builds).</summary>
        internal static ArrayList registeredDLLs = new ArrayList();

        public ChartView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The display list itself.</summary>
        public ArrayList GetChartObjectsArrayList() { return chartObjectsList; }

        /// <summary>
        /// Adds an object to the display list and makes this view its ChartObjComponent; an
        /// object that owns internal objects or controls (CompositeGraphObj) adds them now.
        /// </summary>
        public void AddChartObject(GraphObj obj)
        {
            if (obj == null)
                return;
            chartObjectsList.Add(obj);
            obj.ChartObjComponent = this;
            if (obj.CompositeGraphObj)
                obj.AddInternalObjects();
        }

        /// <summary>Records the name; only trial builds call it.</summary>
        public static void AddDLL(string name)
        {
            registeredDLLs.Add(name);
        }

        /// <summary>
        /// Renders the view on g2: the background in BackColor (when BackgroundDrawEnable), then
        /// every object of the display list in ZOrder (insertion order among equals, or plain
        /// insertion order when ZOrderSortEnable is off).
        /// </summary>
        public virtual void Draw(Graphics g2)
        {
            Size size = ClientSize;
            WorkingCoordinates.currentViewSize = size;
            if (backgroundDrawEnable)
                g2.Clear(BackColor);
            g2.SmoothingMode = smoothingMode;
            IEnumerable<GraphObj> objects = chartObjectsList.Cast<GraphObj>();
            if (zOrderSortEnable)
                objects = objects.OrderBy(o => o.ZOrder);
            objects = objects.ToList();
            foreach (GraphObj obj in objects)
            {
                obj.ChartObjComponent = this;
                if (obj.ChartObjScale != null)
                {
                    obj.ChartObjScale.SetViewSize(size.Width, size.Height);
                    obj.ChartObjScale.currentGraphics = g2;
                }
                g2.ResetClip();
                g2.ResetTransform();
                obj.Draw(g2);
            }
            g2.ResetClip();
            g2.ResetTransform();
            // g2 may be disposed once this returns (off-screen renders), so no transform keeps it.
            foreach (GraphObj obj in objects)
                if (obj.ChartObjScale != null)
                    obj.ChartObjScale.currentGraphics = null;
        }

        /// <summary>
        /// Renders the view once into an off-screen bitmap, so that sizes and bounding boxes
        /// measured while drawing are known before layout.
        /// </summary>
        public void PreRender()
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height)))
            using (Graphics g = Graphics.FromImage(bmp))
                Draw(g);
        }

        public void ResetChartObjectList()
        {
            chartObjectsList.Clear();
        }

        public void SetMinimumSize(Size sz)
        {
            MinimumSize = sz;
        }

        /// <summary>Has the view painted again with the current data.</summary>
        public void UpdateDraw()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        /// <summary>Draw paints the background itself (see BackgroundDrawEnable).</summary>
        protected override void OnPaintBackground(PaintEventArgs e) { }

        /// <summary>Whether the view fills itself with BackColor before drawing its objects.</summary>
        public bool BackgroundDrawEnable
        {
            get { return backgroundDrawEnable; }
            set { backgroundDrawEnable = value; }
        }

        /// <summary>True only while the control is hosted by the Windows Forms designer.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime || (Site != null && Site.DesignMode); }
        }

        /// <summary>Whether the objects are drawn in ZOrder rather than in the order they were added.</summary>
        public bool ZOrderSortEnable
        {
            get { return zOrderSortEnable; }
            set { zOrderSortEnable = value; }
        }

        /// <summary>How the objects follow a change of size; there is one mode, the objects' own layout.</summary>
        public RTGraphZOrderListClass.RTGraphLayoutResizeModesEnum ResizeMode
        {
            get { return resizeMode; }
            set { resizeMode = value; }
        }

        /// <summary>Smoothing used when the view renders.</summary>
        public SmoothingMode SmoothingMode
        {
            get { return smoothingMode; }
            set { smoothingMode = value; }
        }

        /// <summary>How the view renders; GDI+ is the one mode.</summary>
        public nGraphicsRenderingModes RenderingMode
        {
            get { return renderingMode; }
            set { renderingMode = value; }
        }
    }
}

namespace com.ixnerel.chart2dnet6
{
    /// <summary>How a view renders; the views here draw through GDI+.</summary>
    public enum nGraphicsRenderingModes { nGraphicsRenderingModes_GDI }

    /// <summary>Holds the resize modes of a view's layout.</summary>
    public class RTGraphZOrderListClass
    {
        /// <summary>How a view's objects follow a change of its size.</summary>
        public enum RTGraphLayoutResizeModesEnum { ResizeMode1_Normal }
    }
}
