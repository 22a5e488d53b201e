/*
 * Wraps a single user dictionary item and exposes its string value and attribute flags read-only.
 * UDItems hands these out and also unwraps them in Remove by reading pInterface directly, so a
 * disposed item sends null there. Dispose releases the COM object and clears the field.
 */
#define DEBUG
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class UDItem : IproPlusClass, IDisposable
	{
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IUDItem pInterface;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		internal UDItem(object p)
		{
			this.strStack = null;
			this.pInterface = (IUDItem)p;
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
		/// Both properties read from the COM object on every access; after Dispose they throw
		/// NullReferenceException because pInterface is null.
		/// </summary>
		public string Value
		{
			get
			{
				return this.pInterface.Value;
			}
		}

		public ITEMATTRIBUTE Attribute
		{
			get
			{
				return this.pInterface.Attribute;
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

		/// <summary>
		/// GC.SuppressFinalize follows the release so that the runtime skips finalization of this
		/// object.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
