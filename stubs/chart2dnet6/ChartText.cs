// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A text drawn at the object's location (in its PositionType coordinate system). The
    /// justification places the location at the text's left/centre/right (XJust) and
    /// bottom/centre/top (YJust: JUSTIFY_MIN puts the text above the point, JUSTIFY_MAX below
    /// it); the text is then rotated counter-clockwise by the text rotation about that point and
    /// moved by the nudge, given in device units (y down).
    /// </summary>
    public partial class ChartText : GraphObj
    {
        internal Font textFont = GraphObj.DefaultChartFont;
        internal string textString = "";
        internal int xJust = ChartObj.JUSTIFY_MIN;
        internal int yJust = ChartObj.JUSTIFY_MIN;
        internal double textRotation = 0.0;
        internal Point2D textNudge = new Point2D();
        internal bool textBgMode = true;
        internal Color textBgColor = Color.White;
        internal Rectangle2D boundingBoxRect = new Rectangle2D();
        private ResizedFont resizedFont = new ResizedFont();

        public ChartText()
        {
        }

        public ChartText(PhysicalCoordinates transform, Font font, string text, double x, double y, int postype)
        {
            SetChartObjScale(transform);
            SetTextFont(font);
            SetTextString(text);
            SetLocation(x, y, postype);
        }

        public Font GetResizedTextFont()
        {
            return resizedFont.Get(textFont, ResizeMultiplier);
        }

        /// <summary>
        /// The text as drawn; the labels derived from this class format their values here.
        /// </summary>
        public string GetTextString()
        {
            return FormatTextString();
        }

        internal virtual string FormatTextString()
        {
            return textString;
        }

        public void Copy(ChartText source)
        {
            if (source == null)
                return;
            base.Copy((GraphObj)source);
            textFont = source.textFont;
            textString = source.textString;
            xJust = source.xJust;
            yJust = source.yJust;
            textRotation = source.textRotation;
            textNudge = new Point2D(source.textNudge.X, source.textNudge.Y);
            textBgMode = source.textBgMode;
            textBgColor = source.textBgColor;
            CopyLabel(source);
        }

        /// <summary>
        /// Copies what a derived label adds to the text (its value and format).
        /// </summary>
        internal virtual void CopyLabel(ChartText source)
        {
        }

        internal override void CloneInternals()
        {
            base.CloneInternals();
            textNudge = new Point2D(textNudge.X, textNudge.Y);
            boundingBoxRect = new Rectangle2D(boundingBoxRect);
            resizedFont = new ResizedFont();
        }

        /// <summary>
        /// Makes the resized text font the current font of the scale, so that the scale measures
        /// strings as they will be drawn.
        /// </summary>
        public void SetResizedTextFont()
        {
            ChartObjScale.SetCurrentFont(GetResizedTextFont());
        }

        public void SetTextFont(Font f)
        {
            textFont = f;
        }

        public void SetTextNudge(double x, double y)
        {
            textNudge.X = x;
            textNudge.Y = y;
        }

        public void SetTextRotation(double degrees)
        {
            textRotation = degrees;
        }

        public void SetTextString(string s)
        {
            textString = s;
        }

        public void SetXJust(int j)
        {
            xJust = j;
        }

        public void SetYJust(int j)
        {
            yJust = j;
        }

        /// <summary>
        /// Draws the text at its location; BoundingBox (and so GetBoundingBox and the hit test)
        /// becomes the drawn text's rectangle.
        /// </summary>
        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != GraphObj.ENABLE)
                return;
            PrePlot(g2);
            Point2D p = GetLocation(ChartObj.DEV_POS);
            DrawTextAt(g2, GetTextString(), p.X, p.Y);
        }

        /// <summary>
        /// Draws s with this object's font, colour, justification, rotation, nudge and background
        /// box, anchored at the device point (x, y); BoundingBoxRect and BoundingBox become the
        /// device rectangle covered by the text.
        /// </summary>
        internal void DrawTextAt(Graphics g2, string s, double x, double y)
        {
            if (s == null)
                s = "";
            Font font = GetResizedTextFont();
            SizeF size = s.Length > 0 ? g2.MeasureString(s, font) : new SizeF(0, 0);
            float left = 0, top = 0;
            if (xJust == ChartObj.JUSTIFY_CENTER)
                left = -size.Width / 2;
            else if (xJust == ChartObj.JUSTIFY_MAX)
                left = -size.Width;
            if (yJust == ChartObj.JUSTIFY_MIN)
                top = -size.Height;
            else if (yJust == ChartObj.JUSTIFY_CENTER)
                top = -size.Height / 2;

            // Text space: origin at the nudged anchor, turned counter-clockwise on the screen.
            Matrix m = new Matrix();
            m.Translate((float)(x + textNudge.X), (float)(y + textNudge.Y));
            m.Rotate((float)-textRotation);
            PointF[] corners = {
                new PointF(left, top), new PointF(left + size.Width, top),
                new PointF(left + size.Width, top + size.Height), new PointF(left, top + size.Height) };
            m.TransformPoints(corners);
            float x1 = corners[0].X, x2 = corners[0].X, y1 = corners[0].Y, y2 = corners[0].Y;
            foreach (PointF c in corners)
            {
                x1 = Math.Min(x1, c.X);
                x2 = Math.Max(x2, c.X);
                y1 = Math.Min(y1, c.Y);
                y2 = Math.Max(y2, c.Y);
            }
            boundingBoxRect = new Rectangle2D(x1, y1, x2 - x1, y2 - y1);
            if (BoundingBox != null)
            {
                BoundingBox.Reset();
                BoundingBox.AddRectangle(boundingBoxRect.GetRectangleF());
            }

            if (s.Length > 0)
            {
                GraphicsState state = g2.Save();
                g2.MultiplyTransform(m);
                if (!textBgMode)
                    g2.FillRectangle(ChartAttribute.GetCachedBrush(textBgColor), left, top, size.Width, size.Height);
                g2.DrawString(s, font, ChartAttribute.GetCachedBrush(LineColor), left, top);
                g2.Restore(state);
            }
            m.Dispose();
        }

        /// <summary>True (the default) draws the text transparent; false fills a box of the
        /// background colour behind it, as panel meters set up before their callers make them
        /// transparent.</summary>
        public bool TextBgMode
        {
            get { return textBgMode; }
            set { textBgMode = value; }
        }

        public Color TextBgColor
        {
            get { return textBgColor; }
            set { textBgColor = value; }
        }

        public Font TextFont
        {
            get { return textFont; }
            set { textFont = value; }
        }

        public int XJust
        {
            get { return xJust; }
            set { xJust = value; }
        }

        public int YJust
        {
            get { return yJust; }
            set { yJust = value; }
        }

        /// <summary>
        /// The nudge in device units; the object is held, so its X and Y can be changed in place.
        /// </summary>
        public Point2D TextNudge
        {
            get { return textNudge; }
        }

        /// <summary>
        /// The device rectangle of the text as last drawn.
        /// </summary>
        public Rectangle2D BoundingBoxRect
        {
            get { return boundingBoxRect; }
        }

        public string TextString
        {
            get { return textString; }
            set { textString = value; }
        }
    }

    /// <summary>
    /// A font scaled by a resize multiplier, made again only when the font or the multiplier
    /// changes (a multiplier of 1 gives the font itself).
    /// </summary>
    internal class ResizedFont
    {
        private Font font;
        private Font from;
        private double by;

        internal Font Get(Font f, double multiplier)
        {
            if (multiplier == 1.0 || f == null)
                return f;
            if (font == null || from != f || by != multiplier)
            {
                font = new Font(f.FontFamily, (float)(f.Size * multiplier), f.Style, f.Unit);
                from = f;
                by = multiplier;
            }
            return font;
        }
    }
}
