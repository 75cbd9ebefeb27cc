/*
 * Renders steel graph data into GDI+ bitmaps for ActiveReports pictures. Draw and DrawStream size
 * a 32bpp bitmap, ask PicLibFace to fill an ARSteelGraphInfo for a layout rectangle, and pass it
 * to DrawSteel, which draws the text labels and then the line and arc primitives. PicLibFace is
 * the state that all of these share. The parameterless constructor leaves it null, yet Draw,
 * DrawStream and OutsideHeight all call through it, and Dispose nulls it again. RectAdapter turns
 * two corner coordinates given in any order into a rectangle with non-negative size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.ActiveReports.SectionReportModel;
using System.Drawing;
using System.IO;

namespace ActiveReports
{
    public class SteelDrawControl
    {

        #region public functions used in active report

        /// <summary>
        /// Only heights above 1 are applied. 0, 1 and negatives leave the picture unchanged, which
        /// matches the way Draw treats a row height of 1 as "no explicit height".
        /// </summary>
        public void OutsideHeight(int nHeight, Picture pic)
        {
            if (1 < nHeight)
            {
                pic.Height = PicLibFace.ToInch(nHeight);
            }
        }

        /// <summary>
        /// Drops only the reference and does not dispose PicLibFace. Draw, DrawStream and
        /// OutsideHeight dereference the field, so they can't be used after this.
        /// </summary>
        public void Dispose()
        {
            PicLibFace = null; // release object for other use
        }

        /// <summary>
        /// The caller owns the returned bitmap. It stays blank when PicLibFace yields no graph
        /// info, and it keeps whatever was already drawn when a SystemException is swallowed.
        /// </summary>
        public Image Draw(float fWidth, float fHeight, string strPicInfo, int nRowHeight)
        {
            // A row height of 1 means "use fHeight" for both the layout height and the bitmap
            // height. Otherwise nRowHeight is the pixel height: 40 gives a 40-pixel-high bitmap
            // and a layout height of PicLibFace.ToInch(40).
            float fHt = (1 == nRowHeight) ? fHeight : PicLibFace.ToInch(nRowHeight);
            int nDrawHt = (1 == nRowHeight) ? PicLibFace.ToPoint(fHeight) : nRowHeight;
            // Width is always fWidth converted by ToPoint, one pixel per unit, so both branches
            // keep the layout rectangle and the bitmap in proportion.
            Image fmtImage = new Bitmap(PicLibFace.ToPoint(fWidth), nDrawHt, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gdiGraphics;

            try
            {
                ReportExchange.ARSteelGraphInfo SteelGraphInfo = new ReportExchange.ARSteelGraphInfo();
                // The layout rectangle is given in the fWidth/fHeight units, and PicLibFace fills
                // SteelGraphInfo with coordinates for it. On false, nothing is drawn.
                if (PicLibFace.GetARSteelGraphInfo(strPicInfo, new RectangleF(0, 0, fWidth, fHt), SteelGraphInfo))
                {
                    gdiGraphics = Graphics.FromImage(fmtImage);
                    gdiGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
                    DrawSteel(gdiGraphics, SteelGraphInfo);
                    gdiGraphics.Dispose();
                }
                // Runs whether or not the info was obtained, but it is skipped if DrawSteel
                // throws.
                SteelGraphInfo._Dispose();
                return fmtImage;
            }
            catch (System.SystemException)
            {
            }

            // Reached only after a swallowed SystemException. For example, a graph entry with too
            // few values makes ElementAt throw ArgumentOutOfRangeException, which lands here.
            return fmtImage;
        }

        /// <summary>
        /// Uses the same sizing rules and 32bpp ARGB format as Draw, but returns PNG bytes. After
        /// Save the stream position is at its end, so callers must seek to 0 before reading.
        /// </summary>
        public Stream DrawStream(float fWidth, float fHeight, string strPicInfo, int nRowHeight)
        {
            float fHt = (1 == nRowHeight) ? fHeight : PicLibFace.ToInch(nRowHeight);
            int nDrawHt = (1 == nRowHeight) ? PicLibFace.ToPoint(fHeight) : nRowHeight;
            // The bitmap is disposed when the using block ends, after the PNG has been written, so
            // the stream is the only output.
            using (Image fmtImage = new Bitmap(PicLibFace.ToPoint(fWidth), nDrawHt, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                Graphics gdiGraphics;
                try
                {
                    ReportExchange.ARSteelGraphInfo SteelGraphInfo = new ReportExchange.ARSteelGraphInfo();
                    if (PicLibFace.GetARSteelGraphInfo(strPicInfo, new RectangleF(0, 0, fWidth, fHt), SteelGraphInfo))
                    {
                        gdiGraphics = Graphics.FromImage(fmtImage);
                        gdiGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
                        DrawSteel(gdiGraphics, SteelGraphInfo);
                        gdiGraphics.Dispose();
                    }
                    SteelGraphInfo._Dispose();
                }
                catch (System.SystemException)
                {
                }
                // The PNG is written even after a swallowed exception, so the caller may get a
                // blank or partly drawn image. The caller owns and disposes the stream.
                MemoryStream ms = new MemoryStream();
                fmtImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms;
            }
        }
        /// <summary>
        /// Set only by the one-argument constructor and cleared by Dispose. The public drawing
        /// methods and OutsideHeight depend on it being non-null.
        /// </summary>
        private ReportExchange.CSteelPicLibFace PicLibFace = null;

        #endregion

        #region private functions for ReportExchange.SteelGraphInfo


        public SteelDrawControl(ReportExchange.CSteelPicLibFace _PicLibFace)
        {
            PicLibFace = _PicLibFace;
        }

        /// <summary>
        /// DrawSteel still works on an instance built this way, because it never touches
        /// PicLibFace.
        /// </summary>
        public SteelDrawControl()
        {
        }

        /// <summary>
        /// Draws the labels first, then the graph primitives, only when the info is non-null and
        /// has at least one graph entry. Otherwise nothing is drawn, labels included.
        /// </summary>
        public void DrawSteel(Graphics _Graphic, ReportExchange.ARSteelGraphInfo SteelGraphInfo)
        {
            bool bHasGraph = false;
            if (SteelGraphInfo != null)
            {
                if (SteelGraphInfo.m_graphList.Count > 0)
                    bHasGraph = true;
            }
            if (bHasGraph)
            {
                // Overrides the SingleBitPerPixel hint that Draw and DrawStream set, using the
                // grid-fitted variant for labels.
                _Graphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                // Labels always use a fixed 9 pt SimSun font and the shared black brush. The same
                // brush later builds the pen.
                Font ft = new Font("SimSun", 9, FontStyle.Regular);
                Brush br = Brushes.Black;

                //first draw string
                for (int i = 0; i < SteelGraphInfo.m_valList.Count; ++i)
                {
                    // m_varPosList, m_textAligh and, when present, m_textDegree are indexed by the
                    // same i as m_valList. Each must hold at least as many entries, or ElementAt
                    // throws.
                    float x = SteelGraphInfo.m_varPosList.ElementAt(i).m_fX;
                    float y = SteelGraphInfo.m_varPosList.ElementAt(i).m_fY;
                    PointF LeftTopPt = GetTextRectLeftTopPt(_Graphic, ft, SteelGraphInfo.m_textAligh.ElementAt(i), SteelGraphInfo.m_valList.ElementAt(i), x, y);
                    // An empty m_textDegree list means every label is horizontal and placed by its
                    // alignment code.
                    if (SteelGraphInfo.m_textDegree.Count > 0)
                    {
                        double dDegree = SteelGraphInfo.m_textDegree.ElementAt(i);
                        // Angles under 0.1 degree in magnitude count as horizontal. Rotated labels
                        // ignore the alignment code and pivot on the raw anchor (x, y).
                        if (Math.Abs(dDegree) < 0.1)
                        {
                            _Graphic.DrawString(SteelGraphInfo.m_valList.ElementAt(i), ft, br, LeftTopPt);
                        }
                        else
                        {
                            DrawString(_Graphic, SteelGraphInfo.m_valList.ElementAt(i), ft, br, new PointF(x, y), dDegree);
                        }
                    }
                    else
                        _Graphic.DrawString(SteelGraphInfo.m_valList.ElementAt(i), ft, br, LeftTopPt);
                }

                //draw graph
                Pen pen = new Pen(br, 2);
                // Width 2. Each entry starts solid, and the dotted branch puts the style back
                // afterwards.
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                // Each m_graphList entry is a float list. Element 0 is the type code and the rest
                // are coordinates.
                for (int i = 0; i < SteelGraphInfo.m_graphList.Count; ++i)
                {
                    List<float> m_val = SteelGraphInfo.m_graphList.ElementAt(i);
                    // Convert.ToInt32 rounds the float code to the nearest integer, with halves
                    // going to even, before it is mapped.
                    ReportExchange.ARSteelGraphInfo.GraphType nType = FilerGraphType(Convert.ToInt32(m_val.ElementAt(0)));
                    // Codes 0 and every unmapped code (DashLine) share this branch, so DashLine is
                    // drawn with the solid pen.
                    if (nType == ReportExchange.ARSteelGraphInfo.GraphType.Line
                          || nType == ReportExchange.ARSteelGraphInfo.GraphType.DashLine)
                    {
                        // Pairs (1,2), (3,4), … form a polyline. With 7 values, k takes 3 and 5,
                        // giving two segments. A trailing odd value is ignored, and a single point
                        // draws nothing.
                        PointF pt = new PointF(m_val.ElementAt(1), m_val.ElementAt(2));
                        for (int k = 3; k < m_val.Count - 1; k += 2)
                        {
                            PointF pt2 = new PointF(m_val.ElementAt(k), m_val.ElementAt(k + 1));
                            _Graphic.DrawLine(pen, pt, pt2);
                            pt = pt2;
                        }
                    }
                    else if (nType == ReportExchange.ARSteelGraphInfo.GraphType.DotLine)
                    {
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        PointF pt = new PointF(m_val.ElementAt(1), m_val.ElementAt(2));
                        for (int k = 3; k < m_val.Count - 1; k += 2)
                        {
                            PointF pt2 = new PointF(m_val.ElementAt(k), m_val.ElementAt(k + 1));
                            _Graphic.DrawLine(pen, pt, pt2);
                            pt = pt2;
                        }
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    }
                    else
                    {
                        RectangleF rect = new RectangleF(0, 0, 0, 0);
                        // Counts values after the type code. Only multiples of 7 or 8 are drawn, a
                        // count divisible by both, such as 56, takes the 7-value branch, and any
                        // other count draws nothing.
                        int m_val_count = m_val.Count - 1;
                        if (0 == m_val_count % 7)
                        {
                            // Each 7-value group holds two corners, a start angle and a sweep
                            // angle, which go straight to DrawArc. The seventh value of each group
                            // (k+6) is not read.
                            for (int k = 1; k < m_val_count; k += 7)
                            {
                                RectAdapter structRect = new RectAdapter(m_val.ElementAt(k), m_val.ElementAt(k + 1), m_val.ElementAt(k + 2), m_val.ElementAt(k + 3));
                                rect.X = structRect.X;
                                rect.Y = structRect.Y;
                                rect.Width = structRect.Width;
                                rect.Height = structRect.Height;
                                float fStartAngle = m_val.ElementAt(k + 4);
                                float fSweepAngle = m_val.ElementAt(k + 5);
                                _Graphic.DrawArc(pen, rect, fStartAngle, fSweepAngle);
                            }

                        }
                        else if (0 == m_val_count % 8)
                        {
                            // Each 8-value group holds two corners, then a start point and an end
                            // point on the arc. The angles are derived from these points relative
                            // to the rectangle's center.
                            for (int k = 1; k < m_val_count; k += 8)
                            {
                                RectAdapter structRect = new RectAdapter(m_val.ElementAt(k), m_val.ElementAt(k + 1), m_val.ElementAt(k + 2), m_val.ElementAt(k + 3));
                                rect.X = structRect.X;
                                rect.Y = structRect.Y;
                                rect.Width = structRect.Width;
                                rect.Height = structRect.Height;
                                ARPoint2D CenterPt = new ARPoint2D(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

                                ARPoint2D StartPt = new ARPoint2D(m_val.ElementAt(k + 4), m_val.ElementAt(k + 5));
                                ARPoint2D EndPt = new ARPoint2D(m_val.ElementAt(k + 6), m_val.ElementAt(k + 7));
                                ARVector2D StartVec = new ARVector2D(StartPt.x - CenterPt.x, StartPt.y - CenterPt.y);
                                // Negating y turns the screen's y-down vector into a y-up vector
                                // before its angle is taken.
                                StartVec.y = -StartVec.y;
                                double dAngle1 = GeomitryAlgorthm.GetRadianToAngle(StartVec.Angle());//角度制  
                                ARVector2D EndVec = new ARVector2D(EndPt.x - CenterPt.x, EndPt.y - CenterPt.y);
                                EndVec.y = -EndVec.y;
                                double dAngle2 = GeomitryAlgorthm.GetRadianToAngle(EndVec.Angle());//角度制

                                // DrawArc measures angles clockwise on screen, so the end point's
                                // y-up angle is mirrored to become the start. For example, start
                                // 0° and end 90° (above the center) give start 270° and sweep 90°,
                                // running from top to right; start 315° and end 45° sweep 90°.
                                _Graphic.DrawArc(pen, rect, 360.0f - (float)dAngle2, ((float)dAngle2 - (float)dAngle1 + 360.0f) % 360.0f);
                            }
                        }
                    }
                }
                // The font and pen are created per call and disposed here. The brush comes from
                // Brushes and is shared, so it is not disposed.
                ft.Dispose();
                pen.Dispose();
            }
        }

        /// <summary>
        /// Only 0, 1 and 2 have their own types. Every other code, including negatives, becomes
        /// DashLine.
        /// </summary>
        private ReportExchange.ARSteelGraphInfo.GraphType FilerGraphType(int nType)
        {
            switch (nType)
            {
                case 0: return ReportExchange.ARSteelGraphInfo.GraphType.Line;
                case 1: return ReportExchange.ARSteelGraphInfo.GraphType.Arc;
                case 2: return ReportExchange.ARSteelGraphInfo.GraphType.DotLine;
                default: return ReportExchange.ARSteelGraphInfo.GraphType.DashLine;
            }
        }

        /// <summary>
        /// Shifts the anchor by the measured text size. 2 moves left by the full width, 6 by half
        /// the width, 8 up by the full height and 24 by half the height, and 10, 14, 26 and 30
        /// combine them. For example, 30×12 text at (100,50) with code 30 starts at (85,44).
        /// Unknown codes act like 0.
        /// </summary>
        private PointF GetTextRectLeftTopPt(Graphics _Graphic, Font Font, int nAlign, string str, float x, float y)
        {
            SizeF size = _Graphic.MeasureString(str, Font);
            switch (nAlign)
            {
                case 0:
                    {
                        return new PointF(x, y);
                    }
                case 2:
                    {
                        return new PointF(x - size.Width, y);
                    }
                case 6:
                    {
                        return new PointF(x - size.Width / 2, y);
                    }
                case 8:
                    {
                        return new PointF(x, y - size.Height);
                    }
                case 10:
                    {
                        return new PointF(x - size.Width, y - size.Height);
                    }
                case 14:
                    {
                        return new PointF(x - size.Width / 2, y - size.Height);
                    }
                case 24:
                    {
                        return new PointF(x, y - size.Height / 2);
                    }
                case 26:
                    {
                        return new PointF(x - size.Width, y - size.Height / 2);
                    }
                case 30:
                    {
                        return new PointF(x - size.Width / 2, y - size.Height / 2);
                    }
                default:
                    break;
            }
            return new PointF(x, y);
        }

        //旋转绘制文字,参考网上例程
        private void DrawString(Graphics _graphics, string strText, Font ft, Brush br, PointF pt, double Angle)
        {
            System.Drawing.Drawing2D.Matrix oldMatrix = _graphics.Transform; //保存原始坐标系  
            System.Drawing.Drawing2D.Matrix curMatrix = _graphics.Transform; //先保存坐标系，后面再进行赋值。   
            // The angle is negated because GDI+ rotation turns clockwise on a y-down screen, so a
            // positive Angle turns the text counterclockwise around pt.
            curMatrix.RotateAt((float)-Angle, pt);//围绕 pt 进行angle 度的旋转  

            _graphics.Transform = curMatrix;     //为当前坐标系赋值。必须先进行赋值  
            _graphics.DrawString(strText, ft, br, pt);
            _graphics.Transform = oldMatrix;     //为当前坐标系赋值。 
        }
        #endregion
    }
    /// <summary>
    /// Normalizes corners: RectAdapter(10,20,4,8) gives X 4, Y 8, Width 6 and Height 12, so Width
    /// and Height are never negative for ordinary inputs.
    /// </summary>
    internal class RectAdapter
    {
        private float x = 0;
        private float y = 0;
        private float width = 0;
        private float height = 0;
        public RectAdapter(float left, float top, float right, float bottom)
        {
            x = Math.Min(left, right);
            y = Math.Min(top, bottom);
            float fRight = Math.Max(left, right);
            float fBottom = Math.Max(top, bottom);
            width = fRight - x;
            height = fBottom - y;

        }

        public float X
        {
            get { return x; }
            set { x = value; }
        }
        public float Y
        {
            get { return y; }
            set { y = value; }
        }
        public float Width
        {
            get { return width; }
            set { width = value; }
        }
        public float Height
        {
            get { return height; }
            set { height = value; }
        }
    };
}
