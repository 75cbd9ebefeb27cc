/*
 * Shows an ActiveReports preview window and an export dialog for it. ShowWindow fetches records
 * into a DataSet through the ReportExchange control. It then picks a page report (.rdlx) or a
 * section report (.rpx) from the template path, binds it to that data, loads it into the viewer
 * and shows the window modally. The loaded document, the report object and the page/section flag
 * stay in fields, so ExportBtnCommand, reached through PreviewExportCommand, can open
 * SimpleExportDlg with the matching report type. On load the dialog fills a hosted WinForms combo
 * box with that type's formats, then on confirm exports to a file the user picks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using GrapeCity.ActiveReports.Export.Excel.Section;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using GrapeCity.ActiveReports.Export.Word.Section;
using System.Data;
using System.Xml;
using System.IO;
using ActiveReports;

namespace ActiveReports
{
    /// <summary>
    /// PrintPreview.xaml 的交互逻辑
    /// </summary>
    public partial class PrintPreview : Window
    {
        // 记录是PageDocument还是SectionDocument
        private bool m_bPageDoc = false;
        //记录对应的document
        private GrapeCity.ActiveReports.Document.PageDocument m_PageDocument = null;
        /// <summary>
        /// Only one of m_PageDocument and m_SectDocument is meant to be in use at a time, selected
        /// by m_bPageDoc; LoadTemplate overwrites just the one it builds.
        /// </summary>
        private GrapeCity.ActiveReports.Document.SectionDocument m_SectDocument = null;
        //记录对应的GrapeCity.ActiveReports.PageReport或者是SectionReport
        private object m_Report = null;

        /// <summary>
        /// Data bridge used by this window: it supplies the template file path, fills ReportData,
        /// and names the data and parameter tables.
        /// </summary>
        private ReportExchange.PrintpreviewControl m_Control = new ReportExchange.PrintpreviewControl();
        // 报表数据
        private DataSet ReportData = new DataSet();

        public PrintPreview()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Loads whichever document m_bPageDoc selects into the viewer; the other document argument
        /// is stored but not shown.
        /// </summary>
        public PrintPreview(bool bPageDoc,
            GrapeCity.ActiveReports.Document.PageDocument PageDoc,
            GrapeCity.ActiveReports.Document.SectionDocument SectDoc,
            object Report)
        {
            InitializeComponent();
            m_bPageDoc = bPageDoc;
            m_PageDocument = PageDoc;
            m_SectDocument = SectDoc;
            m_Report = Report;

            if (m_bPageDoc)
                Previewer.LoadDocument(m_PageDocument);
            else
                Previewer.LoadDocument(m_SectDocument);
        }

        #region 导出按钮对应函数
        /// <summary>
        /// The export dialog's type comes only from m_bPageDoc: false gives Section and true gives
        /// Page, so this path never passes Rdl.
        /// </summary>
        public void ExportBtnCommand()
        {
            //导出
            GrapeCity.ActiveReports.Design.DesignerReportType iReportType;
            if (!m_bPageDoc)
            {
                iReportType = GrapeCity.ActiveReports.Design.DesignerReportType.Section;

            }
            else
            {
                iReportType = GrapeCity.ActiveReports.Design.DesignerReportType.Page;
            }


            // The template path is read again so the export's default file name matches the
            // template, e.g. "C:\rpt\sales.rdlx" becomes "sales". The dialog gets the live viewer,
            // which page exports render through.
            SimpleExportDlg infoDlg = new SimpleExportDlg(iReportType, m_Report, Previewer, System.IO.Path.GetFileNameWithoutExtension(m_Control.GetTemplateFile()), new BELRIRAProgressBar());

            infoDlg.ShowDialog();
        }
        #endregion



        /// <summary>
        /// 窗体close的时候把各个需要释放的对象释放一下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Print_closed(object sender, EventArgs e)
        {
            // Dropping these references when the window closes keeps the report, documents and
            // data from staying reachable through this window.
            m_PageDocument = null;
            m_SectDocument = null;
            m_Report = null;
            m_Control = null;
            if (null != ReportData)
                ReportData = null;
        }
        #region 加载报表
        /// <summary>
        /// 整体加载使用的函数
        /// </summary>
        public void ShowWindow()
        {

            // LoadReport must run before LoadTemplate, because the section report binds to
            // ReportData.Tables[0] and the page report reads its parameters and data from
            // ReportData.
            LoadReport();
            LoadTemplate();

            // Blocks until the window is closed or hidden.
            ShowDialog();
        }

        private void LoadReport()
        {
            // Clear removes the rows from every table but keeps the tables, so repeated loads do
            // not stack old rows under the new fetch.
            ReportData.Clear();
            m_Control.FetchRecord(ReportData);
        }
        //加载报表格式
        private void LoadTemplate()
        {
            // 加载报表格式
            string sTemplateFile = m_Control.GetTemplateFile();

            // 不带路径和后缀名称
            string sReportFileNoPath = sTemplateFile.Substring(0, sTemplateFile.IndexOf("."));

            // The template type is chosen by searching the whole path for ".rdlx", tested before
            // ".rpx". A path containing neither loads nothing new, and the fields and viewer keep
            // whatever they held before.
            if (sTemplateFile.IndexOf(".rdlx") != -1)
            { // 页面报表
                // The page report is read directly from the template file.
                FileInfo fi = new FileInfo(sTemplateFile);
                GrapeCity.ActiveReports.PageReport rpt = new GrapeCity.ActiveReports.PageReport(fi);
                //为rdlx报表做下处理，原因是Excel页面数据源是SqlDataSourceProvider, 配置文件是写死的，无法动态配置业务系统库。而VisualStudioDesignXmlConfigser查找数据源是按路径查找配置文件所以这里改造下，确保能加载到。

                GrapeCity.ActiveReports.Configuration.DefaultConfigurationProvider dp = new GrapeCity.ActiveReports.Configuration.DefaultConfigurationProvider();

                rpt.ConfigurationProvider = dp;

                // The PageDocument wraps the report for rendering. The flag, document and report
                // fields are updated together so that a later export opens with the Page type and
                // this report.
                GrapeCity.ActiveReports.Document.PageDocument pd = new GrapeCity.ActiveReports.Document.PageDocument(rpt);
                m_bPageDoc = true;
                m_PageDocument = pd;
                m_Report = rpt;

                // The handler is attached before the document reaches the viewer, so any
                // data-source request raised while rendering is answered from ReportData.
                pd.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(page_LocateDataSource);

                // The parameter table named by the control is read from the fetched data and
                // applied to the document's parameters before rendering.
                CommonFunction.GetTableParameters(m_Control.ParamTableName(), ReportData, pd.Parameters);

                Previewer.LoadDocument(pd);
            }
            else if (sTemplateFile.IndexOf(".rpx") != -1)
            {
                // Section reports take their data directly from ReportData rather than through a
                // LocateDataSource event.
                GrapeCity.ActiveReports.SectionReport rpt = new GrapeCity.ActiveReports.SectionReport();
                // 设置数据源
                rpt.DataSource = this.ReportData;
                // Requires the fetch to have produced at least one table; with none, Tables[0]
                // throws IndexOutOfRangeException.
                rpt.DataMember = this.ReportData.Tables[0].TableName;
                // 加载报表
                using (XmlReader reader = XmlReader.Create(sTemplateFile))
                    rpt.LoadLayout(reader);
                rpt.Document.Printer.PrinterName = "";
                m_bPageDoc = false;
                // m_SectDocument holds the same Document object the viewer shows and the export
                // later writes out, via the SectionReport in m_Report.
                m_SectDocument = rpt.Document;
                m_Report = rpt;
                // The viewer receives the document first, and Run then generates the pages into
                // that same document object.
                Previewer.LoadDocument(rpt.Document);
                rpt.Run(true);
            }
        }

        /// <summary>
        /// Every data-source request gets the one table the control names, whatever data set the
        /// report asked for. If ReportData has no table of that name, the name indexer returns
        /// null.
        /// </summary>
        private void page_LocateDataSource(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            args.Data = ReportData.Tables[m_Control.TableName()];
        }
        #endregion

        /// <summary>
        /// Hiding keeps the window and its loaded report, unlike closing, which triggers
        /// Print_closed.
        /// </summary>
        public void HideWindow()
        {
            this.Hide();
        }

        public void SetDataModulePtr(IntPtr ptr)
        {
            // The pointer is only forwarded to the data bridge.
            m_Control.SetDataModule(ptr);
        }

    }
    #region 命令体系中预览控件内部继续使用的导出报表的命令体系
    /// <summary>
    /// Lets the viewer's export command reach ExportBtnCommand. The command is always executable,
    /// and its CanExecuteChanged accessors discard subscribers, so no change is ever raised.
    /// </summary>
    public class PreviewExportCommand : System.Windows.Input.ICommand
    {

        #region ICommand Members
        public event EventHandler CanExecuteChanged
        {
            add
            {
            }

            remove
            {
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // The command parameter must be the PrintPreview window itself; any other parameter is
            // silently ignored.
            PrintPreview m_PrePreview = parameter as PrintPreview;
            if (m_PrePreview != null)
            {
                m_PrePreview.ExportBtnCommand();
            }
        }
        #endregion
    }
    #endregion

}

namespace ActiveReports
{
    public partial class SimpleExportDlg : Window
    {
        /// <summary>
        /// Chooses the format list in ExportDlg_Load and the export branch in button_Click; Page
        /// and Rdl share the page-report path.
        /// </summary>
        private readonly GrapeCity.ActiveReports.Design.DesignerReportType _reportType;
        //报表设计器传入的报表实例
        private object _report;
        //预览控件
        private GrapeCity.ActiveReports.Viewer.Wpf.Viewer _reportViewer;
        //PageReport
        private GrapeCity.ActiveReports.Document.PageDocument _runtime;
        //SectionReport
        private GrapeCity.ActiveReports.SectionReport _sectionReport = null;
        /// <summary>
        /// One save dialog serves every export from this window; its filter and file name are set
        /// again on each export.
        /// </summary>
        System.Windows.Forms.SaveFileDialog exportSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
        /// <summary>
        /// Created in ExportDlg_Load, so button_Click and both list builders depend on the Loaded
        /// event having run first.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbExportFormat = null;

        //报表别名
        private string m_ReportName = null;
        //进度条获取
        private BELRIRAProgressBar m_ProgressBar = null;
       
        /// <summary>
        /// Excel是否导出成真正的XLS页面
        /// </summary>
        public bool bImportExcelPage = false;

        /// <summary>
        /// The report must match reportType: a SectionReport for Section, since button_Click casts
        /// it, while page exports render through reportViewer.
        /// </summary>
        public SimpleExportDlg(GrapeCity.ActiveReports.Design.DesignerReportType reportType, object report, GrapeCity.ActiveReports.Viewer.Wpf.Viewer reportViewer, string ReportName, BELRIRAProgressBar _ProgressBar)
        {
            _reportType = reportType;
            _report = report;
            _reportViewer = reportViewer;
            m_ReportName = ReportName;
            m_ProgressBar = _ProgressBar;
            // InitializeComponent runs after the fields are set, so the Loaded handler can read
            // _reportType when the format list is built.
            InitializeComponent();
        }
        //无界面打印专门的构造函数
        public SimpleExportDlg(GrapeCity.ActiveReports.Document.PageDocument __runtime)
        {
            // Only _runtime is set here; InitializeComponent is not called, and the type, report,
            // viewer and progress bar keep their default values.
            _runtime = __runtime;
        }

        /// <summary>
        /// Builds the page-report format list in order: Excel, then Excel transformation device for
        /// Rdl only, then PDF, Word and image. Index 0 is always Excel, so Excel is preselected.
        /// </summary>
        private void AddPageReportExportTypes()
        {

            List<SimplePageExport> exports = new List<SimplePageExport>();
            GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtensionSettings _2007 = new GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtensionSettings();
            _2007.MultiSheet = false;
            // Pagination follows bImportExcelPage as it stands when the list is built on load;
            // changing the field later does not affect this settings object.
            _2007.Pagination = bImportExcelPage;
            // For Rdl the Excel entry uses a different display name resource, while its settings
            // and rendering extension are the same.
            exports.Add(new SimplePageExport() { DisplayName = _reportType == GrapeCity.ActiveReports.Design.DesignerReportType.Rdl ? Properties.Resources.PageExcelRE : Properties.Resources.PageExcelString, DefaultFileName = m_ReportName, Settings = _2007, Filter = Properties.Resources.Excel2007Filter, RenderingExtension = new GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension() });
            
            if (_reportType == GrapeCity.ActiveReports.Design.DesignerReportType.Rdl)
            {
                exports.Add(new SimplePageExport() { DisplayName = Properties.Resources.PageTransformationDeviceString, DefaultFileName = m_ReportName, Settings = new GrapeCity.ActiveReports.Export.Excel.Page.Settings(), Filter = Properties.Resources.ExcelFilter, RenderingExtension = new GrapeCity.ActiveReports.Export.Excel.Page.ExcelTransformationDevice() });
            }

            exports.Add(new SimplePageExport() { DisplayName =  Properties.Resources.PagePDFString, DefaultFileName = m_ReportName, Settings = new GrapeCity.ActiveReports.Export.Pdf.Page.Settings(), Filter = Properties.Resources.PDFFilter, RenderingExtension = new GrapeCity.ActiveReports.Export.Pdf.Page.PdfRenderingExtension() });

            exports.Add(new SimplePageExport() { DisplayName =  Properties.Resources.PageWordString, DefaultFileName = m_ReportName, Settings = new GrapeCity.ActiveReports.Export.Word.Page.Settings(), Filter =  Properties.Resources.WordFilter, RenderingExtension = new GrapeCity.ActiveReports.Export.Word.Page.WordRenderingExtension() });
            exports.Add(new SimplePageExport() { DisplayName =  Properties.Resources.PageImageString, DefaultFileName = m_ReportName, Settings = new GrapeCity.ActiveReports.Export.Image.Page.Settings(), Filter = Properties.Resources.ImageFilter, RenderingExtension = new GrapeCity.ActiveReports.Export.Image.Page.ImageRenderingExtension() });
            // Each entry carries its own settings object, so changes made in button_Click, such as
            // FileFormat, persist for the rest of this dialog's life.
            cmbExportFormat.DataSource = exports;
            cmbExportFormat.DisplayMember = "DisplayName";
            cmbExportFormat.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the section-report format list: Excel, PDF, RTF and TIFF. Each entry's Settings
        /// object is also the exporter that SimpleSectionExport.Export calls.
        /// </summary>
        private void AddSectionReportExportTypes()
        {
            List<SimpleSectionExport> exports = new List<SimpleSectionExport>();
            GrapeCity.ActiveReports.Export.Excel.Section.XlsExport excelSettings = new GrapeCity.ActiveReports.Export.Excel.Section.XlsExport();
            excelSettings.MultiSheet = false;
            // Cell merging is enabled, and MultiSheet is off, so the Excel export goes to one
            // sheet.
            excelSettings.UseCellMerging = true;
            exports.Add(new SimpleSectionExport()
            {
                DisplayName = Properties.Resources.SectionExcelString,
                Filter = Properties.Resources.Excel2007Filter,
                DefaultFileName = m_ReportName,
                Settings = excelSettings
            });

            exports.Add(new SimpleSectionExport() { DisplayName = Properties.Resources.SectionPDFString, Filter = Properties.Resources.PDFFilter, DefaultFileName = m_ReportName, Settings = new PdfExport() });

            exports.Add(new SimpleSectionExport() { DisplayName = Properties.Resources.SectionRTFString, Filter = Properties.Resources.RtfFilter, DefaultFileName = m_ReportName, Settings = new GrapeCity.ActiveReports.Export.Word.Section.RtfExport() });

            exports.Add(new SimpleSectionExport() { DisplayName = Properties.Resources.SectionTIFFString, Filter = Properties.Resources.TiffFilter, DefaultFileName = m_ReportName, Settings = new GrapeCity.ActiveReports.Export.Image.Tiff.Section.TiffExport() });

            cmbExportFormat.DataSource = exports;
            cmbExportFormat.DisplayMember = "DisplayName";
            cmbExportFormat.SelectedIndex = 0;
        }

        void combox_SelectionChanged(object sender, EventArgs e)
        {
            if (_reportType == GrapeCity.ActiveReports.Design.DesignerReportType.Page ||
                _reportType == GrapeCity.ActiveReports.Design.DesignerReportType.Rdl)
            {
            }
            if (_reportType == GrapeCity.ActiveReports.Design.DesignerReportType.Section)
            {
            }
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // The combo box holds SimpleSectionExport items for Section and SimplePageExport items
            // for Page or Rdl, so each branch's cast matches the list built on load.
            switch (_reportType)
            {
                case GrapeCity.ActiveReports.Design.DesignerReportType.Section:
                    // The dialog is hidden before the save dialog opens, so only the file picker
                    // and the progress bar are visible during export.
                    this.Hide();
                    exportSaveFileDialog.Filter = (cmbExportFormat.SelectedItem as SimpleSectionExport).Filter;
                    exportSaveFileDialog.FileName = (cmbExportFormat.SelectedItem as SimpleSectionExport).DefaultFileName;
                    if (exportSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        _sectionReport = _report as GrapeCity.ActiveReports.SectionReport;
                        // 删除掉已经存在的文件
                        if (File.Exists(exportSaveFileDialog.FileName))
                        {
                            File.Delete(exportSaveFileDialog.FileName);
                        }

                        GrapeCity.ActiveReports.Export.Excel.Section.XlsExport xlsExport = (cmbExportFormat.SelectedItem as SimpleSectionExport).Settings as GrapeCity.ActiveReports.Export.Excel.Section.XlsExport;
                        if (null != xlsExport)
                        {
                            // The Excel format is picked by a substring test on the full path:
                            // "sales.xlsx" gives Xlsx, while "sales.xls" gives Xls97Plus.
                            if (exportSaveFileDialog.FileName.Contains("xlsx"))
                                xlsExport.FileFormat = GrapeCity.ActiveReports.Export.Excel.Section.FileFormat.Xlsx;
                            else
                                xlsExport.FileFormat = GrapeCity.ActiveReports.Export.Excel.Section.FileFormat.Xls97Plus;
                        }
                        // If Export throws, the exception leaves this method before EndProgressbar
                        // and the completion message are reached.
                        m_ProgressBar.BeginProgressbar("正在导出，请稍后...");
                        (cmbExportFormat.SelectedItem as SimpleSectionExport).Export(_sectionReport.Document, exportSaveFileDialog.FileName);
                        m_ProgressBar.EndProgressbar();
                        MessageBox.Show((cmbExportFormat.SelectedItem as SimpleSectionExport).DisplayName + " " + Properties.Resources.ExportCompleteString);
                    }
                    break;
                case GrapeCity.ActiveReports.Design.DesignerReportType.Page:
                case GrapeCity.ActiveReports.Design.DesignerReportType.Rdl:
                    this.Hide();
                    // AddExtension is off, so the dialog returns the name as typed and does not
                    // append the filter's extension.
                    exportSaveFileDialog.AddExtension = false;
                    exportSaveFileDialog.Filter = (cmbExportFormat.SelectedItem as SimplePageExport).Filter;
                    exportSaveFileDialog.FileName = (cmbExportFormat.SelectedItem as SimplePageExport).DefaultFileName;
                    if (exportSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (File.Exists(exportSaveFileDialog.FileName))
                        {
                            File.Delete(exportSaveFileDialog.FileName);
                        }
                        GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtensionSettings xlsExport = (cmbExportFormat.SelectedItem as SimplePageExport).Settings as GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtensionSettings;
                        if (null != xlsExport)
                        {
                            // Same substring rule as the section branch, choosing between Xlsx and
                            // Xls for page reports.
                            if (exportSaveFileDialog.FileName.Contains("xlsx"))
                                xlsExport.FileFormat = GrapeCity.ActiveReports.Export.Excel.Page.FileFormat.Xlsx;
                            else
                                xlsExport.FileFormat = GrapeCity.ActiveReports.Export.Excel.Page.FileFormat.Xls;
                        }

                        SimplePageExport export = (cmbExportFormat.SelectedItem as SimplePageExport);
                        string fileName = exportSaveFileDialog.FileName;
                        m_ProgressBar.BeginProgressbar("正在导出，请稍后...");
                        // The file stream provider gets the chosen folder and the base name
                        // without extension, e.g. "D:\out\sales.pdf" becomes folder "D:\out" and
                        // name "sales".
                        GrapeCity.ActiveReports.Extensibility.Rendering.IO.StreamProvider streamProvider = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(new DirectoryInfo(System.IO.Path.GetDirectoryName(fileName)), System.IO.Path.GetFileNameWithoutExtension(fileName));
                        // Rendering goes through the viewer, so it writes the document the viewer
                        // currently holds. GetSettings turns the entry's settings object into the
                        // collection that Render expects.
                        _reportViewer.Render(export.RenderingExtension, streamProvider, export.Settings.GetSettings());
                        m_ProgressBar.EndProgressbar();
                        MessageBox.Show((cmbExportFormat.SelectedItem as SimplePageExport).DisplayName + " " + Properties.Resources.ExportCompleteString);
                    }
                    break;
            }
        }

        private void button_cancel(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Runs on Loaded: it creates a DropDownList combo box, so the user can only pick listed
        /// formats, and hosts it in the WPF layout before filling it for the report type.
        /// </summary>
        private void ExportDlg_Load(object sender, RoutedEventArgs e)
        {
            cmbExportFormat = new System.Windows.Forms.ComboBox();
            cmbExportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbExportFormat.SelectedIndexChanged += new EventHandler(combox_SelectionChanged);
            cmbExportFormat_Host2.Child = cmbExportFormat;


            // A report type other than Section, Page or Rdl fills no list, leaving the combo box
            // empty.
            if (_reportType == GrapeCity.ActiveReports.Design.DesignerReportType.Section)
            {
                AddSectionReportExportTypes();
            }
            if (_reportType == GrapeCity.ActiveReports.Design.DesignerReportType.Page ||
                _reportType == GrapeCity.ActiveReports.Design.DesignerReportType.Rdl)
            {
                AddPageReportExportTypes();
            }

        }

        private void ExportDlg_Closed(object sender, EventArgs e)
        {
            // Releasing these references on close drops the report, viewer, progress bar and combo
            // box held by this dialog.
            _report = null;
            _reportViewer = null;
            m_ProgressBar = null;
            _sectionReport = null;
            _runtime = null;
            cmbExportFormat = null;
        }
    }

    /// <summary>
    /// Describes one section-report format: the display text, the save-dialog filter, the default
    /// file name and the exporter that also carries its settings.
    /// </summary>
    class SimpleSectionExport
    {
        public string DisplayName { get; set; }
        public string Filter { get; set; }
        public string DefaultFileName { get; set; }
        public GrapeCity.ActiveReports.Export.IDocumentExportEx Settings { get; set; }

        /// <summary>
        /// Settings is cast to IDocumentExport before exporting, so each object stored there must
        /// implement that interface too.
        /// </summary>
        public void Export(GrapeCity.ActiveReports.Document.SectionDocument sectionDocument, String filePath)
        {
            ((GrapeCity.ActiveReports.Export.IDocumentExport)Settings).Export(sectionDocument, filePath);
        }
    }

    /// <summary>
    /// Describes one page-report format: a rendering extension plus the settings that button_Click
    /// passes to the viewer's Render.
    /// </summary>
    class SimplePageExport
    {
        public string DisplayName { get; set; }
        public string Filter { get; set; }
        public GrapeCity.ActiveReports.Extensibility.Rendering.IRenderingExtension RenderingExtension { get; set; }
        public string DefaultFileName { get; set; }
        public GrapeCity.ActiveReports.Extensibility.Rendering.ISettings Settings { get; set; }
    }
}
