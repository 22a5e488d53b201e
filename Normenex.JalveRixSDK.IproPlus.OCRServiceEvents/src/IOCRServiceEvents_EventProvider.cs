/*
 * Links managed handlers for a COM OCR service's Done and Ping notifications to that service's
 * event connection point. The provider holds only a weak reference to the container it was built
 * with, and it looks up the connection point the first time a handler is added. Each added handler
 * gets its own sink helper, which is advised separately and kept with its cookie in one shared
 * list. Removing a handler unadvises its sink, and removing the only remaining sink releases the
 * connection point so that a later add starts over. Every add and remove runs under a lock on the
 * provider itself.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    
    
    internal sealed class IOCRServiceEvents_EventProvider : IOCRServiceEvents_Event, IDisposable
    {
        /// <summary>
        /// A weak reference, so the provider does not keep the COM container alive by itself.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Holds the sink helpers of both Done and Ping handlers in one list. It is null until Init
        /// runs and becomes null again after the last sink is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means the point was either never looked up or already released. The add methods
        /// test it to decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            // Interface identifier of the event interface whose connection point is requested from
            // the container.
            Guid tempGuid = new System.Guid(new byte[] {
                        101,
                        178,
                        165,
                        233,
                        146,
                        195,
                        242,
                        75,
                        185,
                        29,
                        145,
                        187,
                        132,
                        140,
                        164,
                        157});
            ((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((IConnectionPoint)(tempConnectionPoint));
            // A new list is created here because any earlier one was set to null when the
            // connection was fully released.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Done(IOCRServiceEvents_DoneEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    // Runs on the first add, and again on the first add after a remove released
                    // everything.
                    this.Init();
                }
                IOCRServiceEvents_SinkHelper tempSinkHelper = new IOCRServiceEvents_SinkHelper();
                int tempUnadviseCookie = 0;
                // The cookie returned by Advise is kept on the sink, because Unadvise needs it to
                // detach exactly this sink later.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempUnadviseCookie);
                tempSinkHelper.m_dwCookie = tempUnadviseCookie;
                // Only the Done delegate is set, so remove_Ping's null check skips this sink.
                tempSinkHelper.m_DoneDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        public void remove_Done(IOCRServiceEvents_DoneEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // The count is taken before anything is removed. For example, with two sinks
                    // the removal leaves tempSinkCount at 2, so the loop breaks and the connection
                    // stays. With one sink it falls through to the release.
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    int tempSinkCounter = 0;
                    if ((0 < tempSinkCount))
                    {
                        for (
                         ; (tempSinkCounter < tempSinkCount); 
                         tempSinkCounter = (tempSinkCounter + 1))
                        {
                            IOCRServiceEvents_SinkHelper tempSinkHelper = ((IOCRServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[tempSinkCounter]));
                            // Delegate Equals compares target and method. Only the first matching
                            // sink is removed, so a handler added twice needs two removes.
                            if (((tempSinkHelper.m_DoneDelegate != null) 
                                        && tempSinkHelper.m_DoneDelegate.Equals(handler)))
                            {
                                // Removing inside the loop does not disturb the indexing, because
                                // every path after a removal breaks out of the loop.
                                this.m_aEventSinkHelpers.RemoveAt(tempSinkCounter);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if ((1 < tempSinkCount))
                                {
                                    break;
                                }
                                // Reached only when the removed sink was the list's only entry,
                                // counting both Done and Ping sinks.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Clearing both fields makes the next add call Init again.
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        public void add_Ping(IOCRServiceEvents_PingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IOCRServiceEvents_SinkHelper tempSinkHelper = new IOCRServiceEvents_SinkHelper();
                int tempUnadviseCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempUnadviseCookie);
                tempSinkHelper.m_dwCookie = tempUnadviseCookie;
                // Only the Ping delegate is set, so remove_Done's null check skips this sink.
                tempSinkHelper.m_PingDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        public void remove_Ping(IOCRServiceEvents_PingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Same count-before-removal rule as remove_Done, but here only sinks holding a
                    // Ping delegate can match.
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    int tempSinkCounter = 0;
                    if ((0 < tempSinkCount))
                    {
                        for (
                         ; (tempSinkCounter < tempSinkCount); 
                         tempSinkCounter = (tempSinkCounter + 1))
                        {
                            IOCRServiceEvents_SinkHelper tempSinkHelper = ((IOCRServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[tempSinkCounter]));
                            if (((tempSinkHelper.m_PingDelegate != null) 
                                        && tempSinkHelper.m_PingDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(tempSinkCounter);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if ((1 < tempSinkCount))
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        public IOCRServiceEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the container does not implement
            // IConnectionPointContainer, so a wrong container fails at construction rather than at
            // the first add.
            this.m_wkConnectionPointContainer = new System.WeakReference(((IConnectionPointContainer)(container)), false);
        }
        
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
