/*
 * Wraps a COM page collection so managed callers can read, select, copy, move and remove pages and
 * undo or redo changes, converting between managed wrappers and raw interfaces on the way in and
 * out. Each call goes through the shared pInterface field. Page and Document arguments are first
 * unwrapped to their own pInterface, and returned interfaces come back as new wrapper objects or
 * null. The ten events share one connection to the IPagesEvents source: the first subscription to
 * any of them advises a single nested sink, later ones only raise a shared count, and the
 * connection closes when that count falls from one. The sink receives the component's callbacks
 * and forwards each to the matching delegate field.
 */
#define DEBUG
#pragma warning disable 1591
#pragma warning disable 618

namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    
  
    /// <seealso cref="IPages"/>
	public class Pages : IproPlusClass, IDisposable
    {
       	/// <summary>
       	/// Each handler receives a Pages wrapper as its first argument, built from the interface
       	/// the component passes with the callback, followed by unique ID and index values; the
       	/// moved events carry both old and new indices.
       	/// </summary>
       	public delegate  void ActivePageChangedHandler(Pages Pages, int OldPageUniqueID, int NewPageUniqueID, int OldPageIndex, int NewPageIndex);
	    public delegate  void ImageChangedHandler(Pages Pages, int PageUniqueID, int PageIndex);
	    public delegate  void PageInsertedHandler(Pages Pages, int PageUniqueID, int PageIndex);
	    public delegate  void PageMovedHandler(Pages Pages, int PageUniqueID, int OldPageIndex, int NewPageIndex);
	    public delegate  void PageRemovedHandler(Pages Pages, int PageUniqueID, int PageIndex);
	    public delegate  void PageStateChangedHandler(Pages Pages, int PageUniqueID, int PageIndex, PAGESTATE OldPageState, PAGESTATE NewPageState);
		/// <summary>
		/// The plural forms receive arrays exactly as the sink gets them, without copying them or
		/// checking their lengths.
		/// </summary>
		public delegate  void PagesMovedHandler(Pages Pages, int[] PageUniqueIDs, int[] OldPageIndices, int[] NewPageIndices);
		public delegate  void PagesRemovedHandler(Pages Pages, int[] PageUniqueIDs, int[] PageIndices);
	    public delegate  void PagesReorderedHandler(Pages Pages);
	    public delegate  void StatisticsChangedHandler(Pages Pages, int PageUniqueID, int PageIndex);
    	
		/// <summary>
		/// Connection cookie from IConnectionPoint.Advise for the IPagesEvents source; zero means
		/// no connection is open, and Advise and Unadvise test it to decide whether to connect or
		/// disconnect.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIPagesEvents;
		/// <summary>
		/// Number of subscriptions counted across all ten events together, not per event; Unadvise
		/// disconnects only when this is 1 before its decrement.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int iCookieIPagesEventsRefCount;
		/// <summary>
		/// The single sink object handed to the connection point. It is created once in the
		/// constructor, so every event shares it, and its callbacks reach this instance's delegate
		/// fields through pParent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IPagesEventsClass pIPagesEventsClass;
		/// <summary>
		/// The wrapped COM interface that every public member calls through; it is set to null on
		/// release, after which any member call throws NullReferenceException.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IPages pInterface;
		/// <summary>
		/// Multicast delegate fields behind the events below. The sink reads them directly, so a
		/// null field means no handler and that callback is dropped.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PageStateChangedHandler pPageStateChangedHandler;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ActivePageChangedHandler pActivePageChangedHandler;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal StatisticsChangedHandler pStatisticsChangedHandler;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PageInsertedHandler pPageInsertedHandler;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PageRemovedHandler pPageRemovedHandler;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal PagesRemovedHandler pPagesRemovedHandler;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal PageMovedHandler pPageMovedHandler;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal PagesMovedHandler pPagesMovedHandler;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ImageChangedHandler pImageChangedHandler;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal PagesReorderedHandler pPagesReorderedHandler;
		/// <summary>
		/// Exposes the raw interface to the base class as an object; it returns null once the
		/// interface has been released.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return this.pInterface;
			}
		}

		/// <summary>
		/// The passed object must implement IPages or the cast throws InvalidCastException; this is
		/// the interface that Dispose later releases.
		/// </summary>
		internal Pages(object p)
		{ 
			// strStack is a base-class field that only ReleaseInterfaceAndTrace reads here;
			// clearing it means nothing is traced unless it is set elsewhere.
			this.strStack = null;
			this.pInterface = (IPages) p;
			CDebugObjects.Debug(this);
			this.iCookieIPagesEvents = 0;
			this.iCookieIPagesEventsRefCount = 0;
			this.pPageStateChangedHandler = null;
			this.pActivePageChangedHandler = null;
			this.pStatisticsChangedHandler = null;
			this.pPageInsertedHandler = null;
			this.pPageRemovedHandler = null;
			this.pPagesRemovedHandler = null;
			this.pPageMovedHandler = null;
			this.pPagesMovedHandler = null;
			this.pImageChangedHandler = null;
			this.pPagesReorderedHandler = null;
			// The sink is created last so it holds a fully initialised parent; no connection is
			// made until the first event subscription.
			this.pIPagesEventsClass = new IPagesEventsClass(this);
		}
		/// <summary>
		/// Releases the interface quietly. Any exception from ReleaseComObject is swallowed so
		/// disposal does not throw, and the field is cleared either way, so a second call finds
		/// null and does nothing.
		/// </summary>
		private void ReleaseInterface()
		{
			try
			{
				IPages p = this.pInterface;
				if (null != p)
				{
					Marshal.ReleaseComObject(p);
				}
			}
			catch
			{
			}
			this.pInterface = null;
		}
		/// <summary>
		/// Performs the same release as ReleaseInterface, but first writes strStack to the debug
		/// output when it is not null; Dispose(false) takes this path.
		/// </summary>
		private void ReleaseInterfaceAndTrace()
		{
			if (this.strStack != null)
			{
				// Debug.Write is conditional on the DEBUG symbol, which the #define at the top of
				// the file turns on, so this call stays in every build of this file.
				Debug.Write(this.strStack);
			}
			try
			{
				IPages p = this.pInterface;
				if (null != p)
				{
					Marshal.ReleaseComObject(p);
				}
			}
			catch
			{
			}
			this.pInterface = null;
		}    


        /// <seealso cref="IPages.GetEnumerator"/>
        public IEnumerator GetEnumerator()
		{
			// Wraps the component's enumerator in a PageEnumerator. A foreach over a Pages object
			// uses this method through the GetEnumerator pattern, because the class itself does
			// not declare IEnumerable.
			return new PageEnumerator(this.pInterface.GetEnumerator());
		}

        /// <seealso cref="IPages.GetItem"/>
        public void GetItem(int Index, out Page Page)
		{
			Page p;
			// Index goes unchanged to the component's indexer, so its range and base are whatever
			// the component enforces. Each call builds a new Page wrapper, so two calls for the
			// same index give distinct wrapper objects.
			IPage x = this.pInterface[Index];
			if (null != x)
			{
				p = new Page(x);
			}
			else
			{
				p = null;
			}
			Page = p;
		}

        /// <seealso cref="IPages.Count"/>
        public int Count
		{
			get
			{
				return this.pInterface.Count;
			}
		}

        /// <seealso cref="IPages.Engine"/>
        public void GetEngine(out Engine Engine)
		{
			Engine p;
			// When the component returns null, the out value is null rather than a wrapper;
			// GetItem, GetDocument and ItemByUniqueID use the same check.
			IEngine x = this.pInterface.Engine;
			if (null != x)
			{
				p = new Engine(x);
			}
			else
			{
				p = null;
			}
			Engine = p;
		}

        /// <seealso cref="IPages.Document"/>
        public void GetDocument(out Document Document)
		{
			Document p;
			// Like GetEngine, this builds a new Document wrapper on each call.
			IDocument x = this.pInterface.Document;
			if (null != x)
			{
				p = new Document(x);
			}
			else
			{
				p = null;
			}
			Document = p;
		}

        /// <seealso cref="IPages.ActivePageIndex"/>
        public int ActivePageIndex
		{
			get
			{
				return this.pInterface.ActivePageIndex;
			}
			set
			{
				// The value is not checked here; the component alone decides what is valid.
				this.pInterface.ActivePageIndex = value;
			}
		}

        /// <seealso cref="IPages.Remove"/>
        public void Remove([In] object Item)
		{
			object p;
			// A Page wrapper is unwrapped to its interface, and any other value, including null,
			// reaches the component as it is. For example, Remove(page) sends page.pInterface,
			// while Remove(3) sends the boxed integer 3.
			Page x = Item as Page;
			if (null != x)
			{
				p = x.pInterface;
			}
			else
			{
				p = Item;
			}
			this.pInterface.Remove(p);
		}

        /// <seealso cref="IPages.MoveAt"/>
        public void MoveAt([In] object OldPosition, [In] object NewPosition)
		{
			object p;
			Page x;
			object y;
			// Each position is unwrapped the same way Remove does it. NewPosition is converted
			// before OldPosition, but the two conversions are independent, so the order has no
			// effect.
			Page @as = NewPosition as Page;
			if (null != @as)
			{
				y = @as.pInterface;
			}
			else
			{
				y = NewPosition;
			}

			x = OldPosition as Page;
			if (null != x)
			{
				p = x.pInterface;
			}
			else
			{
				p = OldPosition;
			}
			// The arguments reach the component in (old, new) order, whatever order they were
			// converted in.
			this.pInterface.MoveAt(p, y);
		}

        /// <seealso cref="IPages.SelectAll"/>
        public void SelectAll()
		{
			this.pInterface.SelectAll();
		}

        /// <seealso cref="IPages.DeselectAll"/>
        public void DeselectAll()
		{
			this.pInterface.DeselectAll();
		}

        /// <seealso cref="IPages.CopyPages"/>
        public void CopyPages([In] PAGESTATE PageFlags, [In] PAGESTATE Mask, [In] Document Document, [In, Optional] object PageIndex)
		{
			// A null Document is forwarded as a null interface, and the component decides what
			// that means. PageIndex is optional: when a C# caller leaves it out, the compiler
			// passes Type.Missing for this object parameter, and it is forwarded untouched.
			IDocument p;
			if (null != Document)
			{
				p = Document.pInterface;
			}
			else
			{
				p = null;
			}
			// PageFlags and Mask are forwarded unchanged, as in MovePages, RemovePages,
			// CountByState, Indices, UniqueIDs and SelectPages; this wrapper does not interpret
			// them.
			this.pInterface.CopyPages(PageFlags, Mask, p, PageIndex);
		}

        /// <seealso cref="IPages.MovePages"/>
        public void MovePages([In] PAGESTATE PageFlags, [In] PAGESTATE Mask, [In] Document Document, [In, Optional] object PageIndex)
		{
			// Uses the same Document unwrapping and PageIndex pass-through as CopyPages; only the
			// component method differs.
			IDocument p;
			if (null != Document)
			{
				p = Document.pInterface;
			}
			else
			{
				p = null;
			}
			this.pInterface.MovePages(PageFlags, Mask, p, PageIndex);
		}

        /// <seealso cref="IPages.RemovePages"/>
        public void RemovePages([In] PAGESTATE PageFlags, [In] PAGESTATE Mask)
		{
			this.pInterface.RemovePages(PageFlags, Mask);
		}

        /// <seealso cref="IPages.RemoveAllPages"/>
        public void RemoveAllPages()
		{
			this.pInterface.RemoveAllPages();
		}

        /// <seealso cref="IPages.CopyAllPages"/>
        public void CopyAllPages([In] Document Document, [In, Optional] object PageIndex)
		{
			// Uses the same null-tolerant Document unwrapping as CopyPages, here with no state
			// filter.
			IDocument p;
			if (null != Document)
			{
				p = Document.pInterface;
			}
			else
			{
				p = null;
			}
			this.pInterface.CopyAllPages(p, PageIndex);
		}

        /// <seealso cref="IPages.MoveAllPages"/>
        public void MoveAllPages([In] Document Document, [In, Optional] object PageIndex)
		{
			IDocument p;
			if (null != Document)
			{
				p = Document.pInterface;
			}
			else
			{
				p = null;
			}
			this.pInterface.MoveAllPages(p, PageIndex);
		}

        /// <seealso cref="IPages.ItemByUniqueID"/>
        public void ItemByUniqueID([In] int ID, out Page Page)
		{
			Page p;
			// The component looks up the ID, not a scan in this wrapper; a null result gives a
			// null Page.
			IPage x = this.pInterface.ItemByUniqueID(ID);
			if (null != x)
			{
				p = new Page(x);
			}
			else
			{
				p = null;
			}
			Page = p;
		}

        /// <seealso cref="IPages.CountByState"/>
        public int CountByState([In] PAGESTATE PageFlags, [In] PAGESTATE Mask)
		{
			return this.pInterface.CountByState(PageFlags, Mask);
		}

        /// <seealso cref="IPages.Indices"/>
        public int[] Indices([In] PAGESTATE PageFlags, [In] PAGESTATE Mask)
		{
			// The array is returned straight from the component with no further processing.
			return this.pInterface.Indices(PageFlags, Mask);
		}

        /// <seealso cref="IPages.UniqueIDs"/>
        public int[] UniqueIDs([In] PAGESTATE PageFlags, [In] PAGESTATE Mask)
		{
			return this.pInterface.UniqueIDs(PageFlags, Mask);
		}

        /// <seealso cref="IPages.SelectPages"/>
        public void SelectPages([In] PAGESTATE PageFlags, [In] PAGESTATE Mask)
		{
			this.pInterface.SelectPages(PageFlags, Mask);
		}

        /// <seealso cref="IPages.RemoveSelectedPages"/>
        public void RemoveSelectedPages()
		{
			this.pInterface.RemoveSelectedPages();
		}

        /// <seealso cref="IPages.CopySelectedPages"/>
        public void CopySelectedPages([In] Document Document, [In, Optional] object PageIndex)
		{
			IDocument p;
			if (null != Document)
			{
				p = Document.pInterface;
			}
			else
			{
				p = null;
			}
			// Which pages are selected is whatever SelectAll, SelectPages or the component last
			// set.
			this.pInterface.CopySelectedPages(p, PageIndex);
		}

        /// <seealso cref="IPages.MoveSelectedPages"/>
        public void MoveSelectedPages([In] Document Document, [In, Optional] object PageIndex)
		{
			IDocument p;
			if (null != Document)
			{
				p = Document.pInterface;
			}
			else
			{
				p = null;
			}
			this.pInterface.MoveSelectedPages(p, PageIndex);
		}

        /// <seealso cref="IPages.ActivePageID"/>
        public int ActivePageID
		{
			get
			{
				return this.pInterface.ActivePageID;
			}
			set
			{
				this.pInterface.ActivePageID = value;
			}
		}

        /// <seealso cref="IPages.CanUndo"/>
		public bool CanUndo
		{
			// MarshalAs U1 makes this bool a one-byte value when it is marshalled through interop;
			// to managed callers it is an ordinary bool.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.pInterface.CanUndo;
			}
		}

        /// <seealso cref="IPages.CanRedo"/>
		public bool CanRedo
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.pInterface.CanRedo;
			}
		}

        /// <seealso cref="IPages.Undo"/>
        public void Undo()
		{
			// Undo and Redo go straight to the component; this wrapper adds no CanUndo or CanRedo
			// guard of its own.
			this.pInterface.Undo();
		}

        /// <seealso cref="IPages.Redo"/>
        public void Redo()
		{
			this.pInterface.Redo();
		}


		/// <summary>
		/// Each event adds to its own delegate field but shares one connection and one count with
		/// the other nine. The handler is combined first, then Advise either connects the sink on
		/// the first subscription overall or only counts. Subscribing the same handler twice counts
		/// twice, so it must be removed twice before the count drops.
		/// </summary>
		public event PageStateChangedHandler OnPageStateChanged
		{
			add
			{
				this.pPageStateChangedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				// Removal runs in the reverse order: the handler is taken out first so later
				// callbacks skip it, then Unadvise disconnects only if this was the last counted
				// subscription.
				if (this.pPageStateChangedHandler != (this.pPageStateChangedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}

		public event ActivePageChangedHandler OnActivePageChanged
		{
			add
			{
				this.pActivePageChangedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				if (this.pActivePageChangedHandler != (this.pActivePageChangedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}

		public event StatisticsChangedHandler OnStatisticsChanged
		{
			add
			{
				this.pStatisticsChangedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				if (this.pStatisticsChangedHandler != (this.pStatisticsChangedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}

		public event PageInsertedHandler OnPageInserted
		{
			add
			{
				this.pPageInsertedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				if (this.pPageInsertedHandler != (this.pPageInsertedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}

		public event PageRemovedHandler OnPageRemoved
		{
			add
			{
				this.pPageRemovedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				if (this.pPageRemovedHandler != (this.pPageRemovedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}

		public event PagesRemovedHandler OnPagesRemoved
		{
			add
			{
				this.pPagesRemovedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				if (this.pPagesRemovedHandler != (this.pPagesRemovedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}

		public event PageMovedHandler OnPageMoved
		{
			add
			{
				this.pPageMovedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				if (this.pPageMovedHandler != (this.pPageMovedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}

		public event PagesMovedHandler OnPagesMoved
		{
			add
			{
				this.pPagesMovedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				if (this.pPagesMovedHandler != (this.pPagesMovedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}

		public event ImageChangedHandler OnImageChanged
		{
			add
			{
				this.pImageChangedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				if (this.pImageChangedHandler != (this.pImageChangedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}

		public event PagesReorderedHandler OnPagesReordered
		{
			add
			{
				this.pPagesReorderedHandler += value;
				Advise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount, this.pIPagesEventsClass);
			}
			remove
			{
				if (this.pPagesReorderedHandler != (this.pPagesReorderedHandler -= value))
					Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
			}
		}


        /// <summary>
        /// Connects the sink to the connection point named by the given interface type's GUID. It
        /// holds a lock on this instance so two threads subscribing at once cannot both see a zero
        /// cookie and connect twice. For example, three subscriptions in a row connect once and
        /// leave the count at 3.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			Monitor.Enter(this);
			try
			{
				if (iCookie == 0)
				{
					// The cast queries the wrapped COM object for IConnectionPointContainer and
					// throws InvalidCastException if the object does not support it.
					IConnectionPointContainer p = (IConnectionPointContainer) this.pInterface;
					IConnectionPoint z;
					Guid g = type.GUID;
					// If FindConnectionPoint throws, the finally block still releases the lock and
					// both counters stay as they were.
					p.FindConnectionPoint(ref g, out z);
					z.Advise(pEvents, out iCookie);
					// The connection point is needed only for the Advise call, so its runtime
					// callable wrapper is released at once; Unadvise later uses the cookie.
					Marshal.ReleaseComObject(z);
					// The count grows only when a nonzero cookie came back, so a connection that
					// returns zero leaves both values at zero.
					if (iCookie != 0)
					{
						iRefCount++;
					}
				}
				else
				{
					// Already connected, so the new subscription just shares the open connection.
					iRefCount++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

        /// <summary>
        /// Counterpart to Advise, under the same lock. For example, with the count at 3, two
        /// removals lower it to 1; the third finds a nonzero cookie and a count of 1, disconnects,
        /// zeroes the cookie and leaves the count at 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
		{
			Monitor.Enter(this);
			try
			{
				if ((iCookie != 0) && (iRefCount == 1))
				{
					IConnectionPointContainer p = (IConnectionPointContainer) this.pInterface;
					IConnectionPoint z;
					Guid g = type.GUID;
					p.FindConnectionPoint(ref g, out z);
					// The connection point is looked up again because Advise released the one it
					// used.
					z.Unadvise(iCookie);
					Marshal.ReleaseComObject(z);
					// Zeroing the cookie lets the next subscription reconnect from scratch through
					// Advise.
					iCookie = 0;
				}
				iRefCount--;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// True closes any open event connection and releases the interface silently; false takes the tracing path, which writes
		/// strStack before releasing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			if (p)
			{
				if (this.iCookieIPagesEvents != 0)
				{
					this.iCookieIPagesEventsRefCount = 1;
					try
					{
						Unadvise(typeof(IPagesEvents), ref this.iCookieIPagesEvents, ref this.iCookieIPagesEventsRefCount);
					}
					catch
					{
					}
				}
				ReleaseInterface();
			}
			else
			{
				ReleaseInterfaceAndTrace();
			}
		}

        public void Dispose()
		{
			Dispose(true);
			// After the interface has been released, finalization is suppressed for this object.
			GC.SuppressFinalize(this);
		}

        /// <summary>
        /// The component calls back into this sink through IPagesEvents, and each Fire method
        /// forwards one kind of callback to the parent's matching delegate field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		internal class IPagesEventsClass : CEventClass, IPagesEvents
		{
			/// <summary>
			/// Set once in the constructor. The sink reads the parent's delegate fields on every
			/// callback, so handlers added later are seen without advising again.
			/// </summary>
			public Pages pParent;

			public IPagesEventsClass(Pages pparent)
			{
				this.pParent = pparent;
			}

			/// <summary>
			/// Takes a snapshot of the invocation list and calls each handler separately inside its
			/// own try/catch, so an exception from one handler is swallowed and neither stops the
			/// others nor returns to the component. Each handler gets a wrapper that
			/// PagesMarshaler.InterfaceToClass builds from AddRef(Pages), made anew for that
			/// handler.
			/// </summary>
			public virtual void FirePageStateChanged(IPages Pages, int PageUniqueID, int PageIndex, PAGESTATE OldPageState, PAGESTATE NewPageState)
			{
				if (this.pParent.pPageStateChangedHandler != null)
				{
					Delegate[] m = this.pParent.pPageStateChangedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((PageStateChangedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages), PageUniqueID, PageIndex, OldPageState, NewPageState);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    // Release runs once per callback, after every handler has returned, whether or not
			    // any handler was attached.
			    Release(Pages);
			}

			/// <summary>
			/// Follows the same forwarding pattern as FirePageStateChanged, passing both the old
			/// and new unique IDs and indices.
			/// </summary>
			public virtual void FireActivePageChanged(IPages Pages, int OldPageUniqueID, int NewPageUniqueID, int OldPageIndex, int NewPageIndex)
			{
				if (this.pParent.pActivePageChangedHandler != null)
				{
					Delegate[] m = this.pParent.pActivePageChangedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((ActivePageChangedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages), OldPageUniqueID, NewPageUniqueID, OldPageIndex, NewPageIndex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    Release(Pages);
			}

			/// <summary>
			/// Follows the same forwarding pattern, with one unique ID and index.
			/// </summary>
			public virtual void FireStatisticsChanged(IPages Pages, int PageUniqueID, int PageIndex)
			{
				if (this.pParent.pStatisticsChangedHandler != null)
				{
					Delegate[] m = this.pParent.pStatisticsChangedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((StatisticsChangedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages), PageUniqueID, PageIndex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    Release(Pages);
			}

			public virtual void FirePageInserted(IPages Pages, int PageUniqueID, int PageIndex)
			{
				if (this.pParent.pPageInsertedHandler != null)
				{
					Delegate[] m = this.pParent.pPageInsertedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((PageInsertedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages), PageUniqueID, PageIndex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    Release(Pages);
			}

			/// <summary>
			/// Follows the same forwarding pattern as FirePageInserted, with the same ID and index
			/// arguments.
			/// </summary>
			public virtual void FirePageRemoved(IPages Pages, int PageUniqueID, int PageIndex)
			{
				if (this.pParent.pPageRemovedHandler != null)
				{
					Delegate[] m = this.pParent.pPageRemovedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((PageRemovedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages), PageUniqueID, PageIndex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    Release(Pages);
			}

			/// <summary>
			/// Both arrays go to every handler as the same references, so an element one handler
			/// changes is what later handlers see.
			/// </summary>
			public virtual void FirePagesRemoved(IPages Pages, int[] PageUniqueIDs, int[] PageIndices)
			{
				if (this.pParent.pPagesRemovedHandler != null)
				{
					Delegate[] m = this.pParent.pPagesRemovedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((PagesRemovedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages), PageUniqueIDs, PageIndices);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    Release(Pages);
			}

			public virtual void FirePageMoved(IPages Pages, int PageUniqueID, int OldPageIndex, int NewPageIndex)
			{
				if (this.pParent.pPageMovedHandler != null)
				{
					Delegate[] m = this.pParent.pPageMovedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((PageMovedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages), PageUniqueID, OldPageIndex, NewPageIndex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    Release(Pages);
			}

			/// <summary>
			/// Follows the same pattern with three arrays, and the same shared-reference rule as
			/// FirePagesRemoved applies.
			/// </summary>
			public virtual void FirePagesMoved(IPages Pages, int[] PageUniqueIDs, int[] OldPageIndices, int[] NewPageIndices)
			{
				if (this.pParent.pPagesMovedHandler != null)
				{
					Delegate[] m = this.pParent.pPagesMovedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((PagesMovedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages), PageUniqueIDs, OldPageIndices, NewPageIndices);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    Release(Pages);
			}

			public virtual void FireImageChanged(IPages Pages, int PageUniqueID, int PageIndex)
			{
				if (this.pParent.pImageChangedHandler != null)
				{
					Delegate[] m = this.pParent.pImageChangedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((ImageChangedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages), PageUniqueID, PageIndex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    Release(Pages);
			}

			/// <summary>
			/// Handlers get only the wrapper with no IDs or indices, so any new positions must be
			/// read back through it.
			/// </summary>
			public virtual void FirePagesReordered(IPages Pages)
			{
				if (this.pParent.pPagesReorderedHandler != null)
				{
					Delegate[] m = this.pParent.pPagesReorderedHandler.GetInvocationList();
					foreach(Delegate x in m)
					{
                        if (x != null)
                        {
                            try
                            {
                                ((PagesReorderedHandler)x).Invoke(PagesMarshaler.InterfaceToClass(AddRef(Pages) as IPages));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
			    Release(Pages);
			}
		}
	}
}
#pragma warning restore 1591
#pragma warning restore 618
