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
			bool flag = this.strStack != null;
			if (flag)
			{
				Debug.Write(this.strStack);
			}
			try
			{
				bool flag2 = this.pInterface != null;
				if (flag2)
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
			UDItem uDItem;
			IUDItem item = this.pInterface[Index];
			bool flag = item != null;
			if (flag)
			{
				uDItem = new UDItem(item);
			}
			else
			{
				uDItem = null;
			}
			Item = uDItem;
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
			bool flag = item != null;
			if (flag)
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
			UDItem uDItem;
			IUDItem added = this.pInterface.Add(Item, Flag);
			bool flag = added != null;
			if (flag)
			{
				uDItem = new UDItem(added);
			}
			else
			{
				uDItem = null;
			}
			UDItem = uDItem;
		}

		/// <summary>
		/// A UDItem argument is replaced by its inner COM interface so that the engine receives its
		/// own object; any other value is forwarded unchanged. Attribute defaults to 0.
		/// </summary>
		public void Remove([In] object Item, [In] ITEMATTRIBUTE Attribute = 0)
		{
			UDItem uDItem = Item as UDItem;
			object obj2;
			bool flag = uDItem != null;
			if (flag)
			{
				obj2 = uDItem.pInterface;
			}
			else
			{
				obj2 = Item;
			}
			this.pInterface.Remove(obj2, Attribute);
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
			bool flag = disposing;
			if (flag)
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
