/*
 * Replaces the steel code in column 5 of each row with the index of its picture string in the
 * caller's list, drawing each distinct code only once at a fixed 124 by 34 size. Example: rows
 * with codes A, B, A add two strings, and their column 5 cells become "0", "1", "0". Indices start
 * at 0 on every call, whatever the list already holds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;

namespace ActiveReports
{
    class SteelPicStringCreater
    {
        private int m_nWidth = 124; //124px
        private int m_nHeight = 34; //34px

        private ReportExchange.CSteelPicStringFormat m_SteelPicFormat = null;

        public SteelPicStringCreater()
        {
            if (null == m_SteelPicFormat)
                m_SteelPicFormat = new ReportExchange.CSteelPicStringFormat();
        }

        public void CreateSteelImage(System.Data.DataTable _Table, List<string> _List)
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
                    _List.Add(m_SteelPicFormat.DrawString(m_nWidth, m_nHeight, SteelCode));

                    _dictoary.Add(SteelCode, nIndex);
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
