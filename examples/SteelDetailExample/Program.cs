/*
 * Takes a project name, a scripter and one or more steel picture descriptions from the command
 * line. It draws each description to a PNG in the folder SteelDetailMng prepares, and records the
 * two names and the steel rows as tables in a FileSerializer's ReportData. It then serializes that
 * data into the same folder and starts the report program on it. The folder must be prepared
 * before anything is written into it, and Serialize must come before CallSteelDetailReport so that
 * the data exists when the report program starts.
 */
using System;
using System.Data;
using System.IO;
using ActiveReports;
using ReportExchange;

namespace SteelDetailExample
{
    /// <summary>
    /// Does a host's part of a steel detail report: draws each steel picture, saves the report data
    /// in the shared temp folder and starts the report program on it.
    /// </summary>
    class Program
    {
        // 钢筋明细表单元格的宽度和高度，单位inch (35 mm x 10 mm)
        const float CellWidth = 1.377953f;
        const float CellHeight = 0.3937008f;

        static int Main(string[] args)
        {
            // Beyond the two names, at least one picture description is needed, so fewer than
            // three arguments exit with 1.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: SteelDetailExample <project name> <scripter> <steel picture description>...");
                return 1;
            }

            SteelDetailMng mng = new SteelDetailMng();
            mng.CreateTempPath();
            Console.WriteLine(mng.SavePath());

            FileSerializer serializer = new FileSerializer();
            serializer.Begin();
            DataTable param = serializer.ReportData.Tables.Add("ParametersTable");
            param.Columns.Add("工程名称");
            param.Columns.Add("编制人");
            param.Rows.Add(args[0], args[1]);
            DataTable steel = serializer.ReportData.Tables.Add("SteelTable");
            steel.Columns.Add("钢筋简图");
            steel.Columns.Add("图片");

            // 位图按每英寸72点绘制
            CSteelPicLibFace face = new CSteelPicLibFace();
            face.SetInchToPoint(72);
            SteelDrawControl drawSteel = new SteelDrawControl(face);
            // Descriptions start at args[2], while file names count from 1, so args[2] becomes
            // steel1.png and args[3] becomes steel2.png.
            for (int i = 2; i < args.Length; ++i)
            {
                string strName = "steel" + (i - 1) + ".png";
                // The cell size is given in inches; at 72 points per inch, 35 mm x 10 mm is about
                // 99.2 x 28.3 points.
                using (Stream png = drawSteel.DrawStream(CellWidth, CellHeight, args[i], 1))
                using (FileStream file = File.Create(mng.SavePath() + strName))
                {
                    // CopyTo copies from the current position, so the stream is rewound in case
                    // drawing left it at the end.
                    png.Position = 0;
                    png.CopyTo(file);
                }
                // The picture column holds only the file name, without the SavePath folder.
                steel.Rows.Add(args[i], strName);
                Console.WriteLine(strName);
            }

            serializer.Serialize(mng.SavePath());
            mng.CallSteelDetailReport();
            return 0;
        }
    }
}
