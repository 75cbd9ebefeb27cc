/*
 * Two xUnit tests of SteelDetailMng run against the real temp folder. The first checks that a
 * second CreateTempPath removes files left in the folder and that SavePath ends with a separator.
 * The second serializes parameters and a two-row table into the folder, starts the report program,
 * and reads back the log that program writes there.
 */
using System.Data;
using System.IO;
using ActiveReports;
using Xunit;

namespace ActiveReports.Tests
{
    // These share the one temp folder that SteelDetailMng works in, so they do not run in parallel.
    [Collection("AppTempPath")]
    public class SteelDetailMngTests
    {
        [Fact]
        public void CreateTempPath_empties_the_folder_that_SavePath_names()
        {
            SteelDetailMng mng = new SteelDetailMng();
            mng.CreateTempPath();
            // A file written between the two calls must be gone after the second call, which shows
            // that CreateTempPath empties the folder and does not merely create it.
            File.WriteAllText(mng.SavePath() + "old.sd", "old");
            mng.CreateTempPath();
            Assert.Empty(Directory.GetFiles(mng.SavePath()));
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), mng.SavePath());
        }

        [Fact]
        public void CallSteelDetailReport_starts_the_report_program_on_the_saved_data()
        {
            SteelDetailMng mng = new SteelDetailMng();
            mng.CreateTempPath();
            FileSerializer serializer = new FileSerializer();
            serializer.Begin();
            ReportDataTests.WithParameters(serializer.ReportData);
            DataTable steel = serializer.ReportData.Tables.Add("Steel");
            steel.Columns.Add("钢筋简图");
            steel.Rows.Add("G0:0.1,0.6,0.9,0.6");
            steel.Rows.Add("G2:0,0.5,1,0.5");
            serializer.Serialize(mng.SavePath());

            // The log is read right after this call, so the test passes only if the report program
            // has finished writing the log by the time the call returns.
            mng.CallSteelDetailReport();

            string log = File.ReadAllText(mng.SavePath() + "ARSteelReport.log");
            Assert.Contains("办公楼", log);
            Assert.Contains("张三", log);
            // Two rows were added to the table named Steel, so the log line for that table must
            // read 2 rows.
            Assert.Contains("Steel: 2 rows", log);
        }
    }
}
