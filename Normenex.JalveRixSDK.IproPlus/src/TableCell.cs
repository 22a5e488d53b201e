/*
 * Wraps one table cell COM object. Its zone type can be read and written, its rectangle can be
 * requested under a given CELLMAPPING, and its engine and document come back as new managed
 * wrappers. Each call goes straight to pInterface, and Dispose releases that object and clears the
 * field.
 */
#define DEBUG
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class TableCell : IproPlusClass, IDisposable
	{
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ITableCell pInterface;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		internal TableCell(object p)
		{
			this.strStack = null;
			this.pInterface = (ITableCell)p;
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

		/// <summary>
		/// Each call builds a new Engine wrapper; the caller owns it and must dispose it separately
		/// from this cell.
		/// </summary>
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

		/// <summary>
		/// The mapping is passed unchanged and the IPRORECT comes from the engine; this wrapper
		/// does no coordinate conversion itself.
		/// </summary>
		public IPRORECT Rect([In] CELLMAPPING Mapping)
		{
			return this.pInterface.Rect(Mapping);
		}

		public ZONETYPE Type
		{
			get
			{
				return this.pInterface.Type;
			}
			// The setter writes through to the COM object at once, so there is no local copy to
			// keep in sync.
			set
			{
				this.pInterface.Type = value;
			}
		}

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
