/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the cells of a table
 * zone, a paragraph of the page text each of whose lines holds tab-separated fields (see
 * Results.cs). The table is a grid over the zone: a row for each line, from the line's top in the
 * text grid; a column for each field position, its left edge the leftmost start of that field in
 * any line, its right edge the next column's left (the zone's right for the last column). Each
 * field is a cell of its row and column; the last field of a line spans the columns left over.
 * SetGrid lays out an even grid of a cell for each column and row, LocateCells the cells of the
 * fields again, and the column widths and row heights move the edges after them. The grid stays
 * with the page's results until it is recognized again.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class TableCell : ITableCell
    {
        readonly Page page;
        /// <summary>The column and row edges of the grid the cell was laid out on, in pixels.</summary>
        readonly int[] columns, rows;
        /// <summary>The cell in grid positions: first column and row, and those after the last.</summary>
        readonly IPRORECT grid;
        ZONETYPE type = ZONETYPE.WT_FLOW;

        public TableCell(Page page, int[] columns, int[] rows, IPRORECT grid)
        {
            this.page = page;
            this.columns = columns;
            this.rows = rows;
            this.grid = grid;
        }

        IEngine ITableCell.Engine { get { return ((IPage)page).Engine; } }
        IDocument ITableCell.Document { get { return ((IPage)page).Document; } }
        IPRORECT ITableCell.Rect(CELLMAPPING Mapping)
        {
            switch (Mapping)
            {
                case CELLMAPPING.CM_GRIDS: return grid;
                case CELLMAPPING.CM_PIXELS: return new IPRORECT { left = columns[grid.left], top = rows[grid.top], right = columns[grid.right], bottom = rows[grid.bottom] };
                default: throw Com.InvalidArgument("Mapping");
            }
        }
        ZONETYPE ITableCell.Type { get { return type; } set { type = value; } }
    }

    internal class TableCells : ITableCells
    {
        readonly Page page;
        readonly int first, last;
        int[] columns, rows;
        List<TableCell> items;

        TableCells(Page page, int first, int last)
        {
            this.page = page;
            this.first = first;
            this.last = last;
            ((ITableCells)this).LocateCells();
        }

        /// <summary>The cells of the table zone from character first to last of the page text.</summary>
        internal static TableCells Of(Page page, int first, int last)
        {
            TableCells table;
            if (!page.Layout.Tables.TryGetValue(first, out table))
                page.Layout.Tables[first] = table = new TableCells(page, first, last);
            return table;
        }

        /// <summary>A new grid of these edges, with cells at the grid positions given.</summary>
        void Lay(int[] columns, int[] rows, IEnumerable<IPRORECT> cells)
        {
            this.columns = columns;
            this.rows = rows;
            items = cells.Select(cell => new TableCell(page, columns, rows, cell)).ToList();
        }

        static IPRORECT Grid(int left, int top, int right)
        {
            return new IPRORECT { left = left, top = top, right = right, bottom = top + 1 };
        }

        /// <summary>Moves the edges after edge index by delta pixels; a width or height must stay positive.</summary>
        static void Resize(int[] edges, int index, int size, string what)
        {
            int delta = size - Size(edges, index, what);
            if (size <= 0)
                throw Com.InvalidArgument(what == "Column" ? "Width" : "Height");
            for (int i = index + 1; i < edges.Length; i++)
                edges[i] += delta;
        }

        static int Size(int[] edges, int index, string what)
        {
            if (index < 0 || index >= edges.Length - 1)
                throw Com.InvalidArgument(what);
            return edges[index + 1] - edges[index];
        }

        IEnumerator ITableCells.GetEnumerator() { return items.GetEnumerator(); }
        ITableCell ITableCells.this[int Index] { get { return Com.Item(items, Index); } }
        int ITableCells.Count { get { return items.Count; } }
        IEngine ITableCells.Engine { get { return ((IPage)page).Engine; } }
        IDocument ITableCells.Document { get { return ((IPage)page).Document; } }

        void ITableCells.LocateCells()
        {
            Layout layout = page.Layout;
            IPRORECT bounds = layout.Bounds(first, last);
            // The first character of each line, and the tabs that end its fields but the last.
            List<int> starts = new List<int> { first };
            List<List<int>> tabs = new List<List<int>> { new List<int>() };
            for (int i = first; i <= last; i++)
                if (layout.Text[i] == '\n')
                {
                    starts.Add(i + 1);
                    tabs.Add(new List<int>());
                }
                else if (layout.Text[i] == '\t')
                    tabs[tabs.Count - 1].Add(i);
            int count = tabs.Max(line => line.Count) + 1;
            int[] columnEdges = Enumerable.Range(0, count + 1).Select(column => column == 0 ? bounds.left : column == count ? bounds.right
                : tabs.Where(line => line.Count >= column).Min(line => layout.Boxes[line[column - 1]].right)).ToArray();
            int[] rowEdges = starts.Select(start => layout.Boxes[start].top).Concat(new[] { bounds.bottom }).ToArray();
            Lay(columnEdges, rowEdges, tabs.SelectMany((line, row) => Enumerable.Range(0, line.Count + 1).Select(column => Grid(column, row, column == line.Count ? count : column + 1))));
        }

        void ITableCells.SetGrid(int Columns, int Rows)
        {
            if (Columns < 1 || Rows < 1)
                throw Com.InvalidArgument(Columns < 1 ? "Columns" : "Rows");
            int left = columns[0], width = columns[columns.Length - 1] - left, top = rows[0], height = rows[rows.Length - 1] - top;
            Lay(Enumerable.Range(0, Columns + 1).Select(column => left + width * column / Columns).ToArray(),
                Enumerable.Range(0, Rows + 1).Select(row => top + height * row / Rows).ToArray(),
                Enumerable.Range(0, Rows).SelectMany(row => Enumerable.Range(0, Columns).Select(column => Grid(column, row, column + 1))));
        }

        int ITableCells.GetColumnWidth(int Column) { return Size(columns, Column, "Column"); }
        void ITableCells.SetColumnWidth(int Column, int Width) { Resize(columns, Column, Width, "Column"); }
        int ITableCells.GetRowHeight(int Row) { return Size(rows, Row, "Row"); }
        void ITableCells.SetRowHeight(int Row, int Height) { Resize(rows, Row, Height, "Row"); }
        void ITableCells.MergeColumns(int Start, int End, int Row) { throw Com.NotImplemented(); }
        void ITableCells.MergeRows(int Start, int End, int Column) { throw Com.NotImplemented(); }
        void ITableCells.SplitColumn(int Column, int Position, int Row) { throw Com.NotImplemented(); }
        void ITableCells.SplitRow(int Row, int Position, int Column) { throw Com.NotImplemented(); }
        CELLBORDERSTYLE ITableCells.TableBorder { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        CELLBORDERSTYLE ITableCells.CellBorder { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int ITableCells.ColumnCount { get { return columns.Length - 1; } }
        int ITableCells.RowCount { get { return rows.Length - 1; } }
    }
}
