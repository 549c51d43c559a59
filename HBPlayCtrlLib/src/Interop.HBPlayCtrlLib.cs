/*
 * Connects .NET event handlers to the COM connection-point events of a playback control, and
 * declares the COM interfaces used to drive it and receive its callbacks. Subscribing to an event
 * creates one sink helper object holding that single handler, and registers it with the control's
 * connection point through Advise. The control then calls the helper's interface methods, and the
 * helper forwards each call to its delegate. The event provider finds the connection point lazily
 * on the first subscription, keeps every helper in a list with its cookie, and releases the
 * connection point once the last helper is removed. All add and remove calls on one provider are
 * serialized by a monitor on the provider itself.
 */
namespace HBPlayCtrlLib
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;

    /// <summary>
    /// FHidden hides this type in an exported type library. ClassInterfaceType.None gives it no
    /// generated class interface, so COM sees it only through the _IPBAVEvents interface it
    /// implements, which is the interface the connection point calls into.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IPBAVEvents_SinkHelper : _IPBAVEvents
    {
        /// <summary>
        /// Each helper is created for exactly one subscription, and the provider sets only one of
        /// these four delegate fields. The other three stay null, so calls for events this helper
        /// was not created for do nothing.
        /// </summary>
        public _IPBAVEvents_LButtonDownEventHandler m_LButtonDownDelegate;
        public _IPBAVEvents_RButtonDownEventHandler m_RButtonDownDelegate;
        public _IPBAVEvents_IndexEndEventHandler m_IndexEndDelegate;
        public _IPBAVEvents_FileEndEventHandler m_FileEndDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper. The provider passes it back
        /// to Unadvise when the matching handler is removed, so it must not change after Advise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The control calls these four methods through the COM event interface. Each one checks
        /// its delegate for null first, because every helper holds only one handler and receives
        /// all four kinds of call.
        /// </summary>
        public void LButtonDown(int x, int y)
        {
            if (this.m_LButtonDownDelegate != null)
            {
                this.m_LButtonDownDelegate(x, y);
            }
        }

        public void RButtonDown(int x, int y)
        {
            if (this.m_RButtonDownDelegate != null)
            {
                this.m_RButtonDownDelegate(x, y);
            }
        }

        public void IndexEnd()
        {
            if (this.m_IndexEndDelegate != null)
            {
                this.m_IndexEndDelegate();
            }
        }

        public void FileEnd()
        {
            if (this.m_FileEndDelegate != null)
            {
                this.m_FileEndDelegate();
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates helpers. The
        /// provider fills in the cookie and delegate right after Advise.
        /// </summary>
        internal _IPBAVEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_LButtonDownDelegate = null;
            this.m_RButtonDownDelegate = null;
            this.m_IndexEndDelegate = null;
            this.m_FileEndDelegate = null;
        }
    }

    /// <summary>
    /// Implements the managed event interface by turning each event add into a COM Advise and each
    /// remove into an Unadvise. Its state is the container it was built with, the connection point
    /// it found, and the list of live helpers.
    /// </summary>
    internal sealed class _IPBAVEvents_EventProvider : _IPBAVEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once in the constructor and used only by Init, to look up the event connection
        /// point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one _IPBAVEvents_SinkHelper per live subscription, in the order they were added.
        /// It is null before the first add and again after the last handler is removed. Remove
        /// methods test this field to see whether anything is subscribed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection is open. Every add method calls Init when this is null, and the
        /// remove methods set it back to null after releasing it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called with the monitor held, only while m_ConnectionPoint is null. It pairs the
        /// connection point with a fresh, empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // GUID taken from the managed _IPBAVEvents declaration. It has to match the control's
            // outgoing event interface for the lookup to succeed.
            Guid riid = typeof(_IPBAVEvents).GUID;
            // The id of _IPBAVEvents selects the event interface's connection point on the
            // control; if the container does not expose it, FindConnectionPoint fails and the
            // subscription throws.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            // If FindConnectionPoint throws, execution never reaches here: m_ConnectionPoint stays
            // null and the next add tries Init again.
            this.m_ConnectionPoint = ppCP;
            // A new list on each Init. Helpers from an earlier connection are already gone,
            // because the list is only reset after the last one was removed.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Adds one handler. The same steps repeat in the three add methods below, each storing the
        /// delegate in a different field of the helper.
        /// </summary>
        public void add_LButtonDown(_IPBAVEvents_LButtonDownEventHandler value)
        {
            // Takes the lock on the provider object, so Init, Advise and the list update happen as
            // one step with respect to other add and remove calls on the same provider.
            Monitor.Enter(this);
            try
            {
                // Lazy setup. The first subscription, or the first one after every handler was
                // removed, opens the connection point.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A new helper for every add, even if the same delegate is added twice. Each gets
                // its own Advise cookie and must be removed separately.
                _IPBAVEvents_SinkHelper helper = new _IPBAVEvents_SinkHelper();
                int pdwCookie = 0;
                // The connection point keeps a reference to the helper and calls it when the event
                // fires. If Advise throws, the helper is never added to the list and the finally
                // block still releases the lock.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // The delegate is set after Advise returns. An event raised in between reaches a
                // helper whose field is still null and is ignored.
                helper.m_LButtonDownDelegate = value;
                // Recording the helper here is what later lets remove find its cookie for
                // Unadvise.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                // Exit in finally keeps the lock from staying held when Init or Advise throws.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_LButtonDown, storing the handler in m_RButtonDownDelegate.
        /// </summary>
        public void add_RButtonDown(_IPBAVEvents_RButtonDownEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IPBAVEvents_SinkHelper helper = new _IPBAVEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_RButtonDownDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_LButtonDown, storing the handler in m_IndexEndDelegate.
        /// </summary>
        public void add_IndexEnd(_IPBAVEvents_IndexEndEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IPBAVEvents_SinkHelper helper = new _IPBAVEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_IndexEndDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_LButtonDown, storing the handler in m_FileEndDelegate.
        /// </summary>
        public void add_FileEnd(_IPBAVEvents_FileEndEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IPBAVEvents_SinkHelper helper = new _IPBAVEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_FileEndDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Does not contact the connection point. That waits for the first add, so building a
        /// provider with no subscribers opens nothing.
        /// </summary>
        public _IPBAVEvents_EventProvider(object pContainer)
        {
            // The cast asks the COM object for IConnectionPointContainer and throws
            // InvalidCastException if it does not implement it. A null argument passes the cast,
            // and the failure only shows up at the first add.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
        }

        /// <summary>
        /// Removes the first helper whose LButtonDown delegate equals the given one. Delegate
        /// equality compares target and method, so a different delegate instance for the same
        /// method and object still matches. If nothing matches, or nothing was ever added, the call
        /// does nothing. The three remove methods below repeat these steps for their own delegate
        /// field.
        /// </summary>
        public void remove_LButtonDown(_IPBAVEvents_LButtonDownEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                // Null list means there is no connection, either before the first add or after the
                // last remove, so there is nothing to unadvise.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before any removal. The loop bound and the last-helper check
                    // below both use this starting size.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IPBAVEvents_SinkHelper helper = (_IPBAVEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // The null check skips helpers that were created for other events and
                            // hold a null in this field.
                            if ((helper.m_LButtonDownDelegate != null) && helper.m_LButtonDownDelegate.Equals(value))
                            {
                                // Only the first match is removed. If the same handler was added
                                // twice, a second remove is needed for the second helper.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Passing the stored cookie stops the control from calling this
                                // helper. The helper is already out of the list, so if Unadvise
                                // throws, it is not retried, and the exception leaves after the
                                // finally releases the lock.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before RemoveAt. For example, a count of 1
                                // means the list is now empty, so the connection point is released
                                // and both fields are reset. A count of 3 leaves 2 helpers and
                                // keeps the connection open.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // The break ends the loop right after the removal, so the shifted
                                // indices after RemoveAt are never read.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as remove_LButtonDown, matching on m_RButtonDownDelegate.
        /// </summary>
        public void remove_RButtonDown(_IPBAVEvents_RButtonDownEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IPBAVEvents_SinkHelper helper = (_IPBAVEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_RButtonDownDelegate != null) && helper.m_RButtonDownDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as remove_LButtonDown, matching on m_IndexEndDelegate.
        /// </summary>
        public void remove_IndexEnd(_IPBAVEvents_IndexEndEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IPBAVEvents_SinkHelper helper = (_IPBAVEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_IndexEndDelegate != null) && helper.m_IndexEndDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as remove_LButtonDown, matching on m_FileEndDelegate.
        /// </summary>
        public void remove_FileEnd(_IPBAVEvents_FileEndEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IPBAVEvents_SinkHelper helper = (_IPBAVEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_FileEndDelegate != null) && helper.m_FileEndDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Explicit interface events. They send += and -= on _IPBAVEvents_Event through the locked
        /// add and remove methods, so every managed subscription becomes a COM Advise or Unadvise.
        /// </summary>
        event _IPBAVEvents_LButtonDownEventHandler _IPBAVEvents_Event.LButtonDown
        {
            add { this.add_LButtonDown(value); }
            remove { this.remove_LButtonDown(value); }
        }

        event _IPBAVEvents_RButtonDownEventHandler _IPBAVEvents_Event.RButtonDown
        {
            add { this.add_RButtonDown(value); }
            remove { this.remove_RButtonDown(value); }
        }

        event _IPBAVEvents_IndexEndEventHandler _IPBAVEvents_Event.IndexEnd
        {
            add { this.add_IndexEnd(value); }
            remove { this.remove_IndexEnd(value); }
        }

        event _IPBAVEvents_FileEndEventHandler _IPBAVEvents_Event.FileEnd
        {
            add { this.add_FileEnd(value); }
            remove { this.remove_FileEnd(value); }
        }

        /// <summary>
        /// Does not unadvise any remaining helpers or release the connection point. It only runs
        /// Finalize and then stops later finalization.
        /// </summary>
        public void Dispose()
        {
            // Gets Object.Finalize by reflection, because a protected method cannot be called on
            // this instance directly from here, and invokes it on this instance.
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // Tells the garbage collector not to run this object's finalizer again after the
            // explicit call above.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Callback interface that the control calls with decoded data. Being IUnknown-based, calls
    /// bind by vtable slot in declaration order, so the method's position and signature must match
    /// the native interface.
    /// </summary>
    [ComImport, Guid("AEC61839-1D27-41E8-9881-2B517B7D8A06"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDecCB
    {
        /// <summary>
        /// The runtime supplies the body as a COM call. Struct marshaling turns the object
        /// parameters into VARIANTs, and varData is passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DecNotify([In, MarshalAs(UnmanagedType.Struct)] ref object varData, [In] int nSize, [In, MarshalAs(UnmanagedType.Struct)] object context);
    }

    /// <summary>
    /// Callback registered through IPBAV.RegisterDrawDCFun. The control calls DrawNotify with a
    /// device-context handle passed as an int.
    /// </summary>
    [ComImport, Guid("212FBE47-F20E-4CDD-93C2-5CBAD8AE9237"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawCB
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawNotify([In] int hDC);
    }

    /// <summary>
    /// The control's main dual interface. Late-bound callers reach members by DispId, and
    /// early-bound calls use vtable order. Reordering or renumbering members would send calls to
    /// the wrong native method.
    /// </summary>
    [ComImport, Guid("9476973B-EDB9-4D84-A1F4-8C06925210CD"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IPBAV
    {
        /// <summary>
        /// BStr marshaling passes the .NET string as a COM BSTR.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenFile([In, MarshalAs(UnmanagedType.BStr)] string sFile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void CloseFile();
        /// <summary>
        /// The buffer travels as a VARIANT by reference. [In, Out] copies the caller's object in
        /// and any value the control writes back out to the caller's variable.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenStream([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pFileHeadBuf, [In] int nSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void CloseStream();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetStreamOpenMode();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetStreamOpenMode([In] int nMode);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InputData([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pBuf, [In] int nSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void Play();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Pause();
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Slow();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void Fast();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void Stop();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PlayBack();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        void OneByOne();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void OneByOneBack();
        /// <summary>
        /// bool parameters in COM interop marshal by default as VARIANT_BOOL.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPlaySpeed([In] int nSpeed, [In] bool bSlow);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenSound();
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseSound();
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetVolume();
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetVolume([In] int nVolume);
        /// <summary>
        /// pSaturation is ref, unlike the other three out parameters, so the caller must initialize
        /// it and its value is sent to the control as well as read back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        void GetVideoColor(out int pBrightness, out int pContrast, ref int pSaturation, out int pHue);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetVideoColor(int nBrightness, int nContrast, int nSaturation, int nHue);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPicQuality(out bool bHightQuality);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPicQuality([In] bool bHightQuality);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        void GetCurrentFrameNum(out int pFrameNum);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetCurrentFrameNum([In] int nFrameNum);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetCurrFrameRate(out int pFrameRate);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPlayedTimeEx(out int pTime);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        void SetPlayedTimeEx([In] int nTime);
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPlayPos(out float pPos);
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPlayPos([In] float fPos);
        /// <summary>
        /// The control can replace pBuffer with the file-head data and reports the length through
        /// pSize. The caller reads both after the call returns.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFileHead([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pBuffer, out int pSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        void GetFileTime(out int nTime);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFileTimeMilliSec(ref int pTime);
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPictureSize(out int pWidth, out int pHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)]
        void GetFileTotalFrames(out int pFrames);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        void GetPlayedFrames(out int nFrames);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        void GetDynamicBPS(out double pBps);
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetAverageBPS(out double pBps);
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPlayOption([In] int bEnableDisplay, [In] int bEnableSound);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        void SetParseOnly([In] bool bParseOnly);
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Snapshot([In, MarshalAs(UnmanagedType.BStr)] string sFile);
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDecFrameInfo(out int pWidth, out int pHeight, out int pStamp, out int pFrameRate);
        /// <summary>
        /// The callback and context are given to the control. varContext is marshaled as a VARIANT
        /// and is passed back to IDecCB.DecNotify as its context argument.
        /// </summary>
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDecCallBackEx([In, MarshalAs(UnmanagedType.Interface)] IDecCB pDecCB, [In] int nOutFormat, [In, MarshalAs(UnmanagedType.Struct)] object varContext);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30)]
        void SetParseCallBackEx([In, MarshalAs(UnmanagedType.Interface)] IParseCB pParse, [In, MarshalAs(UnmanagedType.Struct)] object varContext);
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetParseInfo(out byte pcbAlgorithm, out byte pcbVersion, out int pdwDTS, out ulong pETS, out ulong pulOffset);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        void GetParseEncrypt(out int pEncryptFlag, out int pEncryptKey, out int pEncryptText);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        void GetParseOSD(out int pOsdFlag, out int pOsdLines, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pOsd, out int pSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        void GetParseData([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pHeader, out int pHeaderSize, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pData, out int pDataSize);
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableIndexThread([In] bool bEnable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        void SetDisplayScale([In] int nType);
        /// <summary>
        /// The control receives the IDrawCB reference and calls DrawNotify on it.
        /// </summary>
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RegisterDrawDCFun([In, MarshalAs(UnmanagedType.Interface)] IDrawCB pDrawCB);
    }

    /// <summary>
    /// Callback interface named in IPBAV.SetParseCallBackEx. Like IDecCB, it binds by vtable order
    /// and passes back the caller's context as a VARIANT.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C31D1A19-F9CE-4E48-9A85-31401CABA314")]
    public interface IParseCB
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ParseNotify([In] int dwFrameNumber, [In] int wFrameType, [In] int wWidth, int wHeight, [In, MarshalAs(UnmanagedType.Struct)] object context);
    }
}
