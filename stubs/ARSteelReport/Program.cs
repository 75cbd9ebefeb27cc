// Stand-in for the report program (ARSteelReport.exe) that SteelDetailMng.CallSteelDetailReport
// starts: it shows no report. Given the data folder, it reads the data back with FileSerializer
// and prints what came back, writing the same lines to ARSteelReport.log in that folder.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ActiveReports;

namespace ARSteelReport
{
    class Program
    {
        static void Main(string[] args)
        {
            string strPath = args[0];
            FileSerializer serializer = new FileSerializer();
            serializer.Begin();
            serializer.Deserialize(strPath);

            string strProjectName = "";
            string strScripter = "";
            CommonFunction.GetTableParameters(serializer.ReportData, ref strProjectName, ref strScripter);
            List<string> lines = new List<string> { "工程名称: " + strProjectName, "编制人: " + strScripter };
            foreach (DataTable table in serializer.ReportData.Tables)
                lines.Add(table.TableName + ": " + table.Rows.Count + " rows");
            lines.Add("images: " + serializer.ImageData.Count);

            lines.ForEach(Console.WriteLine);
            File.WriteAllLines(strPath + "ARSteelReport.log", lines);
        }
    }
}
