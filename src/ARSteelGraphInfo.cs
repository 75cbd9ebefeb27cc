using System.Collections.Generic;

namespace ReportExchange
{
    /// <summary>
    /// A steel picture read by CSteelPicLibFace.GetARSteelGraphInfo, in points. Each entry of
    /// m_graphList starts with its type code; the label lists are indexed in step with m_valList.
    /// </summary>
    public class ARSteelGraphInfo
    {
        public enum GraphType { Line, Arc, DotLine, DashLine }

        public List<List<float>> m_graphList = new List<List<float>>();
        public List<string> m_valList = new List<string>();
        public List<ARTextPos> m_varPosList = new List<ARTextPos>();
        public List<int> m_textAligh = new List<int>();
        public List<double> m_textDegree = new List<double>();

        public void _Dispose()
        {
            m_graphList.Clear();
            m_valList.Clear();
            m_varPosList.Clear();
            m_textAligh.Clear();
            m_textDegree.Clear();
        }
    }

    /// <summary>
    /// 标注文字的位置
    /// </summary>
    public class ARTextPos
    {
        public float m_fX;
        public float m_fY;
    }
}
