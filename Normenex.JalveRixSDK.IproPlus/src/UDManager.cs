/*
 * Opens, creates, saves, imports, exports and closes a user dictionary through the engine's
 * manager COM object, and reports its name, its dirty state and whether it is embedded. Its
 * sections come back as a new UDSections wrapper, which leads on to the sections and their items.
 * Open and SaveAs accept an optional Document wrapper and pass its inner COM interface, or null
 * when none is given. Each call forwards straight to pInterface; Dispose releases it and clears
 * the field.
 */
#define DEBUG
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class UDManager : IproPlusClass, IDisposable
	{
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IUDManager pInterface;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		internal UDManager(object p)
		{
			this.strStack = null;
			this.pInterface = (IUDManager)p;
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
		/// Each call wraps the current section collection in a new UDSections object. Earlier
		/// wrappers are not reused and each needs its own Dispose.
		/// </summary>
		public void GetUDSections(out UDSections Sections)
		{
			UDSections uDSections;
			IUDSections item = this.pInterface.UDSections;
			if (item != null)
			{
				uDSections = new UDSections(item);
			}
			else
			{
				uDSections = null;
			}
			Sections = uDSections;
		}

		/// <summary>
		/// IsDirty and Embedded are read from the COM object on every access rather than tracked
		/// here.
		/// </summary>
		public bool IsDirty
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.pInterface.IsDirty;
			}
		}

		public string Name
		{
			get
			{
				return this.pInterface.Name;
			}
		}

		public bool Embedded
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.pInterface.Embedded;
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

		public void Save()
		{
			this.pInterface.Save();
		}

		/// <summary>
		/// Only the Document's pInterface crosses to the engine, so a disposed Document sends null
		/// just as an omitted one does.
		/// </summary>
		public void SaveAs([In] string UDName, [In] [Optional, DefaultParameterValue(null)] Document Document)
		{
			IDocument obj;
			if (Document != null)
			{
				obj = Document.pInterface;
			}
			else
			{
				obj = null;
			}
			this.pInterface.SaveAs(UDName, obj);
		}

		/// <summary>
		/// Close, Create and Save take no arguments; any state they change lives in the COM object,
		/// not in this wrapper.
		/// </summary>
		public void Close()
		{
			this.pInterface.Close();
		}

		public void Create()
		{
			this.pInterface.Create();
		}

		public void Open([In] string UDName, [In] [Optional, DefaultParameterValue(null)] Document Document)
		{
			IDocument obj;
			if (Document != null)
			{
				obj = Document.pInterface;
			}
			else
			{
				obj = null;
			}
			this.pInterface.Open(UDName, obj);
		}

		public void Export([In] string UDName, [In] UDSAVESTYLE Style)
		{
			this.pInterface.Export(UDName, Style);
		}

		/// <summary>
		/// Section defaults to the string "0", not null. All three arguments go to the engine
		/// unchanged.
		/// </summary>
		public void Import([In] string UDName, [In] [MarshalAs(UnmanagedType.U1)] bool KeepSections, [In] [Optional, DefaultParameterValue("0")] string Section)
		{
			this.pInterface.Import(UDName, KeepSections, Section);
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
