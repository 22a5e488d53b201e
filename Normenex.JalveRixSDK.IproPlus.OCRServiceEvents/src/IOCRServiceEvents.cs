/*
 * The events interface of the OCR service: Done when a job has finished, with its ID and results,
 * and Ping. The event provider advises one IOCRServiceEvents_SinkHelper per added handler on the
 * service's connection point for this interface.
 */
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Normenex.JalveRixSDK.Tests")]
[assembly: InternalsVisibleTo("StandIn.OCRService")]

namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E9A5B265-C392-4BF2-B91D-91BB848CA49D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IOCRServiceEvents
    {
        [DispId(1)]
        void Done(string ID, int StartError, Array StartErrors, Array RuntimeErrors, Array RuntimeErrorDescriptions, Array ResponseXMLFiles);
        [DispId(2)]
        void Ping();
    }

    public delegate void IOCRServiceEvents_DoneEventHandler(string ID, int StartError, Array StartErrors, Array RuntimeErrors, Array RuntimeErrorDescriptions, Array ResponseXMLFiles);

    public delegate void IOCRServiceEvents_PingEventHandler();

    /// <summary>
    /// The events of the OCR service as handler subscriptions.
    /// </summary>
    public interface IOCRServiceEvents_Event
    {
        void add_Done(IOCRServiceEvents_DoneEventHandler handler);
        void remove_Done(IOCRServiceEvents_DoneEventHandler handler);
        void add_Ping(IOCRServiceEvents_PingEventHandler handler);
        void remove_Ping(IOCRServiceEvents_PingEventHandler handler);
    }

    /// <summary>
    /// The sink advised for one handler: it passes the event on to the delegate it holds, if any.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IOCRServiceEvents_SinkHelper : IOCRServiceEvents
    {
        public int m_dwCookie;
        public IOCRServiceEvents_DoneEventHandler m_DoneDelegate;
        public IOCRServiceEvents_PingEventHandler m_PingDelegate;

        public void Done(string ID, int StartError, Array StartErrors, Array RuntimeErrors, Array RuntimeErrorDescriptions, Array ResponseXMLFiles)
        {
            if (m_DoneDelegate != null)
                m_DoneDelegate(ID, StartError, StartErrors, RuntimeErrors, RuntimeErrorDescriptions, ResponseXMLFiles);
        }

        public void Ping()
        {
            if (m_PingDelegate != null)
                m_PingDelegate();
        }
    }
}
