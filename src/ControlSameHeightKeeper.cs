/*
 * Collects controls that share a row and, on Set, gives them all the height of the tallest one,
 * then empties the list so it can be filled for the next row. Example: heights 0.2, 0.35 and 0.3
 * all become 0.35; an empty list does nothing.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

namespace ActiveReports
{
    /// <summary>
    /// 同一行中被保留指针的控件
    /// </summary>
    public class ControlSameHeightKeeper
    {
        private List<ARControl> _ListControl = new List<ARControl>();

        public void Add(ARControl _ARControl)
        {
            _ListControl.Add(_ARControl);
        }

        public void Set()
        {
            float fCommonHeight = 0;
            foreach (ARControl control in _ListControl)
            {
                if (fCommonHeight < control.Height) fCommonHeight = control.Height;
            }
            foreach (ARControl control in _ListControl)
            {
                control.Height = fCommonHeight;
            }

            _ListControl.Clear();
        }
    }
}
