// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// An off-screen image of a ChartView, saved in the given format.
    /// </summary>
    public class BufferedImage
    {
        internal ChartView chartView;
        internal ImageFormat imageFormat;
        internal Bitmap image;

        public BufferedImage(ChartView view, ImageFormat format)
        {
            chartView = view;
            imageFormat = format;
        }

        /// <summary>Draws the view into a bitmap of the view's client size.</summary>
        public void Render()
        {
            Size size = chartView.ClientSize;
            Bitmap bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bmp))
                chartView.Draw(g);
            if (image != null)
                image.Dispose();
            image = bmp;
        }

        /// <summary>Saves the rendered image (rendering it first if that has not happened).</summary>
        public void SaveImage(string filename)
        {
            if (image == null)
                Render();
            image.Save(filename, imageFormat);
        }
    }
}
