using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Documents;

namespace ActiveReports
{
    class SteelPicStreamCreater
    {
        //这两个参数是钢筋明细表的单元格的宽度和高度，由钢筋明细表的标准确定。
        //目前只有屋面结构钢筋明细表有修改的需要，按照该明细表的应用主要介于15@100和12.5@100
        //两种规格。如果明细表件了修改，这两个参数也要修改,单位inch
        SteelDrawControl DrawSteel = null;
        ReportExchange.CSteelPicLibFace  PicLibFace = null;

        /// <summary>
        /// Cell size in inches: 1.377953 in is 35 mm and 0.3937008 in is 10 mm.
        /// </summary>
        float m_fWidth = 1.377953f;
        float m_fHeight = 0.3937008f;

        //表示整个报表是否是检查所用的报表，如果是，则这个量为true
        bool m_bSgdReport = false;
        /// <summary>
        /// Picks which column holds the row height: column 30 when true, column 28 otherwise.
        /// </summary>
        public bool SgdReport
        {
            set { m_bSgdReport = value; }
        }

        public SteelPicStreamCreater()
        {
            if (null == PicLibFace)
                PicLibFace = new ReportExchange.CSteelPicLibFace();
            if (null == DrawSteel)
                DrawSteel = new SteelDrawControl(PicLibFace);
        }

        /// <summary>
        /// Forwards the inch-to-point setting to the picture library; call it before
        /// CreateSteelImage so the drawing uses it.
        /// </summary>
        public void SetInchToPoint(int nValue)
        {
            PicLibFace.SetInchToPoint(nValue);
        }

        /// <summary>
        /// 使用过之后需要手动释放内存
        /// </summary>
        public void Dispose()
        {
            DrawSteel.Dispose();
            PicLibFace.Dispose();
        }

        /// <summary>
        /// Draw steel picture to Stream cache
        /// </summary>
        /// <param name="_Table"></param>
        /// <param name="_List"></param>
        public void CreateSteelImage(DataTable _Table, List<Stream> _List)
        {
            Dictionary<string, int> _dictoary = new Dictionary<string, int>();
            int nIndex = 0;

            string SteelCode;
            foreach (System.Data.DataRow _Row in _Table.Rows)
            {
                // A DBNull cell gives an empty code, drawn as a blank picture.
                SteelCode = Convert.ToString(_Row[5]);
                if (!_dictoary.ContainsKey(SteelCode))
                {
                    // The row height is read only from the first row with each code; later rows
                    // with the same code reuse that image whatever their own height.
                    int nRowHeight = m_bSgdReport ? Convert.ToInt32(_Row[30]) : Convert.ToInt32(_Row[28]);
                    _List.Add(DrawSteel.DrawStream(m_fWidth, m_fHeight, SteelCode, nRowHeight));

                    _dictoary.Add(SteelCode, nIndex);
                    // Column 5 changes from code to index, so calling this twice on one table
                    // treats the indexes as codes.
                    _Row[5] = Convert.ToString(nIndex);
                    ++nIndex;
                }
                else
                {
                    _Row[5] = Convert.ToString(_dictoary[SteelCode]);
                }
            }
        }
    }
}
