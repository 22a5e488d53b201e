/*
 * Wraps one named section of a user dictionary and gives access to its name, its engine and its
 * item collection. GetUDItems wraps the section's COM item collection in a new UDItems, through
 * which items are added, listed and removed. Dispose releases the section's COM object and clears
 * pInterface.
 */
#define DEBUG
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class UDSection : IproPlusClass, IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal IUDSection pInterface;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		internal UDSection(object p)
		{
			this.strStack = null;
			this.pInterface = (IUDSection)p;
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

		public string Name
		{
			get
			{
				return this.pInterface.Name;
			}
		}

		/// <summary>
		/// A new UDItems is built on every call and the caller owns it; disposing this section does
		/// not dispose item collections already handed out.
		/// </summary>
		public void GetUDItems(out UDItems UDItems)
		{
			UDItems uDItems;
			IUDItems item = this.pInterface.UDItems;
			if (item != null)
			{
				uDItems = new UDItems(item);
			}
			else
			{
				uDItems = null;
			}
			UDItems = uDItems;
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

		/// <summary>
		/// When disposing is false, the inherited strStack is first written to debug output if it
		/// is set, and the COM object is then released the same way.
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
