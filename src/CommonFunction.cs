/*
 * Static helpers that load report definitions into a WPF ActiveReports viewer and copy values from
 * a DataSet parameter table into report parameters. Page reports are read from an rdlx file,
 * optionally given one theme, and loaded as a PageDocument. Section reports are either loaded from
 * rpx XML and run, or, for rpt, handed to the viewer by file name. Each GetTableParameters
 * overload reads only row 0 of the parameter table, one column per parameter. GetTheme returns a
 * path in the form CreatePageReport's theme argument takes, and an empty result makes
 * CreatePageReport leave the themes unchanged.
 */
using System;
using GrapeCity.ActiveReports;

using GrapeCity.ActiveReports.Expressions.ExpressionObjectModel;

using System.Data;

using System.Diagnostics;
using System.Xml;
using System.IO;



namespace ActiveReports
{
    public class CommonFunction
    {
        /// <summary>
        /// 创建一个PageReport对象
        /// </summary>
        /// <param name="name">rdlx文件名</param>
        /// <param name="viewer">查看器</param>
        /// <param name="theme">样式名</param>
        /// <returns>报表</returns>
        public static PageReport CreatePageReport(string name, GrapeCity.ActiveReports.Viewer.Wpf.Viewer viewer, string theme)
        {
            // read the PageReport rdlx definition
            GrapeCity.ActiveReports.PageReport report = new GrapeCity.ActiveReports.PageReport(new FileInfo(name));
            //set the theme
            if (!String.IsNullOrEmpty(theme)) {
                // Clearing first means the report uses only the given theme and does not add it to
                // the themes from the rdlx; a null or empty theme keeps the file's themes.
                report.Report.Themes.Clear();
                report.Report.Themes.Add(theme);
            }
            GrapeCity.ActiveReports.Document.PageDocument pgDoc = new GrapeCity.ActiveReports.Document.PageDocument(report);
            // pass the document to viewer
            viewer.LoadDocument(pgDoc);
            // The returned report is the same object the loaded document was built from.
            return report;
        }

        /// <summary>
        /// 创建一个SectionReport对象，报表类型是rpx
        /// </summary>
        /// <param name="name">文件名</param>
        /// <param name="viewer">查看器</param>
        /// <returns>报表</returns>
        public static SectionReport CreateSectionReportRpx(string name, GrapeCity.ActiveReports.Viewer.Wpf.Viewer viewer)
        {
            SectionReport report = new SectionReport();
            // add the actual report in the stream
            using (XmlReader reader = XmlReader.Create(@name))
                report.LoadLayout(reader);
            // set the printer names
            report.Document.Printer.PrinterName = "";

            viewer.LoadDocument(report.Document);
            // The layout is loaded first, and the viewer is given report.Document before Run(true)
            // generates its pages into that same document.
            report.Run(true);

            return report;
        }

        /// <summary>
        /// 创建一个SectionReport对象,类型是rpt
        /// </summary>
        /// <param name="name">文件名</param>
        /// <param name="viewer">查看器</param>
        public static void CreateSectionReportRpt(string name, GrapeCity.ActiveReports.Viewer.Wpf.Viewer viewer)
        {
            // pass the document to viewer
            viewer.LoadDocument(name);
        }

        /// <summary>
        /// Adds one parameter per column of the parameter table, its value taken from row 0.
        /// </summary>
        public static void GetTableParameters(DataSet ReportData, GrapeCity.ActiveReports.SectionReportModel.ParameterCollection Pcol)
        {
            DataTable dtParam1 = ReportData.Tables["ParametersTable"];
            // The method needs a table named ParametersTable with at least one row, since Rows[0]
            // is read for every column; Debug.Assert checks the table only in debug builds.
            Debug.Assert(null != dtParam1);

            for (int i = 0; i < dtParam1.Columns.Count; i++)
            {
                // Convert.ToString turns a DBNull cell into an empty string. Example: columns A
                // and B with row 0 values 5 and DBNull give parameters A = "5" and B = "".
                Pcol.Add(new GrapeCity.ActiveReports.SectionReportModel.Parameter() { Key = dtParam1.Columns[i].ColumnName, DefaultValue = Convert.ToString(dtParam1.Rows[0][i]) });
            }
        }

        /// <summary>
        /// 获取工程名称和编制人
        /// </summary>
        /// <param name="ReportData">报表数据源</param>
        /// <param name="ProjectName">工程名称</param>
        /// <param name="Scripter">编制人</param>
        public static void GetTableParameters(DataSet ReportData, ref string ProjectName, ref string Scripter)
        {
            DataTable dtParam1 = ReportData.Tables["ParametersTable"];
            Debug.Assert(null != dtParam1);

            for (int i = 0; i < dtParam1.Columns.Count; i++)
            {
                string cloumName = dtParam1.Columns[i].ColumnName;
                object clmValue = dtParam1.Rows[0][i];

                if (cloumName == "工程名称")
                {
                    // The as-cast yields null for DBNull or any non-string value; a ref argument
                    // whose column is absent keeps its incoming value.
                    ProjectName = clmValue as string;
                }
                if (cloumName == "编制人")
                {
                    Scripter = clmValue as string;
                }
            }
        }

        /// <summary>
        /// Reads row 0 of the named table the same way, but turns each column into a String
        /// parameter made by Parameter.Create and named after the column.
        /// </summary>
        public static void GetTableParameters(string ParamTableName, DataSet ReportData, GrapeCity.ActiveReports.Expressions.ExpressionObjectModel.ParameterCollection Pcol)
        {
            DataTable dtParam1 = ReportData.Tables[ParamTableName];
            Debug.Assert(null != dtParam1);

            for (int i = 0; i < dtParam1.Columns.Count; i++)
            {
                string cloumName = dtParam1.Columns[i].ColumnName;
                object clmValue = dtParam1.Rows[0][i];

                Parameter para = Parameter.Create(cloumName, "", ParameterType.String, ParameterState.SupplyValues, true, false, true, false, false, false, true);
                // The raw cell object is stored as CurrentValue with no conversion, unlike the
                // section-report overload, which converts each value to a string.
                para.CurrentValue = clmValue;
                Pcol.Add(para);
            }
        }

        /// <summary>
        /// 获取报表样式
        /// </summary>
        /// <param name="theme">默认表样式1-5</param>
        /// <param name="type">报表类型</param>
        /// <returns></returns>
        public static string GetTheme(int theme, string type)
        {
            switch (type) { 
                case "Page":
                    // Example: theme 3 gives ..\Theme\Style3.rdlx-theme; theme is not
                    // range-checked.
                    return string.Format("..\\Theme\\Style{0}.rdlx-theme", theme);
                case "Section":                    
                    // Section reports share one style file, so theme is ignored.
                    return "..\\Theme\\DefaultStyle.reportstyle";
                default:
                    // An empty result means no theme, and CreatePageReport skips theme setup when
                    // it receives it.
                    return "";
            }
        }
    }
}
