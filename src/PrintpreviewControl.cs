using System;
using System.Data;
using System.Runtime.InteropServices;

namespace ReportExchange
{
    /// <summary>
    /// Hands the host's report data to the preview. The host's data module is a DataSet that holds
    /// its report tables and names the template, the data table and the parameter table in its
    /// ExtendedProperties.
    /// </summary>
    public class PrintpreviewControl
    {
        private DataSet m_DataModule = null;

        /// <summary>
        /// ptr is a GCHandle pointer (GCHandle.ToIntPtr) to the host's DataSet.
        /// </summary>
        public void SetDataModule(IntPtr ptr)
        {
            m_DataModule = (DataSet)GCHandle.FromIntPtr(ptr).Target;
        }

        public void FetchRecord(DataSet ReportData)
        {
            ReportData.Merge(m_DataModule);
        }

        public string GetTemplateFile()
        {
            return GetName("TemplateFile");
        }

        public string TableName()
        {
            return GetName("TableName");
        }

        public string ParamTableName()
        {
            return GetName("ParamTableName");
        }

        // A preview given its documents directly has no data module, and so no names.
        private string GetName(string strKey)
        {
            return m_DataModule?.ExtendedProperties[strKey] as string;
        }
    }
}
