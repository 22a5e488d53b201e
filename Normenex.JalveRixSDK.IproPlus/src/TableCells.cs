/*
 * Drives a table's grid through its COM cell collection. Enumeration, indexed access and Count
 * read the cells. SetGrid, the width and height setters, the merges and the splits reshape the
 * grid, and LocateCells asks the engine to find the cells itself. Every method forwards its
 * arguments unchanged, so range checks and validation are left to the engine. Returned cells,
 * engine and document are wrapped in new managed objects that the caller owns, and Dispose
 * releases the collection's COM object and clears pInterface.
 */
#define DEBUG
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class TableCells : IproPlusClass, IDisposable
	{
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ITableCells pInterface;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		internal TableCells(object p)
		{
			this.strStack = null;
			this.pInterface = (ITableCells)p;
			CDebugObjects.Debug(this);
		}

		private void ReleaseInterface()
		{
			try
			{
				if (this.pInterface != null)
				{
					Marshal.ReleaseComObject(this.pInterface);
				}
			}
			catch
			{
			}
			finally
			{
				this.pInterface = null;
			}
		}

		private void TraceAndReleaseInterface()
		{
			if (this.strStack != null)
			{
				Debug.Write(this.strStack);
			}
			try
			{
				if (this.pInterface != null)
				{
					Marshal.ReleaseComObject(this.pInterface);
				}
			}
			catch
			{
			}
			finally
			{
				this.pInterface = null;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new TableCellEnumerator(this.pInterface.GetEnumerator());
		}

		/// <summary>
		/// A null item from the indexer becomes a null TableCell rather than a wrapper around
		/// nothing, so callers must check the out value.
		/// </summary>
		public void GetItem(int Index, out TableCell TableCell)
		{
			TableCell tableCell;
			ITableCell item = this.pInterface[Index];
			if (item != null)
			{
				tableCell = new TableCell(item);
			}
			else
			{
				tableCell = null;
			}
			TableCell = tableCell;
		}

		public int Count
		{
			get
			{
				return this.pInterface.Count;
			}
		}

		public void GetEngine(out Engine Engine)
		{
			Engine engine;
			IEngine item = this.pInterface.Engine;
			if (item != null)
			{
				engine = new Engine(item);
			}
			else
			{
				engine = null;
			}
			Engine = engine;
		}

		public void GetDocument(out Document Document)
		{
			Document document;
			IDocument item = this.pInterface.Document;
			if (item != null)
			{
				document = new Document(item);
			}
			else
			{
				document = null;
			}
			Document = document;
		}

		public void LocateCells()
		{
			this.pInterface.LocateCells();
		}

		/// <summary>
		/// The column and row counts go straight to the engine; ColumnCount and RowCount then read
		/// back whatever grid the engine holds.
		/// </summary>
		public void SetGrid([In] int Columns, [In] int Rows)
		{
			this.pInterface.SetGrid(Columns, Rows);
		}

		public int GetColumnWidth([In] int Column)
		{
			return this.pInterface.GetColumnWidth(Column);
		}

		public void SetColumnWidth([In] int Column, [In] int Width)
		{
			this.pInterface.SetColumnWidth(Column, Width);
		}

		public int GetRowHeight([In] int Row)
		{
			return this.pInterface.GetRowHeight(Row);
		}

		public void SetRowHeight([In] int Row, [In] int Height)
		{
			this.pInterface.SetRowHeight(Row, Height);
		}

		/// <summary>
		/// Row defaults to -1 when omitted, and that value is passed through as is; Start and End
		/// are not checked here.
		/// </summary>
		public void MergeColumns([In] int Start, [In] int End, [In] [Optional, DefaultParameterValue(-1)] int Row)
		{
			this.pInterface.MergeColumns(Start, End, Row);
		}

		public void MergeRows([In] int Start, [In] int End, [In] [Optional, DefaultParameterValue(-1)] int Column)
		{
			this.pInterface.MergeRows(Start, End, Column);
		}

		/// <summary>
		/// Position and Row both default to -1 and are forwarded unchanged, so a caller who wants
		/// to give Row while leaving Position at its default must use a named argument.
		/// </summary>
		public void SplitColumn([In] int Column, [In] [Optional, DefaultParameterValue(-1)] int Position, [In] [Optional, DefaultParameterValue(-1)] int Row)
		{
			this.pInterface.SplitColumn(Column, Position, Row);
		}

		public void SplitRow([In] int Row, [In] [Optional, DefaultParameterValue(-1)] int Position, [In] [Optional, DefaultParameterValue(-1)] int Column)
		{
			this.pInterface.SplitRow(Row, Position, Column);
		}

		/// <summary>
		/// TableBorder and CellBorder are separate settings on the COM object, and each setter
		/// writes through immediately.
		/// </summary>
		public CELLBORDERSTYLE TableBorder
		{
			get
			{
				return this.pInterface.TableBorder;
			}
			set
			{
				this.pInterface.TableBorder = value;
			}
		}

		public CELLBORDERSTYLE CellBorder
		{
			get
			{
				return this.pInterface.CellBorder;
			}
			set
			{
				this.pInterface.CellBorder = value;
			}
		}

		public int ColumnCount
		{
			get
			{
				return this.pInterface.ColumnCount;
			}
		}

		public int RowCount
		{
			get
			{
				return this.pInterface.RowCount;
			}
		}

		/// <summary>
		/// When disposing is true, the plain release path runs. When it is false, the inherited
		/// strStack is first written to debug output if present.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseInterface();
			}
			else
			{
				this.TraceAndReleaseInterface();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
