using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace ReportExchange
{
    /// <summary>
    /// Reads steel picture descriptions (the steel code of a steel detail row) and converts between
    /// inches and points. A description is items separated by ';':
    /// "G&lt;type&gt;:&lt;v&gt;,&lt;v&gt;,..." one graph entry, values in the order DrawSteel reads them;
    /// "T&lt;align&gt;,&lt;degree&gt;,&lt;x&gt;,&lt;y&gt;:&lt;text&gt;" one label.
    /// Every x and y is a fraction 0..1 of the rect; angles stay as given.
    /// For example "G0:0.1,0.6,0.9,0.6;T14,0,0.5,0.55:3000" is one bar with its length above it.
    /// </summary>
    public class CSteelPicLibFace
    {
        // 每英寸的点数: 1 until a caller calls SetInchToPoint, so the rect's own units are kept
        private int m_nInchToPoint = 1;

        public void SetInchToPoint(int nValue)
        {
            m_nInchToPoint = nValue;
        }

        public float ToInch(int nPoint)
        {
            return (float)nPoint / m_nInchToPoint;
        }

        public int ToPoint(float fInch)
        {
            return (int)Math.Round(fInch * m_nInchToPoint);
        }

        /// <summary>
        /// Nothing unmanaged is held; kept for the callers that release it after use.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Fills SteelGraphInfo at the face's points per inch for rRect given in inches. A null or
        /// blank description, or an item that does not parse, gives false and an empty graph.
        /// </summary>
        public bool GetARSteelGraphInfo(string strInfo, RectangleF rRect, ARSteelGraphInfo SteelGraphInfo)
        {
            SteelGraphInfo._Dispose();
            if (string.IsNullOrWhiteSpace(strInfo))
                return false;
            try
            {
                foreach (string strItem in strInfo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string strTrim = strItem.Trim();
                    int nColon = strTrim.IndexOf(':');
                    string[] head = strTrim.Substring(1, nColon - 1).Split(',');
                    string strBody = strTrim.Substring(nColon + 1);
                    if (strTrim[0] == 'G')
                    {
                        string[] values = strBody.Split(',');
                        int nType = int.Parse(head[0], CultureInfo.InvariantCulture);
                        // Arcs in groups of 7 hold two corners, then angles that are not mapped.
                        bool bAngles = nType == 1 && values.Length % 7 == 0;
                        List<float> graph = new List<float> { nType };
                        for (int i = 0; i < values.Length; ++i)
                        {
                            float fValue = ParseFloat(values[i]);
                            int nPos = bAngles ? i % 7 : i;
                            if (bAngles && nPos >= 4)
                                graph.Add(fValue);
                            else
                                graph.Add(nPos % 2 == 0 ? MapX(fValue, rRect) : MapY(fValue, rRect));
                        }
                        SteelGraphInfo.m_graphList.Add(graph);
                    }
                    else if (strTrim[0] == 'T')
                    {
                        SteelGraphInfo.m_textAligh.Add(int.Parse(head[0], CultureInfo.InvariantCulture));
                        SteelGraphInfo.m_textDegree.Add(ParseFloat(head[1]));
                        SteelGraphInfo.m_varPosList.Add(new ARTextPos { m_fX = MapX(ParseFloat(head[2]), rRect), m_fY = MapY(ParseFloat(head[3]), rRect) });
                        SteelGraphInfo.m_valList.Add(strBody);
                    }
                    else
                        throw new FormatException(strTrim);
                }
                return true;
            }
            catch (SystemException)
            {
                SteelGraphInfo._Dispose();
                return false;
            }
        }

        private float ParseFloat(string strValue)
        {
            return float.Parse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private float MapX(float fX, RectangleF rRect)
        {
            return (rRect.X + fX * rRect.Width) * m_nInchToPoint;
        }

        private float MapY(float fY, RectangleF rRect)
        {
            return (rRect.Y + fY * rRect.Height) * m_nInchToPoint;
        }
    }
}
