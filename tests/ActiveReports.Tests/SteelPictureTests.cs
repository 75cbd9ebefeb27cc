/*
 * Checks how a compact steel drawing code is parsed and rendered. In the code, G entries are
 * shapes (lines given by point lists, arcs by 7 or 8 values) and T entries are labels written as
 * alignment, angle, x and y, then the text after a colon, all relative to a cell. The same code is
 * mapped into a point rectangle, drawn as a bitmap or PNG stream, and drawn per table row with the
 * row's code replaced by a picture index. It is also encoded as Base64 PNG and painted as lines
 * and text onto a page in inches. Pixel probes at chosen points check each drawing without
 * comparing whole images.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using ReportExchange;
using Xunit;

namespace ActiveReports.Tests
{
    public class SteelPictureTests
    {
        // One bar across the cell with its length centred above it.
        const string Bar = "G0:0.1,0.6,0.9,0.6;T14,0,0.5,0.55:3000";
        // The steel detail table's cell, in inches: 99 x 28 points.
        const float CellWidth = 1.377953f, CellHeight = 0.3937008f;

        // A face as a host sets it up for bitmaps: 72 points to the inch.
        static CSteelPicLibFace PointFace()
        {
            CSteelPicLibFace face = new CSteelPicLibFace();
            face.SetInchToPoint(72);
            return face;
        }

        static bool IsDark(Bitmap bmp, int x, int y)
        {
            Color c = bmp.GetPixel(x, y);
            // Dark means visible with a red channel below half, so a transparent background pixel
            // is never dark whatever its colour.
            return c.A > 0 && c.R < 128;
        }

        static void AssertBarPicture(Bitmap bmp)
        {
            // 99 x 28 px is the cell at 72 points to the inch. Row 17 lies on the bar, which sits
            // at 0.6 of the height (28 * 0.6 = 16.8), while row 26 near the bottom must stay
            // empty.
            Assert.Equal(new Size(99, 28), bmp.Size);
            Assert.True(IsDark(bmp, 50, 17));
            Assert.False(IsDark(bmp, 50, 26));
        }

        [Fact]
        public void GetARSteelGraphInfo_maps_into_the_rect_in_points()
        {
            CSteelPicLibFace face = PointFace();
            ARSteelGraphInfo graph = new ARSteelGraphInfo();
            Assert.True(face.GetARSteelGraphInfo("G0:0.1,0.6,0.9,0.6; G1:0,0,1,1,90,180,0; T14,30,0.5,0.5:3000", new RectangleF(1, 0, 2, 1), graph));

            // Worked case: the rect spans x 1..3 and y 0..1, scaled by 72. So x 0.1 maps to (1 +
            // 0.1*2)*72 = 86.4, y 0.6 maps to 43.2, and x 0.9 maps to (1 + 1.8)*72 = 201.6. The
            // list starts with the G type number, 0 here.
            Assert.Equal(new float[] { 0, 86.4f, 43.2f, 201.6f, 43.2f }, graph.m_graphList[0].Select(v => (float)Math.Round(v, 2)));
            // The arc's box maps to 72..216 by 0..72, while its values 90, 180 and 0 pass through
            // unscaled.
            Assert.Equal(new float[] { 1, 72, 0, 216, 72, 90, 180, 0 }, graph.m_graphList[1]);
            Assert.Equal("3000", graph.m_valList.Single());
            Assert.Equal(14, graph.m_textAligh.Single());
            Assert.Equal(30, graph.m_textDegree.Single());
            // The label anchor (0.5, 0.5) maps to (1 + 0.5*2)*72 = 144 and 0.5*72 = 36.
            Assert.Equal(144, graph.m_varPosList[0].m_fX, 3);
            Assert.Equal(36, graph.m_varPosList[0].m_fY, 3);
        }

        [Fact]
        public void GetARSteelGraphInfo_gives_false_and_an_empty_graph_for_a_bad_description()
        {
            CSteelPicLibFace face = new CSteelPicLibFace();
            ARSteelGraphInfo graph = new ARSteelGraphInfo();
            // One malformed number fails the whole code and leaves graph empty, even though the
            // leading Bar entry was valid.
            Assert.False(face.GetARSteelGraphInfo(Bar + ";G0:0.1,x", new RectangleF(0, 0, 1, 1), graph));
            Assert.Empty(graph.m_graphList);
            Assert.Empty(graph.m_valList);
            // The same graph object is reused; an unknown entry letter and a blank code are both
            // rejected.
            Assert.False(face.GetARSteelGraphInfo(Bar + ";X0:1", new RectangleF(0, 0, 1, 1), graph));
            Assert.False(face.GetARSteelGraphInfo(" ", new RectangleF(0, 0, 1, 1), graph));
        }

        [Fact]
        public void DrawStream_returns_a_png_of_the_cell_with_the_bar()
        {
            Stream png = new SteelDrawControl(PointFace()).DrawStream(CellWidth, CellHeight, Bar, 1);
            // Rewound so that decoding starts at the PNG header.
            png.Position = 0;
            AssertBarPicture(new Bitmap(png));
        }

        [Fact]
        public void Draw_gives_the_same_picture_and_OutsideHeight_converts_points_above_1()
        {
            SteelDrawControl control = new SteelDrawControl(PointFace());
            AssertBarPicture((Bitmap)control.Draw(CellWidth, CellHeight, Bar, 1));

            Picture pic = new Picture() { Height = 5 };
            // A value of 1 leaves the height at 5, while 144 is taken as points and divided by 72,
            // giving 2.
            control.OutsideHeight(1, pic);
            Assert.Equal(5, pic.Height);
            control.OutsideHeight(144, pic);
            Assert.Equal(2, pic.Height);
        }

        static DataTable SteelTable(object column28, object column30)
        {
            // Builds 31 untyped columns. Column 5 holds the code, and columns 28 and 30 carry the
            // values the creators may read for height. Rows 0 and 2 share one code.
            DataTable table = new DataTable("Steel");
            for (int i = 0; i < 31; ++i)
                table.Columns.Add("c" + i, typeof(object));
            foreach (string code in new[] { Bar, "G2:0,0.5,1,0.5", Bar })
            {
                DataRow row = table.NewRow();
                row[5] = code;
                row[28] = column28;
                row[30] = column30;
                table.Rows.Add(row);
            }
            return table;
        }

        static void AssertIndexes(DataTable table)
        {
            // After drawing, each code cell holds its picture's index as a string. The repeated
            // code in row 2 reuses index 0, so three rows yield only two pictures.
            Assert.Equal(new[] { "0", "1", "0" }, table.Rows.Cast<DataRow>().Select(r => (string)r[5]));
        }

        [Fact]
        public void SteelPicStreamCreater_draws_one_picture_per_code_at_the_row_height_column()
        {
            SteelPicStreamCreater creater = new SteelPicStreamCreater();
            creater.SetInchToPoint(72);
            // Column 28 carries the height, and column 30 holds a non-number that this mode must
            // not need.
            DataTable table = SteelTable(1, "unread");
            List<Stream> pictures = new List<Stream>();
            creater.CreateSteelImage(table, pictures);
            AssertIndexes(table);
            Assert.Equal(2, pictures.Count);
            pictures[0].Position = 0;
            AssertBarPicture(new Bitmap(pictures[0]));

            // A row with no code gets a blank picture of its own.
            table = SteelTable(1, "unread");
            // Row 1 loses its code, yet the indexes still come out 0, 1, 0. pictures is not
            // cleared, so it still holds the first call's streams.
            table.Rows[1][5] = DBNull.Value;
            creater.CreateSteelImage(table, pictures);
            AssertIndexes(table);

            // With SgdReport set, the height comes from column 30 and column 28 holds the unused
            // value. Picture 1, the G2 line, comes out 20 px high.
            creater.SgdReport = true;
            pictures.Clear();
            creater.CreateSteelImage(SteelTable("unread", 20), pictures);
            pictures[1].Position = 0;
            Assert.Equal(20, new Bitmap(pictures[1]).Height);
        }

        [Fact]
        public void SteelPicStringCreater_draws_one_base64_png_per_code()
        {
            DataTable table = SteelTable(1, 1);
            List<string> pictures = new List<string>();
            new SteelPicStringCreater().CreateSteelImage(table, pictures);
            AssertIndexes(table);
            Assert.Equal(2, pictures.Count);
            Bitmap bmp = new Bitmap(new MemoryStream(Convert.FromBase64String(pictures[0])));
            // The string creator draws larger than the stream one, 124 x 34 px instead of 99 x 28,
            // so the bar is probed at the matching point (62, 20).
            Assert.Equal(new Size(124, 34), bmp.Size);
            Assert.True(IsDark(bmp, 62, 20));

            table = SteelTable(1, 1);
            table.Rows[1][5] = DBNull.Value;
            new SteelPicStringCreater().CreateSteelImage(table, pictures);
            AssertIndexes(table);
        }

        static PointF Round(PointF pt)
        {
            // Rounding to three places lets float products such as 2 + 0.05*1.5 compare exactly.
            return new PointF((float)Math.Round(pt.X, 3), (float)Math.Round(pt.Y, 3));
        }

        [Fact]
        public void SteelPicPainer_leaves_the_hook_and_the_label_on_the_page_in_inches()
        {
            Page page = new Page();
            // Worked case: the rect has x 2, width 1.5, y 3 and height 0.5. Point (0.05, 0.2) maps
            // to (2.075, 3.1), and (0.95, 0.8) maps to (3.425, 3.4). A six-value G0 gives two
            // lines that join at (2.075, 3.4). The label at (0.5, 0.4) lands at (2.75, 3.2).
            new SteelPicPainer().Draw(new RectangleF(2, 3, 1.5f, 0.5f), "G0:0.05,0.2,0.05,0.8,0.95,0.8;T24,0,0.5,0.4:4500", page);
            Assert.Equal(new[] { new PointF(2.075f, 3.1f), new PointF(2.075f, 3.4f) }, new[] { Round(page.Lines[0].From), Round(page.Lines[0].To) });
            Assert.Equal(new[] { new PointF(2.075f, 3.4f), new PointF(3.425f, 3.4f) }, new[] { Round(page.Lines[1].From), Round(page.Lines[1].To) });
            Assert.Equal(2, page.Lines.Count);
            Assert.Equal("4500", page.Texts.Single().Text);
            Assert.Equal(new PointF(2.75f, 3.2f), Round(page.Texts.Single().Box.Location));
            // The page pen is left solid after drawing.
            Assert.Equal(PenStyles.Solid, page.PenStyle);
        }

        [Fact]
        public void SteelPicPainer_draws_a_7_value_arc_from_its_start_to_start_plus_sweep()
        {
            Page page = new Page();
            // Seven values are the box, a start angle, a sweep and one more value, so start 90
            // with sweep 90 ends at 180. The y axis grows downward, which puts the 90° point at
            // the bottom.
            new SteelPicPainer().Draw(new RectangleF(0, 0, 1, 1), "G1:0,0,1,1,90,90,0", page);
            // The 90° point is (0.5, 1), the 180° point (0, 0.5).
            Assert.Equal(new PointF(0.5f, 1), Round(page.Lines.First().From));
            Assert.Equal(new PointF(0, 0.5f), Round(page.Lines.Last().To));

            // 80° takes chords to 30° and 60°, then the last one to 80°, never past it.
            page = new Page();
            new SteelPicPainer().Draw(new RectangleF(0, 0, 1, 1), "G1:0,0,1,1,0,80,0", page);
            // Chords step by 30°, so a sweep of 80 takes ceil(80/30) = 3 lines.
            Assert.Equal(3, page.Lines.Count);
        }

        [Fact]
        public void SteelPicPainer_draws_an_8_value_arc_from_its_start_point_to_its_end_point()
        {
            Page page = new Page();
            // From the right point counter-clockwise to the top point, as the bitmap draws it.
            new SteelPicPainer().Draw(new RectangleF(0, 0, 1, 1), "G1:0,0,1,1,1,0.5,0.5,0", page);
            Assert.Equal(new PointF(0.5f, 0), Round(page.Lines.First().From));
            Assert.Equal(new PointF(1, 0.5f), Round(page.Lines.Last().To));
            Assert.All(page.Lines, line => Assert.True(line.From.Y <= 0.5f && line.To.Y <= 0.5f));

            // From the bottom point past 0° to the right point: the quarter between them.
            page = new Page();
            new SteelPicPainer().Draw(new RectangleF(0, 0, 1, 1), "G1:0,0,1,1,0.5,1,1,0.5", page);
            // All chords keep x at least 0.5, which rules out the long path through the left half.
            Assert.All(page.Lines, line => Assert.True(line.From.X >= 0.5f && line.To.X >= 0.5f));
        }

        [Fact]
        public void Draw_turns_an_8_value_arc_from_its_start_point_past_0_degrees_to_its_end_point()
        {
            // On a circle of radius 0.4 in, from 45° below the right point to 45° above it.
            Bitmap bmp = (Bitmap)new SteelDrawControl(PointFace()).Draw(1, 1, "G1:0.1,0.1,0.9,0.9,0.7828,0.7828,0.7828,0.2172", 1);
            Assert.Contains(Enumerable.Range(62, 5), x => IsDark(bmp, x, 36));
            Assert.DoesNotContain(Enumerable.Range(5, 5), x => IsDark(bmp, x, 36));
        }
    }
}
