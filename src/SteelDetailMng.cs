/*
 * Prepares a temporary folder and launches a separate report program, passing that folder as its
 * command-line argument. CreateTempPath must run first because it stores the folder that SavePath
 * returns and CallSteelDetailReport passes on. The folder is shared by later steps, and its
 * top-level files are deleted each time it is prepared.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Runtime.InteropServices;

namespace ActiveReports
{
    //----------------------------------------------------------------------------
    /// <summary>
    /// Steel Detaial Management
    /// 钢筋明细报表管理
    /// </summary>
    public class SteelDetailMng
    {
        /// <summary>
        /// Win32 ShellExecute; the StringBuilder arguments are marshalled as strings.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(
            IntPtr hwnd,
            System.Text.StringBuilder lpszOp,
            System.Text.StringBuilder lpszFile,
            System.Text.StringBuilder lpszParams,
            System.Text.StringBuilder lpszDir,
            int FsShowCmd
            );

        /// <summary>
        /// Gets the application path.
        /// 得到当前使用目录
        /// </summary>
        /// <returns></returns>
        private string GetAppPath()
        {
            return ReportExchange.AppTempPath.Get();
        }

        /// <summary>
        /// Creates the temporary path.
        /// 创建临时文件目录,如果存在删除目录中的内容，后面都是共用临时目录
        /// </summary>
        public void CreateTempPath()
        {
            // Stored for SavePath and CallSteelDetailReport.
            strPath = GetAppPath();

            if (!System.IO.Directory.Exists(strPath))
                System.IO.Directory.CreateDirectory(strPath);
            else
            {
                // Only files are deleted; File.Exists is false for directories, so subfolders and
                // their contents are left in place.
                string[] entries = System.IO.Directory.GetFileSystemEntries(strPath);
                foreach (string strTmp in entries)
                {
                    if (System.IO.File.Exists(strTmp))
                    {
                        System.IO.File.Delete(strTmp);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the path.
        ///用于保存数据的路径
        /// </summary>
        /// <returns></returns>
        public string SavePath()
        {
            return strPath;
        }

        /// <summary>
        /// Calls the steel detail report.
        /// 启动报表程序
        /// </summary>
        public void CallSteelDetailReport()
        {
            // Opens the report program with the data folder as its argument. The application base
            // directory is given as the working directory so the relative program name resolves
            // there. A show command of 1 shows the window normally.
            ShellExecute(IntPtr.Zero,
                new System.Text.StringBuilder("open"),
                new System.Text.StringBuilder(GetReportAppName()),
                new System.Text.StringBuilder(SavePath()),
                new System.Text.StringBuilder(AppDomain.CurrentDomain.BaseDirectory),
                1);
        }

        /// <summary>
        /// Gets the name of the report app.
        /// 报表程序执行文件相对路径
        /// </summary>
        /// <returns></returns>
        public string GetReportAppName()
        {
            // Relative name, resolved against the working directory passed in
            // CallSteelDetailReport.
            return "ARSteelReport.exe";
        }

        /// <summary>
        /// Set by CreateTempPath.
        /// </summary>
        private string strPath = "";
    }
}
