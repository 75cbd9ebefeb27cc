// Stand-in for the reporting library the code calls: no registry serves it here. It renders
// nothing; it keeps what it is given so that the project's code runs and can be read back.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GrapeCity.ActiveReports
{
    public class PageReport
    {
        public PageReport(FileInfo file)
        {
            Name = Path.GetFileNameWithoutExtension(file.Name);
        }

        public string Name { get; }
        public ReportDefinition Report { get; } = new ReportDefinition();
        public Configuration.DefaultConfigurationProvider ConfigurationProvider { get; set; }
    }

    public class ReportDefinition
    {
        public List<string> Themes { get; } = new List<string>();
    }

    public class SectionReport
    {
        public Document.SectionDocument Document { get; } = new Document.SectionDocument();
        public object DataSource { get; set; }
        public string DataMember { get; set; }

        /// <summary>Reads the layout through, so that a broken file fails here, and keeps its name.</summary>
        public void LoadLayout(XmlReader reader)
        {
            new XmlDocument().Load(reader);
            Document.Name = Path.GetFileNameWithoutExtension(reader.BaseURI);
        }

        public void Run(bool syncDocument)
        {
        }
    }

    public delegate void LocateDataSourceEventHandler(object sender, LocateDataSourceEventArgs args);

    public class LocateDataSourceEventArgs : System.EventArgs
    {
        public object Data { get; set; }
    }
}

namespace GrapeCity.ActiveReports.Configuration
{
    public class DefaultConfigurationProvider
    {
    }
}

namespace GrapeCity.ActiveReports.Design
{
    public enum DesignerReportType { Section, Page, Rdl }
}

namespace GrapeCity.ActiveReports.Document
{
    public class PageDocument
    {
        public PageDocument(PageReport report)
        {
            Name = report.Name;
        }

        public string Name { get; }
        public event LocateDataSourceEventHandler LocateDataSource;
        public Expressions.ExpressionObjectModel.ParameterCollection Parameters { get; } = new Expressions.ExpressionObjectModel.ParameterCollection();
    }

    public class SectionDocument
    {
        public string Name { get; set; }
        public Printer Printer { get; } = new Printer();
    }

    public class Printer
    {
        public string PrinterName { get; set; }
    }
}
