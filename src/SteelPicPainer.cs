/*
 * Draws the same steel graph data directly onto an ActiveReports section Page as vector text and
 * lines, without building a bitmap. Draw asks its own CSteelPicLibFace for the info within rRect,
 * writes the labels and then draws polylines and arcs. Arcs are approximated by straight chords
 * through EllipseArc and GetPtOnArc. Draw switches the page's font, colors, pen style and pen
 * width temporarily and restores them at the end. TextAngle is set back to 0 after each label in
 * the rotated branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace ActiveReports
{
    class SteelPicPainer
    {
        //GCdef
        ReportExchange.CSteelPicLibFace PicLibFace = new ReportExchange.CSteelPicLibFace();
        //End GCdef

        public void Draw(RectangleF rRect, string strData, Page pg)
        {
            ReportExchange.ARSteelGraphInfo SteelGraphInfo = new ReportExchange.ARSteelGraphInfo();
            bool bGetInfo = GetARSteelGraphInfo(strData, rRect, SteelGraphInfo);

            // When no info is obtained, the page is left entirely untouched.
            if (bGetInfo)
            {
                Font ValueFont = new Font("LubanFont", 8);
                Font backupFont = pg.Font;
                pg.Font = ValueFont;

                //draw string
                for (int i = 0; i < SteelGraphInfo.m_valList.Count; ++i)
                {
                    if (SteelGraphInfo.m_textDegree.Count > 0)
                    {
                        double dDegree = SteelGraphInfo.m_textDegree.ElementAt(i);
                        // The degree value is scaled by 10 and rounded, so 45.0 becomes 450.
                        // Angles within 0.001 leave TextAngle unchanged.
                        if (Math.Abs(dDegree) > 0.001)
                            pg.TextAngle = Convert.ToInt32(dDegree * 10);
                        float x = SteelGraphInfo.m_varPosList.ElementAt(i).m_fX;
                        float y = SteelGraphInfo.m_varPosList.ElementAt(i).m_fY;
                        // Every label gets the same fixed box size, whatever its text length. No
                        // alignment code is applied here.
                        pg.DrawText(SteelGraphInfo.m_valList.ElementAt(i), x, y, 0.33333334F, 0.16666667F);
                        pg.TextAngle = 0;
                    }
                    else
                    {
                        float x = SteelGraphInfo.m_varPosList.ElementAt(i).m_fX;
                        float y = SteelGraphInfo.m_varPosList.ElementAt(i).m_fY;
                        pg.DrawText(SteelGraphInfo.m_valList.ElementAt(i), x, y, 0.33333334F, 0.16666667F);
                    }
                }
                pg.Font = backupFont;

                //draw picture
                Color backupBackColor = pg.BackColor;
                Color backupForeColor = pg.ForeColor;
                PenStyles backUpPenStyle = pg.PenStyle;
                short backUpPenWidth = pg.PenWidth;
                pg.BackColor = Color.Purple;
                pg.ForeColor = Color.Black;
                pg.PenStyle = PenStyles.Solid;
                // Pen width 3, solid black, is used for every line and chord drawn below.
                pg.PenWidth = 3;

                for (int i = 0; i < SteelGraphInfo.m_graphList.Count; ++i)
                {
                    List<float> m_val = SteelGraphInfo.m_graphList.ElementAt(i);
                    // Uses the same code mapping as SteelDrawControl, so DashLine entries are also
                    // drawn solid here.
                    ReportExchange.ARSteelGraphInfo.GraphType nType = FilerGraphType(Convert.ToInt32(m_val.ElementAt(0)));
                    if (nType == ReportExchange.ARSteelGraphInfo.GraphType.Line
                          || nType == ReportExchange.ARSteelGraphInfo.GraphType.DashLine)
                    {
                        PointF pt = new PointF(m_val.ElementAt(1), m_val.ElementAt(2));
                        // Pairs (1,2), (3,4), … form a polyline. A trailing odd value is ignored,
                        // and fewer than three values make ElementAt throw.
                        for (int k = 3; k < m_val.Count - 1; k += 2)
                        {
                            PointF pt2 = new PointF(m_val.ElementAt(k), m_val.ElementAt(k + 1));
                            pg.DrawLine(pt.X, pt.Y, pt2.X, pt2.Y);
                            pt = pt2;
                        }
                    }
                    else if (nType == ReportExchange.ARSteelGraphInfo.GraphType.DotLine)
                    {

                        pg.PenStyle = PenStyles.Dot;
                        PointF pt = new PointF(m_val.ElementAt(1), m_val.ElementAt(2));
                        for (int k = 3; k < m_val.Count - 1; k += 2)
                        {
                            PointF pt2 = new PointF(m_val.ElementAt(k), m_val.ElementAt(k + 1));
                            pg.DrawLine(pt.X, pt.Y, pt2.X, pt2.Y);
                            pt = pt2;
                        }
                        pg.PenStyle = PenStyles.Solid;
                    }
                    else
                    {
                        // Unlike DrawSteel, corners are not normalized. Width is right − left, so
                        // corners given in reverse order produce a negative width and radius.
                        RectangleF rect = new RectangleF(0, 0, 0, 0);
                        int m_val_count = m_val.Count - 1;
                        if (0 == m_val_count % 7)
                        {
                            for (int k = 1; k < m_val_count; k += 7)
                            {
                                rect.X = m_val.ElementAt(k);
                                rect.Y = m_val.ElementAt(k + 1);
                                rect.Width = m_val.ElementAt(k + 2) - rect.X;
                                rect.Height = m_val.ElementAt(k + 3) - rect.Y;
                                float fStartAngle = m_val.ElementAt(k + 4);
                                float fSweepAngle = m_val.ElementAt(k + 5);
                                // EllipseArc takes an end angle rather than a sweep, so start 30
                                // with sweep 90 becomes 30 to 120.
                                EllipseArc(pg, rect, fStartAngle, fStartAngle + fSweepAngle);
                            }

                        }
                        else if (0 == m_val_count % 8)
                        {
                            for (int k = 1; k < m_val_count; k += 8)
                            {

                                rect.X = m_val.ElementAt(k);
                                rect.Y = m_val.ElementAt(k + 1);
                                rect.Width = m_val.ElementAt(k + 2) - rect.X;
                                rect.Height = m_val.ElementAt(k + 3) - rect.Y;

                                ARPoint2D CenterPt = new ARPoint2D(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

                                ARPoint2D StartPt = new ARPoint2D(m_val.ElementAt(k + 4), m_val.ElementAt(k + 5));
                                ARPoint2D EndPt = new ARPoint2D(m_val.ElementAt(k + 6), m_val.ElementAt(k + 7));
                                ARVector2D StartVec = new ARVector2D(StartPt.x - CenterPt.x, StartPt.y - CenterPt.y);
                                StartVec.y = -StartVec.y;
                                double dAngle1 = GeomitryAlgorthm.GetRadianToAngle(StartVec.Angle());//角度制  
                                ARVector2D EndVec = new ARVector2D(EndPt.x - CenterPt.x, EndPt.y - CenterPt.y);
                                EndVec.y = -EndVec.y;
                                double dAngle2 = GeomitryAlgorthm.GetRadianToAngle(EndVec.Angle());//角度制
                                // The y-up angles are mirrored as DrawSteel does for DrawArc, since
                                // EllipseArc turns towards +y, down the page.
                                EllipseArc(pg, rect, 360.0f - (float)dAngle2, 360.0f - (float)dAngle2 + ((float)dAngle2 - (float)dAngle1 + 360.0f) % 360.0f);
                            }
                        }
                    }
                }
                // Puts back the colors, pen style and pen width saved before drawing.
                pg.BackColor = backupBackColor;
                pg.ForeColor = backupForeColor;
                pg.PenStyle = backUpPenStyle;
                pg.PenWidth = backUpPenWidth;
            }
        }
        #region private functions

        /// <summary>
        /// Approximates a circular arc with chords every nPerAngle degrees. The radius comes from
        /// the width only. The step count is rounded down, then a final chord reaches fEndAngle.
        /// For example, 0 to 100 gives chords 0-30-60-90, then 90-100, and 0 to 80 gives 0-30-60,
        /// then 60-80. If the end is below the start, only that single chord is drawn.
        /// </summary>
        private void EllipseArc(Page pg, RectangleF rRect, float fStartAngle, float fEndAngle)
        {
            // For each chord, the step size is in the same angle units that Draw passes.
            float nPerAngle = 30; // 每次绘制angle度
            float fRad = rRect.Width / 2;
            ARPoint2D CenterPt = new ARPoint2D(rRect.X + rRect.Width / 2, rRect.Y + rRect.Height / 2);

            int nAngle = (int)((fEndAngle - fStartAngle) / nPerAngle);

            ARPoint2D ptS = GetPtOnArc(CenterPt, fStartAngle, fRad);
            ARPoint2D ptStart = ptS;

            for (int i = 1; i <= nAngle; ++i)
            {
                ARPoint2D ptDrawpt = GetPtOnArc(CenterPt, fStartAngle + nPerAngle * i, fRad);
                pg.DrawLine((float)ptStart.x, (float)ptStart.y, (float)ptDrawpt.x, (float)ptDrawpt.y);
                ptStart = ptDrawpt;
            }

            ARPoint2D ptE = GetPtOnArc(CenterPt, fEndAngle, fRad);
            pg.DrawLine((float)ptStart.x, (float)ptStart.y, (float)ptE.x, (float)ptE.y);
        }

        /// <summary>
        /// Builds a point as CenterPt plus V.normal() scaled by fRad, where V is the x-axis unit
        /// vector turned by fAngle with RotateBy.
        /// </summary>
        private ARPoint2D GetPtOnArc(ARPoint2D CenterPt, float fAngle, float fRad)
        {
            ARVector2D V = new ARVector2D(1, 0);

            V.RotateBy(fAngle);

            ARPoint2D PtDraw = CenterPt + V.normal() * fRad;

            return PtDraw;
        }

        /// <summary>
        /// Matches the mapping in SteelDrawControl. Codes outside 0 to 2 become DashLine.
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

        private bool GetARSteelGraphInfo(string strData, System.Drawing.RectangleF rRect, ReportExchange.ARSteelGraphInfo SteelGraphInfo)
        {
            return PicLibFace.GetARSteelGraphInfo(strData, rRect, SteelGraphInfo);
        }
        #endregion
    }
}
