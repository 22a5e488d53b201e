/*
 * Manages the items of one user dictionary section through its COM collection. Items can be
 * enumerated, fetched by index, added with an attribute, and removed one at a time or all at once.
 * Add and GetItem wrap each returned COM item in a new UDItem, and Remove accepts either such a
 * wrapper or a raw value. Dispose releases the collection's COM object and clears pInterface.
 */
#define DEBUG
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class UDItems : IproPlusClass, IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal IUDItems pInterface;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		internal UDItems(object p)
		{
			this.strStack = null;
			this.pInterface = (IUDItems)p;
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
			return new UDItemEnumerator(this.pInterface.GetEnumerator());
		}

		/// <summary>
		/// Index is passed to the COM indexer unchanged, so its base and its valid range follow the
		/// engine.
		/// </summary>
		public void GetItem(int Index, out UDItem Item)
		{
			UDItem dictionaryItem;
			IUDItem item = this.pInterface[Index];
			if (item != null)
			{
				dictionaryItem = new UDItem(item);
			}
			else
			{
				dictionaryItem = null;
			}
			Item = dictionaryItem;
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

		public int NewIndex
		{
			get
			{
				return this.pInterface.NewIndex;
			}
		}

		/// <summary>
		/// Item and Flag go to the engine as given; a null result from Add yields a null UDItem
		/// rather than an exception here.
		/// </summary>
		public void Add([In] string Item, [In] ITEMATTRIBUTE Flag, out UDItem UDItem)
		{
			UDItem dictionaryItem;
			IUDItem added = this.pInterface.Add(Item, Flag);
			if (added != null)
			{
				dictionaryItem = new UDItem(added);
			}
			else
			{
				dictionaryItem = null;
			}
			UDItem = dictionaryItem;
		}

		/// <summary>
		/// A UDItem argument is replaced by its inner COM interface so that the engine receives its
		/// own object; any other value is forwarded unchanged. Attribute defaults to 0.
		/// </summary>
		public void Remove([In] object Item, [In] ITEMATTRIBUTE Attribute = 0)
		{
			UDItem dictionaryItem = Item as UDItem;
			object engineItem;
			if (dictionaryItem != null)
			{
				engineItem = dictionaryItem.pInterface;
			}
			else
			{
				engineItem = Item;
			}
			this.pInterface.Remove(engineItem, Attribute);
		}

		/// <summary>
		/// The call goes straight to the engine; UDItem wrappers created earlier still hold their
		/// COM references until each is disposed.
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
