/*
 * Wraps a native document collection interface for managed callers: lookups and Add return fresh
 * Document or Engine wrappers, or null when the native call returns null, and Remove unwraps a
 * Document back to its native interface. All nine public events share one connection-point
 * subscription. It opens when the first handler is added to any event and closes when the count of
 * additions drops back from one, using a shared cookie and count guarded by a lock on this
 * instance. The nested sink class receives native notifications and invokes every subscribed
 * handler in turn. Dispose releases and nulls the native interface, so no other member may be used
 * afterwards.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	#pragma warning disable 1591

	public class Documents : IproPlusClass, IDisposable
	{
		/// <summary>
		/// Connection-point cookie for the single event subscription; 0 means not connected, and
		/// Advise and Unadvise test it to decide whether to connect or disconnect.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int iCookieIDocumentsEvents;
		/// <summary>
		/// Count of handler additions charged to the open connection, shared by all nine events
		/// rather than kept per event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int iCookieIDocumentsEventsRefCount;

		/// <summary>
		/// Sink registered with the native connection point; built once in the constructor, so the
		/// same instance is registered each time a connection opens.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IDocumentsEventsClass pIDocumentsEventsClass;
		/// <summary>
		/// Native collection every member forwards to; null after Destruct or Terminate.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IDocuments pInterface;
		/// <summary>
		/// Subscriber lists read by the sink when the matching notification arrives; each stays
		/// null until a handler is added.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DocumentAddedHandler pDocumentAddedHandler;
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DocumentRemovedHandler pDocumentRemovedHandler;
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DocumentClosedHandler pDocumentClosedHandler;
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal WaitForUIModeHandler pWaitForUIModeHandler;

		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal EnterUIModeHandler pEnterUIModeHandler;
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal LeaveUIModeHandler pLeaveUIModeHandler;
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DocumentActivatedHandler pDocumentActivatedHandler;

		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DocumentTitleChangedHandler pDocumentTitleChangedHandler;
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DocumentChangedHandler pDocumentChangedHandler;

		/// <summary>
		/// Exposes the raw native interface, which is null once this object has been disposed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException if p does not implement IDocuments. The sink is
		/// created last, after every handler field has been cleared.
		/// </summary>
		internal Documents(object p)
		{
			strStack = null;
			pInterface = (IDocuments)p;
			CDebugObjects.Debug(this);
			iCookieIDocumentsEvents = 0;
			iCookieIDocumentsEventsRefCount = 0;
			pDocumentAddedHandler = null;
			pDocumentRemovedHandler = null;
			pDocumentClosedHandler = null;
			pWaitForUIModeHandler = null;
			pEnterUIModeHandler = null;
			pLeaveUIModeHandler = null;
			pDocumentActivatedHandler = null;
			pDocumentTitleChangedHandler = null;
			pDocumentChangedHandler = null;
			pIDocumentsEventsClass = new Documents.IDocumentsEventsClass(this);
		}
		
		/// <summary>
		/// Releases the native interface on explicit disposal; any exception from the release is
		/// swallowed, and the field is nulled either way.
		/// </summary>
		private void Destruct()
		{
			try
			{
				IDocuments pcomobject = pInterface;
				if (pcomobject != null)
				{
					Marshal.ReleaseComObject(pcomobject);
				}
			}
			catch
			{
			}
			pInterface = null;
		}
		
		/// <summary>
		/// Same release as Destruct, reached through Dispose(false), and it first writes strStack
		/// to debug output when that field has been set.
		/// </summary>
		private void Terminate()
		{
			if ((strStack) != null)
			{
				Debug.Write(strStack);
			}
			try
			{
				IDocuments pcomobject = pInterface;
				if (pcomobject != null)
				{
					Marshal.ReleaseComObject(pcomobject);
				}
			}
			catch
			{
			}
			pInterface = null;
		}

		/// <summary>
		/// Wraps the native enumerator so foreach yields managed wrappers instead of raw
		/// interfaces.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new DocumentEnumerator(pInterface.GetEnumerator());
		}
		
		/// <summary>
		/// Index goes straight to the native indexer with no range check here. Every call builds a
		/// new wrapper, so two calls for the same index give distinct objects.
		/// </summary>
		public void GetItem(int Index, out Document Document)
		{
			Document pTemp;
			IDocument pTemp0 = pInterface[Index];
			if (pTemp0 != null)
			{
				pTemp = new Document(pTemp0);
			}
			else
			{
				pTemp = null;
			}
			Document = pTemp;
		}
		
		public int Count
		{
			get
			{
				return pInterface.Count;
			}
		}
		
		/// <summary>
		/// The native collection creates the document; the caller receives a new wrapper around it,
		/// or null if the native call returned null.
		/// </summary>
		public void Add(out Document Document)
		{
			Document pTemp;
			IDocument pTemp0 = pInterface.Add();
			if (pTemp0 != null)
			{
				pTemp = new Document(pTemp0);
			}
			else
			{
				pTemp = null;
			}
			Document = pTemp;
		}

		/// <summary>
		/// Accepts either a Document wrapper or any other value. A wrapper is replaced by its inner
		/// native interface, while anything else, such as a non-Document object, is passed to the
		/// native Remove unchanged.
		/// </summary>
		public void Remove([In] object Item)
		{
			object pTemp;
			Document pTemp0 = ((Document)(Item as Document));
			if (pTemp0 != null)
			{
				pTemp = pTemp0.pInterface;
			}
			else
			{
				pTemp = Item;
			}
			pInterface.Remove(pTemp);
		}
		
		/// <summary>
		/// Returns a new Engine wrapper around the owning engine on each call, or null when the
		/// native property is null.
		/// </summary>
		public void GetEngine(out Engine Engine)
		{
			Engine pTemp;
			IEngine pTemp0 = pInterface.Engine;
			if (pTemp0 != null)
			{
				pTemp = new Engine(pTemp0);
			}
			else
			{
				pTemp = null;
			}
			Engine = pTemp;
		}
		
		/// <summary>
		/// Pure pass-through; valid ACTIVEDOCMODE values are decided by the native side.
		/// </summary>
		public ACTIVEDOCMODE ActiveDocumentMode
		{
			get
			{
				return pInterface.ActiveDocumentMode;
			}
			set
			{
				pInterface.ActiveDocumentMode = value;
			}
		}
		
		/// <summary>
		/// Looks a document up by its unique ID rather than its position, so the result does not
		/// depend on the collection's current order.
		/// </summary>
		public void ItemByUniqueID([In] int UniqueID, out Document Document)
		{
			Document pTemp;
			IDocument pTemp0 = pInterface.ItemByUniqueID(UniqueID);
			if (pTemp0 != null)
			{
				pTemp = new Document(pTemp0);
			}
			else
			{
				pTemp = null;
			}
			Document = pTemp;
		}
		
		/// <summary>
		/// Adding combines the handler and then advises, which counts one more addition. Removing
		/// detaches and then unadvises; every remove call lowers the shared count whether or not
		/// the handler was present, so adds and removes must be paired.
		/// </summary>
		public event DocumentAddedHandler OnDocumentAdded
		{
			add
			{
				pDocumentAddedHandler = (DocumentAddedHandler)Delegate.Combine(pDocumentAddedHandler, value);
				Advise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount, pIDocumentsEventsClass);
			}
			remove
			{
				if (pDocumentAddedHandler != (pDocumentAddedHandler = (DocumentAddedHandler)Delegate.Remove(pDocumentAddedHandler, value)))
					Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
			}
		}
		
		/// <summary>
		/// Same shared-connection pattern as OnDocumentAdded.
		/// </summary>
		public event DocumentRemovedHandler OnDocumentRemoved
		{
			add
			{
				pDocumentRemovedHandler = (DocumentRemovedHandler)Delegate.Combine(pDocumentRemovedHandler, value);
				Advise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount, pIDocumentsEventsClass);
			}
			remove
			{
				if (pDocumentRemovedHandler != (pDocumentRemovedHandler = (DocumentRemovedHandler)Delegate.Remove(pDocumentRemovedHandler, value)))
					Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
			}
		}
		
		public event DocumentClosedHandler OnDocumentClosed
		{
			add
			{
				pDocumentClosedHandler = (DocumentClosedHandler)Delegate.Combine(pDocumentClosedHandler, value);
				Advise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount, pIDocumentsEventsClass);
			}
			remove
			{
				if (pDocumentClosedHandler != (pDocumentClosedHandler = (DocumentClosedHandler)Delegate.Remove(pDocumentClosedHandler, value)))
					Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
			}
		}
		
		public event WaitForUIModeHandler OnWaitForUIMode
		{
			add
			{
				pWaitForUIModeHandler = (WaitForUIModeHandler)Delegate.Combine(pWaitForUIModeHandler, value);
				Advise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount, pIDocumentsEventsClass);
			}
			remove
			{
				if (pWaitForUIModeHandler != (pWaitForUIModeHandler = (WaitForUIModeHandler)Delegate.Remove(pWaitForUIModeHandler, value)))
					Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
			}
		}

		public event EnterUIModeHandler OnEnterUIMode
		{
			add
			{
				pEnterUIModeHandler = (EnterUIModeHandler)Delegate.Combine(pEnterUIModeHandler, value);
				Advise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount, pIDocumentsEventsClass);
			}
			remove
			{
				if (pEnterUIModeHandler != (pEnterUIModeHandler = (EnterUIModeHandler)Delegate.Remove(pEnterUIModeHandler, value)))
					Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
			}
		}
		
		public event LeaveUIModeHandler OnLeaveUIMode
		{
			add
			{
				pLeaveUIModeHandler = (LeaveUIModeHandler)Delegate.Combine(pLeaveUIModeHandler, value);
				Advise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount, pIDocumentsEventsClass);
			}
			remove
			{
				if (pLeaveUIModeHandler != (pLeaveUIModeHandler = (LeaveUIModeHandler)Delegate.Remove(pLeaveUIModeHandler, value)))
					Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
			}
		}
		
		public event DocumentActivatedHandler OnDocumentActivated
		{
			add
			{
				pDocumentActivatedHandler = (DocumentActivatedHandler)Delegate.Combine(pDocumentActivatedHandler, value);
				Advise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount, pIDocumentsEventsClass);
			}
			remove
			{
				if (pDocumentActivatedHandler != (pDocumentActivatedHandler = (DocumentActivatedHandler)Delegate.Remove(pDocumentActivatedHandler, value)))
					Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
			}
		}
		
		public event DocumentTitleChangedHandler OnDocumentTitleChanged
		{
			add
			{
				pDocumentTitleChangedHandler = (DocumentTitleChangedHandler)Delegate.Combine(pDocumentTitleChangedHandler, value);
				Advise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount, pIDocumentsEventsClass);
			}
			remove
			{
				if (pDocumentTitleChangedHandler != (pDocumentTitleChangedHandler = (DocumentTitleChangedHandler)Delegate.Remove(pDocumentTitleChangedHandler, value)))
					Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
			}
		}
		
		public event DocumentChangedHandler OnDocumentChanged
		{
			add
			{
				pDocumentChangedHandler = (DocumentChangedHandler)Delegate.Combine(pDocumentChangedHandler, value);
				Advise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount, pIDocumentsEventsClass);
			}
			remove
			{
				if (pDocumentChangedHandler != (pDocumentChangedHandler = (DocumentChangedHandler)Delegate.Remove(pDocumentChangedHandler, value)))
					Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
			}
		}
		
		/// <summary>
		/// Opens the connection only when none exists; otherwise it just counts. Example: the first
		/// handler on any event finds cookie 0, connects and sets count 1, and a second handler on
		/// another event sees a nonzero cookie and raises the count to 2.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			Monitor.Enter(this);
			try
			{
				// A zero cookie means no live connection, so the sink must be registered with the
				// connection point for the given interface type.
				if (iCookie == 0)
				{
					int iCookieTemp;
					// The native collection must support IConnectionPointContainer; the cast
					// throws otherwise.
					System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pInterface);
					System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint;
					Guid guid = type.GUID;
					pConnectionPointContainer.FindConnectionPoint(ref guid, out pConnectionPoint);
					pConnectionPoint.Advise(pEvents, out iCookieTemp);
					// The connection point is released right away because only the cookie is
					// needed to unadvise later.
					Marshal.ReleaseComObject(pConnectionPoint);
					// A zero cookie from the native side counts nothing and leaves the state
					// disconnected, so the next addition tries to connect again.
					if (iCookieTemp != 0)
					{
						iRefCount = iRefCount + 1;
					}
					iCookie = iCookieTemp;
				}
				else
				{
					iRefCount = iRefCount + 1;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Disconnects only when the last counted addition is removed. Example: with count 2, a
		/// removal just lowers it to 1, and the next removal finds a nonzero cookie with count 1,
		/// unadvises, resets the cookie to 0 and leaves the count at 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
		{
			Monitor.Enter(this);
			try
			{
				// The cookie check skips the native call when the connection never opened.
				if (iCookie != 0 && iRefCount == 1)
				{
					System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pInterface);
					System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint;
					Guid guid = type.GUID;
					pConnectionPointContainer.FindConnectionPoint(ref guid, out pConnectionPoint);
					pConnectionPoint.Unadvise(iCookie);
					Marshal.ReleaseComObject(pConnectionPoint);
					iCookie = 0;
				}
				// The count is lowered on every call, including when a disconnect happened just
				// above.
				iRefCount = iRefCount - 1;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// true comes from the public Dispose and runs Destruct; false runs Terminate.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			if (p)
			{
				if (iCookieIDocumentsEvents != 0)
				{
					iCookieIDocumentsEventsRefCount = 1;
					try
					{
						Unadvise(typeof(IDocumentsEvents), ref iCookieIDocumentsEvents, ref iCookieIDocumentsEventsRefCount);
					}
					catch
					{
					}
				}
				Destruct();
			}
			else
			{
				Terminate();
			}
		}
		
		/// <summary>
		/// SuppressFinalize stops finalization from running cleanup a second time after explicit
		/// disposal.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Sink that the native side calls for each notification. Each Fire method reads the
		/// current handler field on the parent, so handlers added after connecting are seen without
		/// re-advising.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IDocumentsEventsClass : CEventClass, IDocumentsEvents
		{
			public Documents pParent;

			public IDocumentsEventsClass(Documents pparent)
			{
				pParent = pparent;
			}

			/// <summary>
			/// The invocation list is taken once before the loop. Each handler gets its own wrapper
			/// built from AddRef(Document), and its exceptions are swallowed so later handlers
			/// still run and nothing propagates back to the native caller. Document is passed to
			/// Release once after the loop, even when there were no handlers.
			/// </summary>
			public virtual void FireDocumentAdded(IDocument Document, int UniqueID)
			{
			    if (((MulticastDelegate)(pParent.pDocumentAddedHandler)) != null)
				{
					Delegate[] delegates = ((MulticastDelegate)(pParent.pDocumentAddedHandler)).GetInvocationList();
					for (int i = 0; i < delegates.Length; i++)
					{
						Delegate item = delegates[i];
						if (item != null)
						{
							try
							{
								((DocumentAddedHandler)(item))(DocumentConverter.InterfaceToClass(AddRef(Document) as IDocument), UniqueID);
							}
							catch
							{
							}
						}
					}
				}
				Release(Document);
			}
			
			/// <summary>
			/// Same dispatch as FireDocumentAdded, for removals.
			/// </summary>
			public virtual void FireDocumentRemoved(IDocument Document, int UniqueID)
			{
			    if (((MulticastDelegate)(pParent.pDocumentRemovedHandler)) != null)
				{
					Delegate[] delegates = ((MulticastDelegate)(pParent.pDocumentRemovedHandler)).GetInvocationList();
					for (int i = 0; i < delegates.Length; i++)
					{
						Delegate item = delegates[i];
						if (item != null)
						{
							try
							{
								((DocumentRemovedHandler)(item))(DocumentConverter.InterfaceToClass(AddRef(Document) as IDocument), UniqueID);
							}
							catch
							{
							}
						}
					}
				}
				Release(Document);
			}
			
			/// <summary>
			/// Same dispatch as FireDocumentAdded, for closed documents.
			/// </summary>
			public virtual void FireDocumentClosed(IDocument Document, int UniqueID)
			{
			    if (((MulticastDelegate)(pParent.pDocumentClosedHandler)) != null)
				{
					Delegate[] delegates = ((MulticastDelegate)(pParent.pDocumentClosedHandler)).GetInvocationList();
					for (int i = 0; i < delegates.Length; i++)
					{
						Delegate item = delegates[i];
						if (item != null)
						{
							try
							{
								((DocumentClosedHandler)(item))(DocumentConverter.InterfaceToClass(AddRef(Document) as IDocument), UniqueID);
							}
							catch
							{
							}
						}
					}
				}
				Release(Document);
			}
			
			/// <summary>
			/// Same dispatch as FireDocumentAdded, for the wait-for-UI-mode notification.
			/// </summary>
			public virtual void FireWaitForUIMode(IDocument Document, int UniqueID)
			{
			    if (((MulticastDelegate)(pParent.pWaitForUIModeHandler)) != null)
				{
					Delegate[] delegates = ((MulticastDelegate)(pParent.pWaitForUIModeHandler)).GetInvocationList();
					for (int i = 0; i < delegates.Length; i++)
					{
						Delegate item = delegates[i];
						if (item != null)
						{
							try
							{
								((WaitForUIModeHandler)(item))(DocumentConverter.InterfaceToClass(AddRef(Document) as IDocument), UniqueID);
							}
							catch
							{
							}
						}
					}
				}
				Release(Document);
			}

			/// <summary>
			/// Stop is passed by reference through every handler in order, so each sees the value
			/// left by the one before. The final value returns to the native caller, and a value
			/// set before a handler throws is kept.
			/// </summary>
			public virtual void FireEnterUIMode(IDocument Document, int UniqueID, ref bool Stop)
			{
			    if (((MulticastDelegate)(pParent.pEnterUIModeHandler)) != null)
				{
					Delegate[] delegates = ((MulticastDelegate)(pParent.pEnterUIModeHandler)).GetInvocationList();
					for (int i = 0; i < delegates.Length; i++)
					{
						Delegate item = delegates[i];
						if (item != null)
						{
							try
							{
								((EnterUIModeHandler)(item))(DocumentConverter.InterfaceToClass(AddRef(Document) as IDocument), UniqueID, ref Stop);
							}
							catch
							{
							}
						}
					}
				}
				Release(Document);
			}
			
			/// <summary>
			/// Same dispatch as FireDocumentAdded, for leaving UI mode.
			/// </summary>
			public virtual void FireLeaveUIMode(IDocument Document, int UniqueID)
			{
			    if (((MulticastDelegate)(pParent.pLeaveUIModeHandler)) != null)
				{
					Delegate[] delegates = ((MulticastDelegate)(pParent.pLeaveUIModeHandler)).GetInvocationList();
					for (int i = 0; i < delegates.Length; i++)
					{
						Delegate item = delegates[i];
						if (item != null)
						{
							try
							{
								((LeaveUIModeHandler)(item))(DocumentConverter.InterfaceToClass(AddRef(Document) as IDocument), UniqueID);
							}
							catch
							{
							}
						}
					}
				}
				Release(Document);
			}
			
			/// <summary>
			/// Same dispatch as FireDocumentAdded, for activation.
			/// </summary>
			public virtual void FireDocumentActivated(IDocument Document, int UniqueID)
			{
			    if (((MulticastDelegate)(pParent.pDocumentActivatedHandler)) != null)
				{
					Delegate[] delegates = ((MulticastDelegate)(pParent.pDocumentActivatedHandler)).GetInvocationList();
					for (int i = 0; i < delegates.Length; i++)
					{
						Delegate item = delegates[i];
						if (item != null)
						{
							try
							{
								((DocumentActivatedHandler)(item))(DocumentConverter.InterfaceToClass(AddRef(Document) as IDocument), UniqueID);
							}
							catch
							{
							}
						}
					}
				}
				Release(Document);
			}
			
			/// <summary>
			/// Title is passed unchanged to every handler.
			/// </summary>
			public virtual void FireDocumentTitleChanged(IDocument Document, int UniqueID, string Title)
			{
			    if (((MulticastDelegate)(pParent.pDocumentTitleChangedHandler)) != null)
				{
					Delegate[] delegates = ((MulticastDelegate)(pParent.pDocumentTitleChangedHandler)).GetInvocationList();
					for (int i = 0; i < delegates.Length; i++)
					{
						Delegate item = delegates[i];
						if (item != null)
						{
							try
							{
								((DocumentTitleChangedHandler)(item))(DocumentConverter.InterfaceToClass(AddRef(Document) as IDocument), UniqueID, Title);
							}
							catch
							{
							}
						}
					}
				}
				Release(Document);
			}
			
			/// <summary>
			/// Both working-file paths are passed unchanged to every handler.
			/// </summary>
			public virtual void FireDocumentChanged(IDocument Document, int UniqueID, string OldWorkingFile, string NewWorkingFile)
			{
			    if (((MulticastDelegate)(pParent.pDocumentChangedHandler)) != null)
				{
					Delegate[] delegates = ((MulticastDelegate)(pParent.pDocumentChangedHandler)).GetInvocationList();
					for (int i = 0; i < delegates.Length; i++)
					{
						Delegate item = delegates[i];
						if (item != null)
						{
							try
							{
								((DocumentChangedHandler)(item))(DocumentConverter.InterfaceToClass(AddRef(Document) as IDocument), UniqueID, OldWorkingFile, NewWorkingFile);
							}
							catch
							{
							}
						}
					}
				}
				Release(Document);
			}
		}
		
		/// <summary>
		/// Handler signatures; each receives a managed Document wrapper plus the native unique ID,
		/// and only EnterUIModeHandler can send a value back, through Stop.
		/// </summary>
		public delegate void DocumentActivatedHandler(Document Document, int UniqueID);
		public delegate void DocumentAddedHandler(Document Document, int UniqueID);
		public delegate void DocumentChangedHandler(Document Document, int UniqueID, string OldWorkingFile, string NewWorkingFile);
		public delegate void DocumentClosedHandler(Document Document, int UniqueID);
		public delegate void DocumentRemovedHandler(Document Document, int UniqueID);
		public delegate void DocumentTitleChangedHandler(Document Document, int UniqueID, string Title);
		public delegate void EnterUIModeHandler(Document Document, int UniqueID, ref bool Stop);
		public delegate void LeaveUIModeHandler(Document Document, int UniqueID);
		public delegate void WaitForUIModeHandler(Document Document, int UniqueID);
	}

	#pragma warning restore 1591
}
