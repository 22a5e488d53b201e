/*
 * Holds the sections of a user dictionary through its COM collection. Sections can be enumerated,
 * looked up, added by name, and removed one at a time or all together. Lookups and Add wrap each
 * COM section in a new UDSection, and Remove unwraps a UDSection back to its COM interface before
 * calling the engine. Dispose releases the collection and clears pInterface.
 */
#define DEBUG
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class UDSections : IproPlusClass, IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal IUDSections pInterface;

		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		internal UDSections(object p)
		{
			this.strStack = null;
			this.pInterface = (IUDSections)p;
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
		/// The engine's enumerator is wrapped in UDSectionEnumerator; a public GetEnumerator lets
		/// foreach work on this class.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new UDSectionEnumerator(this.pInterface.GetEnumerator());
		}

		/// <summary>
		/// Item goes to the COM indexer as is; unlike in Remove, a UDSection passed here is not
		/// first unwrapped to its interface.
		/// </summary>
		public void GetItem(object Item, out UDSection Section)
		{
			UDSection section;
			IUDSection item = this.pInterface[Item];
			if (item != null)
			{
				section = new UDSection(item);
			}
			else
			{
				section = null;
			}
			Section = section;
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

		/// <summary>
		/// NewSection is forwarded unchanged, and a null result from the engine becomes a null
		/// Section.
		/// </summary>
		public void Add([In] string NewSection, out UDSection Section)
		{
			UDSection section;
			IUDSection added = this.pInterface.Add(NewSection);
			if (added != null)
			{
				section = new UDSection(added);
			}
			else
			{
				section = null;
			}
			Section = section;
		}

		/// <summary>
		/// A UDSection is swapped for its pInterface so that the engine receives its own object;
		/// other values are forwarded unchanged.
		/// </summary>
		public void Remove([In] object Item)
		{
			UDSection section = Item as UDSection;
			object engineItem;
			if (section != null)
			{
				engineItem = section.pInterface;
			}
			else
			{
				engineItem = Item;
			}
			this.pInterface.Remove(engineItem);
		}

		/// <summary>
		/// Section wrappers handed out earlier keep their COM references until each one is
		/// disposed.
		/// </summary>
		public void RemoveAll()
		{
			this.pInterface.RemoveAll();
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
