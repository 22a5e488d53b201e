/*
 * Wraps one interface language of the engine and exposes its ID, its name, its Name_639_2B string
 * and its engine, all read-only. Each property reads the COM object on every access. Dispose
 * releases the COM object and clears pInterface, after which every member throws
 * NullReferenceException.
 */
#define DEBUG
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class UILanguage : IproPlusClass, IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal IUILanguage pInterface;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		/// <summary>
		/// strStack is cleared before CDebugObjects.Debug sees the object, so whatever that call or
		/// later code stores there is what the trace path writes.
		/// </summary>
		internal UILanguage(object p)
		{
			this.strStack = null;
			this.pInterface = (IUILanguage)p;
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

		public LANGUAGES ID
		{
			get
			{
				return this.pInterface.ID;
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
		/// A null engine interface gives a null Engine; otherwise the caller gets a new wrapper
		/// that it must dispose.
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

		public string Name_639_2B
		{
			get
			{
				return this.pInterface.Name_639_2B;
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
