/*
 * Exercises the report helpers against small in-memory data, with one parameters table built once
 * and reused throughout. It checks that a host DataSet handed over as a GCHandle pointer reaches a
 * preview control together with its names. It checks that the table's columns become parameters
 * for both the page and the section report models, and that theme paths are chosen by report type.
 * It also checks that pictures in a row are levelled to one height, and that a serializer
 * round-trips tables and image strings through a temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using ReportExchange;
using Xunit;
using PageParameters = GrapeCity.ActiveReports.Expressions.ExpressionObjectModel.ParameterCollection;

namespace ActiveReports.Tests
{
    public class ReportDataTests
    {
        /// <summary>
        /// Adds a table under the name the other tests look up, with two text columns and one row.
        /// It returns the same DataSet so calls can be chained. Calling it twice on one DataSet
        /// would throw DuplicateNameException, since table names in a DataSet must be unique.
        /// </summary>
        internal static DataSet WithParameters(DataSet data)
        {
            DataTable param = data.Tables.Add("ParametersTable");
            param.Columns.Add("工程名称");
            param.Columns.Add("编制人");
            param.Rows.Add("办公楼", "张三");
            return data;
        }

        [Fact]
        public void PrintpreviewControl_hands_over_the_hosts_DataSet_and_its_names()
        {
            DataSet host = WithParameters(new DataSet());
            host.ExtendedProperties["TemplateFile"] = "Steel.rpx";
            host.ExtendedProperties["TableName"] = "ParametersTable";
            host.ExtendedProperties["ParamTableName"] = "Params";
            // The host DataSet is held by a normal GCHandle so that only its IntPtr is handed
            // over; the finally block frees the handle whether or not an assertion fails.
            GCHandle handle = GCHandle.Alloc(host);
            try
            {
                PrintpreviewControl control = new PrintpreviewControl();
                control.SetDataModule(GCHandle.ToIntPtr(handle));
                DataSet reportData = new DataSet();
                // FetchRecord fills the caller's own empty DataSet, so the row is read back from
                // reportData and not from host.
                control.FetchRecord(reportData);
                Assert.Equal("张三", reportData.Tables["ParametersTable"].Rows[0]["编制人"]);
                Assert.Equal("Steel.rpx", control.GetTemplateFile());
                Assert.Equal("ParametersTable", control.TableName());
                Assert.Equal("Params", control.ParamTableName());
            }
            finally
            {
                handle.Free();
            }
        }

        [Fact]
        public void GetTableParameters_reads_project_and_scripter_and_fills_page_parameters()
        {
            DataSet data = WithParameters(new DataSet());
            string project = null, scripter = null;
            // The ref overload yields the row's first value as project and its second as scripter,
            // as the two assertions show.
            CommonFunction.GetTableParameters(data, ref project, ref scripter);
            Assert.Equal("办公楼", project);
            Assert.Equal("张三", scripter);

            PageParameters parameters = new PageParameters();
            // The named overload turns each column into one page parameter in column order, with
            // the column name as Name and the row's cell as CurrentValue.
            CommonFunction.GetTableParameters("ParametersTable", data, parameters);
            Assert.Equal(new[] { "工程名称", "编制人" }, parameters.Select(p => p.Name));
            Assert.Equal(new object[] { "办公楼", "张三" }, parameters.Select(p => p.CurrentValue));
        }

        [Fact]
        public void GetTableParameters_fills_section_parameters()
        {
            ParameterCollection parameters = new ParameterCollection();
            // Section reports get the same mapping, with the column name going to Key and the cell
            // going to DefaultValue.
            CommonFunction.GetTableParameters(WithParameters(new DataSet()), parameters);
            Assert.Equal(new[] { "工程名称", "编制人" }, parameters.Select(p => p.Key));
            Assert.Equal(new[] { "办公楼", "张三" }, parameters.Select(p => p.DefaultValue));
        }

        [Fact]
        public void GetTheme_names_the_theme_file_by_report_type()
        {
            // For index 3, a Page report gets Style3.rdlx-theme and a Section report gets
            // DefaultStyle.reportstyle. A type such as Rdl yields an empty string instead of a
            // path.
            Assert.Equal("..\\Theme\\Style3.rdlx-theme", CommonFunction.GetTheme(3, "Page"));
            Assert.Equal("..\\Theme\\DefaultStyle.reportstyle", CommonFunction.GetTheme(3, "Section"));
            Assert.Equal("", CommonFunction.GetTheme(3, "Rdl"));
        }

        [Fact]
        public void ControlSameHeightKeeper_gives_a_row_its_tallest_height_then_starts_a_new_row()
        {
            // Worked case: heights 1, 3 and 2 are collected, and Set raises all three to 3. The
            // next Add after Set must start an empty row, so a lone picture of height 1 stays 1
            // and is not lifted to 3.
            ControlSameHeightKeeper keeper = new ControlSameHeightKeeper();
            Picture[] row = { new Picture { Height = 1 }, new Picture { Height = 3 }, new Picture { Height = 2 } };
            foreach (Picture pic in row)
                keeper.Add(pic);
            keeper.Set();
            Assert.All(row, pic => Assert.Equal(3, pic.Height));

            Picture next = new Picture { Height = 1 };
            keeper.Add(next);
            keeper.Set();
            Assert.Equal(1, next.Height);
        }

        [Fact]
        public void FileSerializer_brings_back_the_tables_and_the_images()
        {
            // A unique folder under the temp path, ending in a directory separator, which is the
            // form passed to Serialize and Deserialize.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(path);
            try
            {
                FileSerializer saved = new FileSerializer();
                // Begin is called on every instance before its ReportData or ImageData is touched,
                // including the instance that only deserializes.
                saved.Begin();
                WithParameters(saved.ReportData);
                saved.ImageData.AddRange(new[] { "first", "second" });
                saved.Serialize(path);

                FileSerializer loaded = new FileSerializer();
                loaded.Begin();
                loaded.Deserialize(path);
                Assert.Equal("办公楼", loaded.ReportData.Tables["ParametersTable"].Rows[0]["工程名称"]);
                Assert.Equal(new List<string> { "first", "second" }, loaded.ImageData);

                FileSerializer lost = new FileSerializer();
                lost.Begin();
                // Serializing into a subfolder that was never created must fail. ThrowsAny also
                // accepts derived types such as DirectoryNotFoundException.
                Assert.ThrowsAny<IOException>(() => lost.Serialize(path + "missing" + Path.DirectorySeparatorChar));
            }
            finally
            {
                // The recursive delete removes whatever Serialize wrote, even after a failed
                // assertion.
                Directory.Delete(path, true);
            }
        }
    }
}
