/*
 * Exposes read-only recognition counts and timings from the engine's statistics COM object, plus
 * the engine and document it belongs to. Every property forwards to pInterface on each read, so
 * nothing is cached and two reads can differ if the engine's values change. GetEngine and
 * GetDocument wrap non-null results in new Engine and Document objects and pass null through.
 * Dispose releases the COM object and clears pInterface.
 */
#define DEBUG
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class Statistics : IproPlusClass, IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal IStatistics pInterface;

		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		internal Statistics(object p)
		{
			this.strStack = null;
			this.pInterface = (IStatistics)p;
			CDebugObjects.Debug(this);
		}

		/// <summary>
		/// Exceptions from ReleaseComObject are swallowed, and the finally block clears pInterface
		/// either way, so a second call finds null and does nothing.
		/// </summary>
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

		/// <summary>
		/// Reached only through Dispose(false). It first writes the inherited strStack to debug
		/// output when one is set, which compiles in because DEBUG is defined at the top of this
		/// file. It then releases the COM object the same way as ReleaseInterface.
		/// </summary>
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

		public int CharNum
		{
			get
			{
				return this.pInterface.CharNum;
			}
		}

		public int WordNum
		{
			get
			{
				return this.pInterface.WordNum;
			}
		}

		public int RejectedCharNum
		{
			get
			{
				return this.pInterface.RejectedCharNum;
			}
		}

		public int SuspectWordNum
		{
			get
			{
				return this.pInterface.SuspectWordNum;
			}
		}

		public int ZoneNum
		{
			get
			{
				return this.pInterface.ZoneNum;
			}
		}

		public int TableNum
		{
			get
			{
				return this.pInterface.TableNum;
			}
		}

		public int GraphicsNum
		{
			get
			{
				return this.pInterface.GraphicsNum;
			}
		}

		/// <summary>
		/// The timing values are returned exactly as the engine reports them, with no unit
		/// conversion here.
		/// </summary>
		public int RecognitionTime
		{
			get
			{
				return this.pInterface.RecognitionTime;
			}
		}

		public int ImageLoadTime
		{
			get
			{
				return this.pInterface.ImageLoadTime;
			}
		}

		public int FullRecognitionTime
		{
			get
			{
				return this.pInterface.FullRecognitionTime;
			}
		}

		public int PreprocTime
		{
			get
			{
				return this.pInterface.PreprocTime;
			}
		}

		public int DecompTime
		{
			get
			{
				return this.pInterface.DecompTime;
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
