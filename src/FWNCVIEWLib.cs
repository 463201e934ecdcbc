/*
 * Declares the managed view of a COM part-program component: a creatable class whose members are
 * extern InternalCall stubs that the runtime forwards to the COM object, the interfaces it
 * exposes, and the connection-point plumbing for its outgoing SetValue callbacks. A subscription
 * goes from an add_SetValue accessor into an event provider. On first use the provider finds the
 * connection point on the source object, wraps the handler in a sink helper, and advises that sink
 * to get a cookie. When the COM object calls SetValue on a sink, the sink invokes its stored
 * delegate. Removing the last handler, or calling Dispose, unadvises the sinks by cookie and
 * releases the connection point; each provider guards its sink list and connection point with
 * lock(this).
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace FWNCVIEWLib {
    [ComImport, Guid("B2FA8F66-E216-486F-A782-F72E5D896234")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces("FWNCVIEWLib._IFwPartProgramEvents\0" +
                        "FWNCVIEWLib.IFwSetValue1\0" +
                        "FWNCVIEWLib.IFwSetValue2\0" +
                        "FWNCVIEWLib.IFwSetValue3\0" +
                        "FWNCVIEWLib.IFwSetValue4\0" +
                        "FWNCVIEWLib.IFwSetValue5\0" +
                        "FWNCVIEWLib.IFwSetValue6\0\0")]
    public partial class FwPartProgramClass : IFwPartProgram2, FwPartProgram, _IFwPartProgramEvents_Event, IFwSetValue1, IFwSetValue2, IFwSetValue3, IFwStartCommand, IFwSetValue1_Event, IFwSetValue2_Event, IFwSetValue3_Event, IFwSetValue4_Event, IFwSetValue5_Event, IFwSetValue6_Event
    {
        /// <summary>
        /// Font setter with dispatch ID -512, the same ID as IFwPartProgram.let_Font, so a caller
        /// going through IDispatch reaches the same member either way. The font arrives as an
        /// IFontDisp interface pointer and is only passed in.
        /// </summary>
        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Font([In, MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);

        /// <summary>
        /// Header font setter with dispatch ID 6, matching IFwPartProgram.let_HeaderFont. As with
        /// let_Font, SpecialName marks it as a property accessor rather than an ordinary method.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_HeaderFont([In, MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);
        
        /// <summary>
        /// This public SetValue is the one that satisfies IFwSetValue1, because the other SetValue
        /// interfaces get explicit stubs below. MarshalAs Struct sends pValue as a VARIANT passed
        /// by reference, so the COM side can replace the value the caller sees. FHidden keeps it
        /// out of type-library browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);

        /// <summary>
        /// Explicit implementation, so a call made through an IFwSetValue2 reference goes to that
        /// interface's own slot on the COM object instead of the public SetValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void IFwSetValue2.SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);

        /// <summary>
        /// Same pattern for IFwSetValue3: this stub can only be reached by casting the object to
        /// that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void IFwSetValue3.SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);

        /// <summary>
        /// IFwStartCommand declares a SetValue with the same signature; this explicit stub keeps it
        /// apart from the IFwSetValue1 member of the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void IFwStartCommand.SetValue([In, MarshalAs(UnmanagedType.Struct)] ref object pValue, [In] int Status, [In] int LoopId);

        /// <summary>
        /// Subscribes a handler for IFwSetValue1 callbacks; the handler's delegate type is what
        /// selects this overload. For a ComImport class, the runtime creates the provider named in
        /// IFwSetValue1_Event's ComEventInterface attribute and passes the call to that provider's
        /// add_SetValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_SetValue(IFwSetValue_SetValueEventHandler value);

        /// <summary>
        /// Unsubscribes a handler that was added with the matching overload above; a delegate that
        /// was never added leaves the provider's subscriptions unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SetValue(IFwSetValue_SetValueEventHandler value);

        /// <summary>
        /// The _2 handler type sends this pair to IFwSetValue2_EventProvider, so a handler added
        /// here is kept apart from the other five SetValue events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_SetValue(IFwSetValue_SetValueEventHandler_2 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SetValue(IFwSetValue_SetValueEventHandler_2 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_SetValue(IFwSetValue_SetValueEventHandler_3 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SetValue(IFwSetValue_SetValueEventHandler_3 value);

        /// <summary>
        /// The _4 to _6 overloads connect to source interfaces that the class lists only as event
        /// interfaces, not as interfaces it implements for calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_SetValue(IFwSetValue_SetValueEventHandler_4 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SetValue(IFwSetValue_SetValueEventHandler_4 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_SetValue(IFwSetValue_SetValueEventHandler_5 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SetValue(IFwSetValue_SetValueEventHandler_5 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_SetValue(IFwSetValue_SetValueEventHandler_6 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SetValue(IFwSetValue_SetValueEventHandler_6 value);
    }

    /// <summary>
    /// Dual interface that carries the two font setters; its DispIds are the same as on
    /// FwPartProgramClass.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("AB19FEBB-B0D8-4B92-8DE7-DAA73DF578EE")]
    public interface IFwPartProgram
    {
        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_Font([In, MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_HeaderFont([In, MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);
    }

    /// <summary>
    /// Because of the CoClass attribute, C# code can write new FwPartProgram() and get an
    /// FwPartProgramClass. The interface joins IFwPartProgram2 with the event interface, so one
    /// reference gives access to both.
    /// </summary>
    [ComImport, Guid("03B92A6D-AB87-41DC-BED8-A4F65E2526FF"), CoClass(typeof(FwPartProgramClass))]
    public interface FwPartProgram : IFwPartProgram2, _IFwPartProgramEvents_Event
    {
    }

    /// <summary>
    /// Dispatch-only source interface for the component's general events. It declares no methods,
    /// so its sink helper has nothing to forward.
    /// </summary>
    [ComImport, Guid("07E95BE7-64A9-4B68-A51F-1F6E26E5983B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IFwPartProgramEvents
    {
    }

    /// <summary>
    /// Links _IFwPartProgramEvents to its provider; ComVisible(false) keeps this managed-only event
    /// shape out of what COM sees.
    /// </summary>
    [ComEventInterface(typeof(_IFwPartProgramEvents), typeof(_IFwPartProgramEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IFwPartProgramEvents_Event
    {
    }

    /// <summary>
    /// Managed event face of the IFwSetValue1 source interface; ComEventInterface names the
    /// provider class that does the connection-point work.
    /// </summary>
    [ComEventInterface(typeof(IFwSetValue1), typeof(IFwSetValue1_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IFwSetValue1_Event
    {
        /// <summary>
        /// Together, the add_ and remove_ methods act as the event; the delegate type ties them to
        /// IFwSetValue1.
        /// </summary>
        void add_SetValue(IFwSetValue_SetValueEventHandler value);
        void remove_SetValue(IFwSetValue_SetValueEventHandler value);
    }

    /// <summary>
    /// Each source interface has its own handler type (_2 here). That keeps the class's
    /// add_SetValue and remove_SetValue overloads distinct even though their signatures otherwise
    /// match.
    /// </summary>
    [ComEventInterface(typeof(IFwSetValue2), typeof(IFwSetValue2_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IFwSetValue2_Event
    {
        void add_SetValue(IFwSetValue_SetValueEventHandler_2 value);
        void remove_SetValue(IFwSetValue_SetValueEventHandler_2 value);
    }

    [ComEventInterface(typeof(IFwSetValue3), typeof(IFwSetValue3_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IFwSetValue3_Event
    {
        void add_SetValue(IFwSetValue_SetValueEventHandler_3 value);
        void remove_SetValue(IFwSetValue_SetValueEventHandler_3 value);
    }

    [ComEventInterface(typeof(IFwSetValue4), typeof(IFwSetValue4_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IFwSetValue4_Event
    {
        void add_SetValue(IFwSetValue_SetValueEventHandler_4 value);
        void remove_SetValue(IFwSetValue_SetValueEventHandler_4 value);
    }

    [ComEventInterface(typeof(IFwSetValue5), typeof(IFwSetValue5_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IFwSetValue5_Event
    {
        void add_SetValue(IFwSetValue_SetValueEventHandler_5 value);
        void remove_SetValue(IFwSetValue_SetValueEventHandler_5 value);
    }

    [ComEventInterface(typeof(IFwSetValue6), typeof(IFwSetValue6_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IFwSetValue6_Event
    {
        void add_SetValue(IFwSetValue_SetValueEventHandler_6 value);
        void remove_SetValue(IFwSetValue_SetValueEventHandler_6 value);
    }

    // --- Sink Helpers and Event Providers ---

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IFwPartProgramEvents_SinkHelper : _IFwPartProgramEvents
    {
        /// <summary>
        /// Cookie returned by Advise. Unadvise accepts only this key, so it must be kept until the
        /// sink is disconnected.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The constructor is internal, so only code in this assembly creates sinks.
        /// </summary>
        internal _IFwPartProgramEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>
    /// Owns the connection point for _IFwPartProgramEvents and the sinks advised on it, and tears
    /// them down in Finalize. It has no add or remove accessors, since the event interface declares
    /// none.
    /// </summary>
    internal sealed class _IFwPartProgramEvents_EventProvider : _IFwPartProgramEvents_Event, IDisposable
    {
        /// <summary>
        /// Source object, cast in the constructor. The cast throws InvalidCastException if the
        /// object does not implement IConnectionPointContainer.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Advised sinks, in the order they subscribed. The list is null until Init runs and null
        /// again after cleanup.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means there is no live connection; cleanup checks this before it touches the list.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point whose IID is built from the byte array, then
        /// starts an empty sink list. If FindConnectionPoint fails it throws before the list is
        /// replaced.
        /// </summary>
        void Init()
        {
            Guid g = new Guid(new byte[] { 231, 91, 233, 7, 169, 100, 104, 75, 165, 31, 31, 110, 38, 229, 152, 59 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the container only; no connection point is looked up until Init runs.
        /// </summary>
        public _IFwPartProgramEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
        }

        /// <summary>
        /// Runs the same cleanup as Finalize, then tells the garbage collector to skip finalization
        /// of this object.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Under lock(this), unadvises every sink by its cookie, releases the connection point's
        /// runtime callable wrapper and clears both fields. Because both fields are cleared, a
        /// second call returns at the null check, so Dispose can run more than once.
        /// </summary>
        public void Finalize()
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    _IFwPartProgramEvents_SinkHelper val = (_IFwPartProgramEvents_SinkHelper) m_aEventSinkHelpers[i];
                    m_ConnectionPoint.Unadvise(val.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    /// <summary>
    /// COM-visible sink advised on the IFwSetValue4 connection point. With ClassInterface None, COM
    /// sees only IFwSetValue4 on this object, and the source calls SetValue here.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IFwSetValue4_SinkHelper : IFwSetValue4
    {
        /// <summary>
        /// Handler to forward to. It is assigned only after Advise, and remove_SetValue finds sinks
        /// by comparing this field.
        /// </summary>
        public IFwSetValue_SetValueEventHandler_4 m_SetValueDelegate;
        public int m_dwCookie;

        /// <summary>
        /// Passes pValue by ref, so a value the handler writes goes back to the COM caller. A call
        /// that arrives while the delegate is still null is dropped.
        /// </summary>
        public void SetValue(ref object pValue, int Status, int LoopId)
        {
            if (m_SetValueDelegate != null) m_SetValueDelegate(ref pValue, Status, LoopId);
        }

        internal IFwSetValue4_SinkHelper()
        {
            m_dwCookie = 0;
            m_SetValueDelegate = null;
        }
    }

    /// <summary>
    /// Keeps one sink per subscribed handler, each with its own Advise cookie, so handlers can be
    /// removed one at a time. Example: adding A and B creates two sinks and two cookies; removing A
    /// unadvises only A's cookie and leaves B connected.
    /// </summary>
    internal sealed class IFwSetValue4_EventProvider : IFwSetValue4_Event, IDisposable
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the IFwSetValue4 connection point by the IID in the byte array and resets the
        /// sink list. add_SetValue calls it lazily.
        /// </summary>
        void Init()
        {
            Guid g = new Guid(new byte[] { 208, 67, 130, 182, 159, 67, 209, 17, 139, 125, 0, 96, 151, 163, 52, 101 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Connects on demand: Init runs on the first subscription, and again after the last
        /// handler has been removed. The sink is advised before its delegate is stored and before
        /// it joins the list, so if Advise throws, nothing is recorded. Adding the same delegate
        /// twice creates two sinks, and the callback then runs twice.
        /// </summary>
        public void add_SetValue(IFwSetValue_SetValueEventHandler_4 value)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) Init();
                IFwSetValue4_SinkHelper val = new IFwSetValue4_SinkHelper();
                // Advise writes the cookie straight into the sink's field, where remove_SetValue
                // and Finalize later read it.
                m_ConnectionPoint.Advise(val, out val.m_dwCookie);
                val.m_SetValueDelegate = value;
                m_aEventSinkHelpers.Add(val);
            }
        }

        /// <summary>
        /// Finds the first sink whose delegate equals value, takes it out of the list and unadvises
        /// its cookie. count holds the size before removal, so count &lt;= 1 means the list has
        /// just become empty. In that case the connection point is released and both fields are
        /// cleared, so the next add_SetValue calls Init again. Example: with two sinks, removing
        /// one keeps the connection; removing the other then releases it.
        /// </summary>
        public void remove_SetValue(IFwSetValue_SetValueEventHandler_4 value)
        {
            lock(this)
            {
                // If nothing is connected, or cleanup has already run, removal does nothing. The
                // same holds for a delegate that matches no sink.
                if (m_aEventSinkHelpers == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue4_SinkHelper val = (IFwSetValue4_SinkHelper) m_aEventSinkHelpers[i];
                    // Delegate Equals compares target and method, so an equal delegate created
                    // separately also matches.
                    if (val.m_SetValueDelegate != null && val.m_SetValueDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(val.m_dwCookie);
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Stopping after the first match limits removal to one sink. It also keeps
                        // the loop from indexing past the list that RemoveAt has just shortened.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only records the container; the first add_SetValue does the connection-point lookup.
        /// </summary>
        public IFwSetValue4_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
        }

        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises all remaining sinks at once, where remove_SetValue handles only one. The null
        /// check on m_ConnectionPoint also covers a provider that never connected.
        /// </summary>
        public void Finalize()
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue4_SinkHelper val = (IFwSetValue4_SinkHelper) m_aEventSinkHelpers[i];
                    m_ConnectionPoint.Unadvise(val.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    /// <summary>
    /// Sink for IFwSetValue5 callbacks; same shape as the IFwSetValue4 sink, with its own handler
    /// type.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IFwSetValue5_SinkHelper : IFwSetValue5
    {
        public IFwSetValue_SetValueEventHandler_5 m_SetValueDelegate;
        public int m_dwCookie;

        public void SetValue(ref object pValue, int Status, int LoopId)
        {
            if (m_SetValueDelegate != null) m_SetValueDelegate(ref pValue, Status, LoopId);
        }

        internal IFwSetValue5_SinkHelper()
        {
            m_dwCookie = 0;
            m_SetValueDelegate = null;
        }
    }

    /// <summary>
    /// Connection-point provider for IFwSetValue5. All six SetValue providers share this code line
    /// for line, apart from their types and the IID bytes.
    /// </summary>
    internal sealed class IFwSetValue5_EventProvider : IFwSetValue5_Event, IDisposable
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// These IID bytes differ from those in the other providers, so each provider binds to a
        /// different connection point on the same container.
        /// </summary>
        void Init()
        {
            Guid g = new Guid(new byte[] { 96, 217, 134, 182, 159, 67, 209, 17, 139, 125, 0, 96, 151, 163, 52, 101 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Example: the first call with handler H finds m_ConnectionPoint null, runs Init, advises
        /// a new sink and stores H. A second call with H skips Init and adds a second sink.
        /// </summary>
        public void add_SetValue(IFwSetValue_SetValueEventHandler_5 value)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) Init();
                IFwSetValue5_SinkHelper val = new IFwSetValue5_SinkHelper();
                m_ConnectionPoint.Advise(val, out val.m_dwCookie);
                val.m_SetValueDelegate = value;
                m_aEventSinkHelpers.Add(val);
            }
        }

        /// <summary>
        /// Linear scan by delegate equality. With three sinks [A, B, A], removing A takes out index
        /// 0 only, leaving [B, A] with the connection intact.
        /// </summary>
        public void remove_SetValue(IFwSetValue_SetValueEventHandler_5 value)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue5_SinkHelper val = (IFwSetValue5_SinkHelper) m_aEventSinkHelpers[i];
                    if (val.m_SetValueDelegate != null && val.m_SetValueDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(val.m_dwCookie);
                        // Example: when a single sink remains, count is 1, so the connection point
                        // is released once that sink is removed.
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        public IFwSetValue5_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
        }

        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose calls this. Locking on this makes cleanup wait for, or hold off, concurrent
        /// add_SetValue and remove_SetValue calls.
        /// </summary>
        public void Finalize()
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue5_SinkHelper val = (IFwSetValue5_SinkHelper) m_aEventSinkHelpers[i];
                    m_ConnectionPoint.Unadvise(val.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    /// <summary>
    /// Sink for IFwSetValue6; its cookie pairs it with its own Advise call on the provider's
    /// connection point.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IFwSetValue6_SinkHelper : IFwSetValue6
    {
        public IFwSetValue_SetValueEventHandler_6 m_SetValueDelegate;
        public int m_dwCookie;

        public void SetValue(ref object pValue, int Status, int LoopId)
        {
            if (m_SetValueDelegate != null) m_SetValueDelegate(ref pValue, Status, LoopId);
        }

        internal IFwSetValue6_SinkHelper()
        {
            m_dwCookie = 0;
            m_SetValueDelegate = null;
        }
    }

    /// <summary>
    /// Provider for IFwSetValue6 subscriptions. Init sets both the connection point and the sink
    /// list, and cleanup clears both together, which lets remove_SetValue test only the list and
    /// Finalize test only the connection point.
    /// </summary>
    internal sealed class IFwSetValue6_EventProvider : IFwSetValue6_Event, IDisposable
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        void Init()
        {
            Guid g = new Guid(new byte[] { 240, 110, 139, 182, 159, 67, 209, 17, 139, 125, 0, 96, 151, 163, 52, 101 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_SetValue(IFwSetValue_SetValueEventHandler_6 value)
        {
            lock(this)
            {
                // Reconnects after a full removal, because remove_SetValue released the previous
                // connection point.
                if (m_ConnectionPoint == null) Init();
                IFwSetValue6_SinkHelper val = new IFwSetValue6_SinkHelper();
                m_ConnectionPoint.Advise(val, out val.m_dwCookie);
                val.m_SetValueDelegate = value;
                m_aEventSinkHelpers.Add(val);
            }
        }

        public void remove_SetValue(IFwSetValue_SetValueEventHandler_6 value)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue6_SinkHelper val = (IFwSetValue6_SinkHelper) m_aEventSinkHelpers[i];
                    if (val.m_SetValueDelegate != null && val.m_SetValueDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        // The cookie saved at Advise time tells the connection point which of
                        // several sinks to disconnect.
                        m_ConnectionPoint.Unadvise(val.m_dwCookie);
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        public IFwSetValue6_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
        }

        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns at once when there is no connection, so calling Dispose on a provider that never
        /// subscribed does nothing.
        /// </summary>
        public void Finalize()
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue6_SinkHelper val = (IFwSetValue6_SinkHelper) m_aEventSinkHelpers[i];
                    m_ConnectionPoint.Unadvise(val.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    /// <summary>
    /// Sink for IFwSetValue1. Its handler type, IFwSetValue_SetValueEventHandler, has no numeric
    /// suffix, unlike the handler types for sources 2 to 6.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IFwSetValue1_SinkHelper : IFwSetValue1
    {
        public IFwSetValue_SetValueEventHandler m_SetValueDelegate;
        public int m_dwCookie;

        public void SetValue(ref object pValue, int Status, int LoopId)
        {
            if (m_SetValueDelegate != null) m_SetValueDelegate(ref pValue, Status, LoopId);
        }

        internal IFwSetValue1_SinkHelper()
        {
            m_dwCookie = 0;
            m_SetValueDelegate = null;
        }
    }

    /// <summary>
    /// Serves the IFwSetValue1 event that FwPartProgramClass exposes through its unsuffixed
    /// add_SetValue and remove_SetValue overloads.
    /// </summary>
    internal sealed class IFwSetValue1_EventProvider : IFwSetValue1_Event, IDisposable
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        void Init()
        {
            Guid g = new Guid(new byte[] { 224, 39, 239, 173, 165, 67, 209, 17, 138, 160, 0, 160, 36, 183, 25, 10 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_SetValue(IFwSetValue_SetValueEventHandler value)
        {
            lock(this)
            {
                // After a full removal, this fetches a new connection point from the same
                // container.
                if (m_ConnectionPoint == null) Init();
                IFwSetValue1_SinkHelper val = new IFwSetValue1_SinkHelper();
                m_ConnectionPoint.Advise(val, out val.m_dwCookie);
                val.m_SetValueDelegate = value;
                m_aEventSinkHelpers.Add(val);
            }
        }

        public void remove_SetValue(IFwSetValue_SetValueEventHandler value)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue1_SinkHelper val = (IFwSetValue1_SinkHelper) m_aEventSinkHelpers[i];
                    // A null delegate never matches. So a sink added with a null handler stays in
                    // the list until Finalize unadvises it.
                    if (val.m_SetValueDelegate != null && val.m_SetValueDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(val.m_dwCookie);
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        public IFwSetValue1_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
        }

        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Walks the list by index under the lock, so sinks are unadvised in the order they
        /// subscribed.
        /// </summary>
        public void Finalize()
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue1_SinkHelper val = (IFwSetValue1_SinkHelper) m_aEventSinkHelpers[i];
                    m_ConnectionPoint.Unadvise(val.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    /// <summary>
    /// Sink for IFwSetValue2 callbacks, the interface the class also implements through its
    /// explicit IFwSetValue2.SetValue stub.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IFwSetValue2_SinkHelper : IFwSetValue2
    {
        public IFwSetValue_SetValueEventHandler_2 m_SetValueDelegate;
        public int m_dwCookie;

        public void SetValue(ref object pValue, int Status, int LoopId)
        {
            if (m_SetValueDelegate != null) m_SetValueDelegate(ref pValue, Status, LoopId);
        }

        internal IFwSetValue2_SinkHelper()
        {
            m_dwCookie = 0;
            m_SetValueDelegate = null;
        }
    }

    /// <summary>
    /// IFwSetValue2 provider. Its subscriptions are independent of IFwSetValue1, even though both
    /// callbacks share the SetValue signature.
    /// </summary>
    internal sealed class IFwSetValue2_EventProvider : IFwSetValue2_Event, IDisposable
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The container must offer a connection point for this IID, or FindConnectionPoint throws
        /// and add_SetValue fails before any sink is created.
        /// </summary>
        void Init()
        {
            Guid g = new Guid(new byte[] { 96, 108, 215, 174, 165, 67, 209, 17, 138, 160, 0, 160, 36, 183, 25, 10 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_SetValue(IFwSetValue_SetValueEventHandler_2 value)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) Init();
                IFwSetValue2_SinkHelper val = new IFwSetValue2_SinkHelper();
                m_ConnectionPoint.Advise(val, out val.m_dwCookie);
                val.m_SetValueDelegate = value;
                m_aEventSinkHelpers.Add(val);
            }
        }

        public void remove_SetValue(IFwSetValue_SetValueEventHandler_2 value)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue2_SinkHelper val = (IFwSetValue2_SinkHelper) m_aEventSinkHelpers[i];
                    if (val.m_SetValueDelegate != null && val.m_SetValueDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(val.m_dwCookie);
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The container is cast once here and reused by every later Init.
        /// </summary>
        public IFwSetValue2_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
        }

        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After this returns, a later add_SetValue finds a null connection point and reconnects
        /// through Init.
        /// </summary>
        public void Finalize()
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue2_SinkHelper val = (IFwSetValue2_SinkHelper) m_aEventSinkHelpers[i];
                    m_ConnectionPoint.Unadvise(val.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    /// <summary>
    /// Sink for IFwSetValue3; Status and LoopId pass through to the handler unchanged.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IFwSetValue3_SinkHelper : IFwSetValue3
    {
        public IFwSetValue_SetValueEventHandler_3 m_SetValueDelegate;
        public int m_dwCookie;

        public void SetValue(ref object pValue, int Status, int LoopId)
        {
            if (m_SetValueDelegate != null) m_SetValueDelegate(ref pValue, Status, LoopId);
        }

        internal IFwSetValue3_SinkHelper()
        {
            m_dwCookie = 0;
            m_SetValueDelegate = null;
        }
    }

    /// <summary>
    /// IFwSetValue3 provider; the class reaches it through its _3 overloads.
    /// </summary>
    internal sealed class IFwSetValue3_EventProvider : IFwSetValue3_Event, IDisposable
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        void Init()
        {
            Guid g = new Guid(new byte[] { 64, 174, 125, 182, 159, 67, 209, 17, 139, 125, 0, 96, 151, 163, 52, 101 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_SetValue(IFwSetValue_SetValueEventHandler_3 value)
        {
            lock(this)
            {
                // Example: after adding H1, removing H1 and then adding H2, Init has run twice,
                // and H2 is advised on a newly obtained connection point.
                if (m_ConnectionPoint == null) Init();
                IFwSetValue3_SinkHelper val = new IFwSetValue3_SinkHelper();
                m_ConnectionPoint.Advise(val, out val.m_dwCookie);
                val.m_SetValueDelegate = value;
                m_aEventSinkHelpers.Add(val);
            }
        }

        public void remove_SetValue(IFwSetValue_SetValueEventHandler_3 value)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue3_SinkHelper val = (IFwSetValue3_SinkHelper) m_aEventSinkHelpers[i];
                    if (val.m_SetValueDelegate != null && val.m_SetValueDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(val.m_dwCookie);
                        // Releasing only when the list empties means all sinks of this provider
                        // share one connection point.
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        public IFwSetValue3_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
        }

        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each cookie is unadvised before the connection point's wrapper is released, because
        /// Unadvise is called on that connection point.
        /// </summary>
        public void Finalize()
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) return;
                int count = m_aEventSinkHelpers.Count;
                for (int i=0; i<count; i++)
                {
                    IFwSetValue3_SinkHelper val = (IFwSetValue3_SinkHelper) m_aEventSinkHelpers[i];
                    m_ConnectionPoint.Unadvise(val.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
