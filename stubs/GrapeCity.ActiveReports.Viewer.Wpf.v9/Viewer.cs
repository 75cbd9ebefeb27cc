// Stand-in for the reporting library's WPF viewer: no registry serves it here. It shows nothing;
// it keeps the name of the document loaded, and a render writes one small file naming the format
// and that document.
using System.Collections.Specialized;
using System.IO;
using GrapeCity.ActiveReports.Extensibility.Rendering;
using GrapeCity.ActiveReports.Extensibility.Rendering.IO;

namespace GrapeCity.ActiveReports.Viewer.Wpf
{
    public class Viewer : System.Windows.Controls.Control
    {
        public string DocumentName { get; private set; }

        public void LoadDocument(Document.PageDocument document)
        {
            DocumentName = document.Name;
        }

        public void LoadDocument(Document.SectionDocument document)
        {
            DocumentName = document.Name;
        }

        public void LoadDocument(string fileName)
        {
            DocumentName = Path.GetFileNameWithoutExtension(fileName);
        }

        public void Render(IRenderingExtension extension, StreamProvider provider, NameValueCollection settings)
        {
            using (StreamWriter writer = new StreamWriter(provider.OpenStream(extension.FileExtension)))
            {
                writer.Write(extension.GetType().Name + " " + DocumentName);
            }
        }
    }
}
