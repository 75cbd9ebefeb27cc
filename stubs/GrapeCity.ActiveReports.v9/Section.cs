// Stand-in for the reporting library the code calls: no registry serves it here. A Page keeps
// the texts and lines drawn on it for a caller to read back.
using System.Collections.Generic;
using System.Drawing;

namespace GrapeCity.ActiveReports.Document.Section
{
    public enum PenStyles { Solid, Dot }

    public class Page
    {
        public Font Font { get; set; }
        public int TextAngle { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public PenStyles PenStyle { get; set; }
        public short PenWidth { get; set; }
        public List<(string Text, RectangleF Box)> Texts { get; } = new List<(string, RectangleF)>();
        public List<(PointF From, PointF To)> Lines { get; } = new List<(PointF, PointF)>();

        public void DrawText(string text, float x, float y, float width, float height)
        {
            Texts.Add((text, new RectangleF(x, y, width, height)));
        }

        public void DrawLine(float x1, float y1, float x2, float y2)
        {
            Lines.Add((new PointF(x1, y1), new PointF(x2, y2)));
        }
    }
}

namespace GrapeCity.ActiveReports.SectionReportModel
{
    public class ARControl
    {
        public float Height { get; set; }
    }

    public class Picture : ARControl
    {
    }

    public class Parameter
    {
        public string Key { get; set; }
        public string DefaultValue { get; set; }
    }

    public class ParameterCollection : System.Collections.ObjectModel.Collection<Parameter>
    {
    }
}

namespace GrapeCity.ActiveReports.Expressions.ExpressionObjectModel
{
    public enum ParameterType { String }

    public enum ParameterState { SupplyValues }

    public class Parameter
    {
        public string Name { get; private set; }
        public object CurrentValue { get; set; }

        /// <summary>
        /// prompt, type, state and flags are ignored and only the name is kept, whereas the
        /// library's Create sets them all on the new parameter.
        /// </summary>
        public static Parameter Create(string name, string prompt, ParameterType type, ParameterState state, params bool[] flags)
        {
            return new Parameter { Name = name };
        }
    }

    public class ParameterCollection : System.Collections.ObjectModel.Collection<Parameter>
    {
    }
}
