using System.IO;

namespace ReportExchange
{
    /// <summary>
    /// 报表数据的临时目录
    /// </summary>
    public static class AppTempPath
    {
        /// <summary>
        /// The folder under the user's temp folder where a host saves report data for the report
        /// program. It ends with the directory separator, since file names are appended to it.
        /// </summary>
        public static string Get()
        {
            return Path.Combine(Path.GetTempPath(), "ARSteelReport") + Path.DirectorySeparatorChar;
        }
    }
}
