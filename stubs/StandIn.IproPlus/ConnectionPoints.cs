/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the connection
 * points through which the engine's objects raise their events.
 *
 * A wrapper of part 001 finds a connection point through IConnectionPointContainer, advises its
 * sink and then releases the point with Marshal.ReleaseComObject, which only takes a runtime
 * callable wrapper. So FindConnectionPoint hands out each point behind a small native IUnknown
 * whose QueryInterface forwards to the managed point's COM callable wrapper: the runtime then
 * builds a real runtime callable wrapper over it, as it does for a native engine.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Base of every stand-in object that raises events: one connection point per events
    /// interface, created on first use.
    /// </summary>
    [ComVisible(true)]
    public class ConnectionPointContainer : IConnectionPointContainer
    {
        readonly Dictionary<Guid, ConnectionPoint> points = new Dictionary<Guid, ConnectionPoint>();

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ConnectionPoint point;
            lock (points)
            {
                if (!points.TryGetValue(riid, out point))
                    points[riid] = point = new ConnectionPoint(this, riid);
            }
            ppCP = (IConnectionPoint)NativeUnknown.Wrap(point);
        }

        /// <summary>
        /// The sinks advised for the events interface T, in the order they were advised.
        /// </summary>
        internal List<T> Sinks<T>() where T : class
        {
            ConnectionPoint point;
            lock (points)
            {
                if (!points.TryGetValue(typeof(T).GUID, out point))
                    return new List<T>();
            }
            return point.Sinks<T>();
        }
    }

    [ComVisible(true)]
    public class ConnectionPoint : IConnectionPoint
    {
        readonly IConnectionPointContainer container;
        readonly Guid iid;
        readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        int nextCookie = 1;

        internal ConnectionPoint(IConnectionPointContainer container, Guid iid)
        {
            this.container = container;
            this.iid = iid;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = iid;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = container;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (sinks)
            {
                pdwCookie = nextCookie++;
                sinks.Add(pdwCookie, pUnkSink);
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (sinks)
            {
                if (!sinks.Remove(dwCookie))
                    throw new COMException("Unknown connection cookie.", unchecked((int)0x80040200)); // CONNECT_E_NOCONNECTION
            }
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }

        internal List<T> Sinks<T>() where T : class
        {
            List<T> list = new List<T>();
            lock (sinks)
            {
                foreach (KeyValuePair<int, object> sink in sinks)
                {
                    T typed = sink.Value as T;
                    if (typed != null)
                        list.Add(typed);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// A native IUnknown over a managed object: its QueryInterface answers IUnknown itself and
    /// forwards every other interface to the object's COM callable wrapper.
    /// </summary>
    static class NativeUnknown
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int QueryInterfaceMethod(IntPtr self, ref Guid iid, out IntPtr ppv);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int CountMethod(IntPtr self);

        static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        static readonly QueryInterfaceMethod queryInterface = QueryInterface;
        static readonly CountMethod addRef = AddRef;
        static readonly CountMethod release = Release;
        static readonly IntPtr vtable = CreateVTable();

        static IntPtr CreateVTable()
        {
            IntPtr table = Marshal.AllocHGlobal(3 * IntPtr.Size);
            Marshal.WriteIntPtr(table, 0, Marshal.GetFunctionPointerForDelegate(queryInterface));
            Marshal.WriteIntPtr(table, IntPtr.Size, Marshal.GetFunctionPointerForDelegate(addRef));
            Marshal.WriteIntPtr(table, 2 * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(release));
            return table;
        }

        /// <summary>
        /// Layout: the vtable, the inner COM callable wrapper, the reference count.
        /// </summary>
        internal static object Wrap(object managed)
        {
            IntPtr unknown = Marshal.AllocHGlobal(3 * IntPtr.Size);
            Marshal.WriteIntPtr(unknown, 0, vtable);
            Marshal.WriteIntPtr(unknown, IntPtr.Size, Marshal.GetIUnknownForObject(managed));
            Marshal.WriteIntPtr(unknown, 2 * IntPtr.Size, new IntPtr(1));
            object wrapper = Marshal.GetObjectForIUnknown(unknown);
            Release(unknown);
            return wrapper;
        }

        static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
        {
            if (iid == IID_IUnknown)
            {
                AddRef(self);
                ppv = self;
                return 0;
            }
            return Marshal.QueryInterface(Marshal.ReadIntPtr(self, IntPtr.Size), ref iid, out ppv);
        }

        static int AddRef(IntPtr self)
        {
            int count = Marshal.ReadIntPtr(self, 2 * IntPtr.Size).ToInt32() + 1;
            Marshal.WriteIntPtr(self, 2 * IntPtr.Size, new IntPtr(count));
            return count;
        }

        static int Release(IntPtr self)
        {
            int count = Marshal.ReadIntPtr(self, 2 * IntPtr.Size).ToInt32() - 1;
            Marshal.WriteIntPtr(self, 2 * IntPtr.Size, new IntPtr(count));
            if (count == 0)
            {
                Marshal.Release(Marshal.ReadIntPtr(self, IntPtr.Size));
                Marshal.FreeHGlobal(self);
            }
            return count;
        }
    }
}
