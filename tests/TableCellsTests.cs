/*
 * Table zones of part 001 through the wrapper: a paragraph of tab-separated fields in a page's
 * text is recognized as a table zone whose cells follow the fields and can be laid out again.
 */
namespace Normenex.JalveRixSDK.Tests
{
    using System.IO;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;
    using Xunit;

    public class TableCellsTests
    {
        [Fact]
        public void ATabSeparatedParagraphIsATableZoneWhoseCellsCanBeLaidOutAgain()
        {
            // Five lines, the longest 14 characters: each character is 10 by 12 pixels.
            string folder = Path.Combine(Path.GetTempPath(), "jalverix-tests-table");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "table.png");
            // 140 by 60 pixels is 14 characters of 10 pixels by 5 lines of 12, the size the text
            // below needs; the image itself is plain white.
            using (System.Drawing.Bitmap drawn = new System.Drawing.Bitmap(140, 60))
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(drawn))
                    graphics.Clear(System.Drawing.Color.White);
                drawn.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            // The blank second line sets "Order 7" apart from the three tab-separated lines, which
            // start on the third line, at y = 2 × 12 = 24.
            File.WriteAllText(Path.Combine(folder, "table.txt"), "Order 7\n\nItem\tQty\tPrice\nPens\t12\t3.50\nInk\t2\n");
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page page;
                document.LoadImage(file, -1, -1, out page);
                document.Recognize();
                OCRZones zones;
                OCRZone flow, table;
                page.GetOCRZones(out zones);
                zones.GetItem(0, out flow);
                zones.GetItem(1, out table);
                TableCells none, cells, again;
                // The first zone is the flow zone of "Order 7", which has no cells, so none comes
                // back null.
                flow.GetTableCells(out none);
                Assert.Equal(ZONETYPE.WT_FLOW, flow.Type);
                Assert.Null(none);
                Assert.Equal(ZONETYPE.WT_TABLE, table.Type);
                Statistics statistics;
                document.GetStatistics(out statistics);
                Assert.Equal(new[] { 2, 1 }, new[] { statistics.ZoneNum, statistics.TableNum });

                // A cell per field; the last field of a short line spans the columns left over.
                table.GetTableCells(out cells);
                TableCell price, last;
                // Cells are numbered row by row, 3 + 3 + 2 = 8, so index 2 is "Price" and index 7
                // is "2" on the "Ink" row.
                cells.GetItem(2, out price);
                cells.GetItem(7, out last);
                Assert.Equal(new[] { 8, 3, 3 }, new[] { cells.Count, cells.ColumnCount, cells.RowCount });
                // Columns are 40, 40 and 60 pixels wide, filling the 140-pixel page, so Price runs
                // from 40 + 40 = 80 to 140, on the first row from 24 to 36.
                Assert.Equal(new IPRORECT { left = 80, top = 24, right = 140, bottom = 36 }, price.Rect(CELLMAPPING.CM_PIXELS));
                // The short row's last field spans grid columns 1 to 3 with the right edge
                // exclusive, so in pixels it runs from 40 to 140, on the third row from 48 to 60.
                Assert.Equal(new IPRORECT { left = 1, top = 2, right = 3, bottom = 3 }, last.Rect(CELLMAPPING.CM_GRIDS));
                Assert.Equal(new IPRORECT { left = 40, top = 48, right = 140, bottom = 60 }, last.Rect(CELLMAPPING.CM_PIXELS));
                Assert.Equal(new[] { 40, 40, 60, 12, 12, 12 }, new[] { cells.GetColumnWidth(0), cells.GetColumnWidth(1), cells.GetColumnWidth(2), cells.GetRowHeight(0), cells.GetRowHeight(1), cells.GetRowHeight(2) });
                // Indexes past the 3 columns or the 8 cells throw COMException.
                Assert.Throws<COMException>(() => cells.GetColumnWidth(3));
                Assert.Throws<COMException>(() => cells.GetItem(8, out last));
                Assert.Equal(ZONETYPE.WT_FLOW, price.Type);
                // The type set on a cell is still there when the same index is fetched again.
                price.Type = ZONETYPE.WT_GRAPHIC;
                cells.GetItem(2, out price);
                Assert.Equal(ZONETYPE.WT_GRAPHIC, price.Type);

                // An even grid, kept by the zone, until the cells are located again.
                cells.SetGrid(2, 2);
                cells.GetItem(3, out last);
                Assert.Equal(new[] { 4, 2, 2, 70, 18 }, new[] { cells.Count, cells.ColumnCount, cells.RowCount, cells.GetColumnWidth(1), cells.GetRowHeight(1) });
                Assert.Equal(new IPRORECT { left = 70, top = 42, right = 140, bottom = 60 }, last.Rect(CELLMAPPING.CM_PIXELS));
                // A second TableCells fetched from the zone sees the grid too; a grid with zero
                // columns throws.
                table.GetTableCells(out again);
                Assert.Equal(4, again.Count);
                Assert.Throws<COMException>(() => cells.SetGrid(0, 1));
                // LocateCells restores the 8 cells from the fields, which the other TableCells
                // object also shows; last is fetched anew because index 7 did not exist in the
                // grid.
                cells.LocateCells();
                cells.GetItem(7, out last);
                Assert.Equal(new[] { 8, 3, 3, 60 }, new[] { again.Count, again.ColumnCount, again.RowCount, again.GetColumnWidth(2) });
                // Widening column 0 from 40 to 50 shifts the cells after it by 10, so the spanning
                // cell runs from 50 to 150, past the page edge.
                cells.SetColumnWidth(0, 50);
                Assert.Equal(new IPRORECT { left = 50, top = 48, right = 150, bottom = 60 }, last.Rect(CELLMAPPING.CM_PIXELS));
            }
        }
    }
}
