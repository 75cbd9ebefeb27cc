// Stand-in for the reporting library the code calls: no registry serves it here. An export or a
// render writes one small file that names the format and the report, no more.
using System.Collections.Specialized;
using System.IO;

namespace GrapeCity.ActiveReports.Export
{
    public interface IDocumentExportEx
    {
    }

    public interface IDocumentExport
    {
        void Export(Document.SectionDocument document, string filePath);
    }

    public abstract class DocumentExport : IDocumentExport, IDocumentExportEx
    {
        /// <summary>
        /// What this writes is neither a spreadsheet, PDF, RTF nor TIFF, so no program of that
        /// format opens the file; the library's exporters write the real format to filePath.
        /// </summary>
        public void Export(Document.SectionDocument document, string filePath)
        {
            File.WriteAllText(filePath, GetType().Name + " " + document.Name);
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Excel.Section
{
    public enum FileFormat { Xls97Plus, Xlsx }

    public class XlsExport : DocumentExport
    {
        public bool MultiSheet { get; set; }
        public bool UseCellMerging { get; set; }
        public FileFormat FileFormat { get; set; }
    }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    public class PdfExport : DocumentExport { }
}

namespace GrapeCity.ActiveReports.Export.Word.Section
{
    public class RtfExport : DocumentExport { }
}

namespace GrapeCity.ActiveReports.Export.Image.Tiff.Section
{
    public class TiffExport : DocumentExport { }
}

namespace GrapeCity.ActiveReports.Extensibility.Rendering
{
    public interface IRenderingExtension
    {
        string FileExtension { get; }
    }

    public interface ISettings
    {
        NameValueCollection GetSettings();
    }

    public class RenderingSettings : ISettings
    {
        public virtual NameValueCollection GetSettings()
        {
            return new NameValueCollection();
        }
    }
}

namespace GrapeCity.ActiveReports.Extensibility.Rendering.IO
{
    public abstract class StreamProvider
    {
        public abstract Stream OpenStream(string fileExtension);
    }
}

namespace GrapeCity.ActiveReports.Rendering.IO
{
    public class FileStreamProvider : Extensibility.Rendering.IO.StreamProvider
    {
        private readonly DirectoryInfo m_Folder;
        private readonly string m_BaseName;

        public FileStreamProvider(DirectoryInfo folder, string baseName)
        {
            m_Folder = folder;
            m_BaseName = baseName;
        }

        public override Stream OpenStream(string fileExtension)
        {
            return File.Create(Path.Combine(m_Folder.FullName, m_BaseName + fileExtension));
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Excel.Page
{
    using GrapeCity.ActiveReports.Extensibility.Rendering;

    public enum FileFormat { Xls, Xlsx }

    public class ExcelRenderingExtensionSettings : RenderingSettings
    {
        public bool MultiSheet { get; set; }
        public bool Pagination { get; set; }
        public FileFormat FileFormat { get; set; }

        public override NameValueCollection GetSettings()
        {
            return new NameValueCollection { { "MultiSheet", MultiSheet.ToString() }, { "Pagination", Pagination.ToString() }, { "FileFormat", FileFormat.ToString() } };
        }
    }

    public class Settings : RenderingSettings { }

    public class ExcelRenderingExtension : IRenderingExtension { public string FileExtension => ".xls"; }

    public class ExcelTransformationDevice : IRenderingExtension { public string FileExtension => ".xls"; }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Page
{
    public class Settings : Extensibility.Rendering.RenderingSettings { }

    public class PdfRenderingExtension : Extensibility.Rendering.IRenderingExtension { public string FileExtension => ".pdf"; }
}

namespace GrapeCity.ActiveReports.Export.Word.Page
{
    public class Settings : Extensibility.Rendering.RenderingSettings { }

    public class WordRenderingExtension : Extensibility.Rendering.IRenderingExtension { public string FileExtension => ".doc"; }
}

namespace GrapeCity.ActiveReports.Export.Image.Page
{
    public class Settings : Extensibility.Rendering.RenderingSettings { }

    public class ImageRenderingExtension : Extensibility.Rendering.IRenderingExtension { public string FileExtension => ".tif"; }
}
