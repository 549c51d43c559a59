/*
 * Declares the managed side of a native COM control. PBAVClass is the creatable coclass, and every
 * member body is supplied by the runtime's COM interop, so all behaviour happens in the native
 * object. Outgoing calls are matched by DispId: strings are marshaled as BSTR and object buffers
 * as VARIANT. Notifications come back through the _IPBAVEvents DispIds, and each one reaches the
 * matching delegate type declared at the bottom.
 */
namespace HBPlayCtrlLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM coclass wrapper: the runtime routes every extern member to the native object by DispId,
    /// so the numbers must match the type library exactly. ClassInterfaceType.None means no
    /// class interface is generated; callers reach members only through IPBAV, PBAV and the event
    /// interface. The source string lists one event interface and must keep its double null
    /// terminator.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), Guid("0529B2D2-F06F-4A1A-BE15-48E80D03CA71"), ComSourceInterfaces("HBPlayCtrlLib._IPBAVEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class PBAVClass : IPBAV, PBAV, _IPBAVEvents_Event
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means there is no IL body to edit. The path is
        /// sent as a BSTR, so a null string arrives natively as a null BSTR rather than an empty
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void OpenFile([In, MarshalAs(UnmanagedType.BStr)] string sFile);
        /// <summary>
        /// None of these methods sets PreserveSig, so a failing HRESULT from the native call
        /// surfaces as an exception, not as a return value.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseFile();
        /// <summary>
        /// pFileHeadBuf is marshaled as a VARIANT in both directions. Whatever VARIANT the native
        /// side leaves is converted back into the caller's variable. nSize travels separately and
        /// is not taken from the object by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void OpenStream([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pFileHeadBuf, [In] int nSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void CloseStream();
        /// <summary>
        /// The returned int is the native method's retval. GetStreamOpenMode and GetVolume return
        /// by value, while the other getters use out parameters; both forms marshal the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern int GetStreamOpenMode();
        /// <summary>
        /// DispIds 5 and 6 form a get/set pair on one value. The mode is a plain int with no
        /// managed enum, so no range is checked on this side.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetStreamOpenMode([In] int nMode);
        /// <summary>
        /// This uses the same two-way VARIANT marshaling as OpenStream. Because nSize is passed
        /// independently of pBuf, the marshaler does not compare it with the buffer's real length.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InputData([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pBuf, [In] int nSize);
        /// <summary>
        /// DispIds 8 to 15, from Play through OneByOneBack, take no arguments, so each is a bare
        /// dispatch call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern void Play();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Pause();
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Slow();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern void Fast();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PlayBack();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OneByOne();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OneByOneBack();
        /// <summary>
        /// DispIds switch between decimal and hex notation from here on; 0x10 is 16, continuing the
        /// run from 15. The bool is marshaled as VARIANT_BOOL, where true is -1.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPlaySpeed([In] int nSpeed, [In] bool bSlow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        public virtual extern void OpenSound();
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseSound();
        /// <summary>
        /// DispId 19 (0x13) is unused. CloseSound is 0x12 (18) and GetVolume is 20, so the
        /// numbering resumes after a gap.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern int GetVolume();
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVolume([In] int nVolume);
        /// <summary>
        /// pSaturation is declared ref while the other three are out. A caller must therefore
        /// assign it before the call, and its value is sent to the native side as well as read
        /// back.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetVideoColor(out int pBrightness, out int pContrast, ref int pSaturation, out int pHue);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVideoColor(int nBrightness, int nContrast, int nSaturation, int nHue);
        /// <summary>
        /// The out bool is converted from a VARIANT_BOOL, and any nonzero native value reads as
        /// true.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetPicQuality(out bool bHightQuality);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPicQuality([In] bool bHightQuality);
        /// <summary>
        /// DispIds 0x1a and 0x1b form a get/set pair on the frame number.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetCurrentFrameNum(out int pFrameNum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        public virtual extern void SetCurrentFrameNum([In] int nFrameNum);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetCurrFrameRate(out int pFrameRate);
        /// <summary>
        /// DispId 0x1d is 29 and the next one, written as 30, is 0x1e, so this pair stays
        /// consecutive despite the change of notation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        public virtual extern void GetPlayedTimeEx(out int pTime);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        public virtual extern void SetPlayedTimeEx([In] int nTime);
        /// <summary>
        /// The play position is a 4-byte float, whereas the two BPS getters below return 8-byte
        /// doubles.
        /// </summary>
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetPlayPos(out float pPos);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        public virtual extern void SetPlayPos([In] float fPos);
        /// <summary>
        /// pBuffer comes back as a VARIANT, and its length is reported separately in pSize.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFileHead([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pBuffer, out int pSize);
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFileTime(out int nTime);
        /// <summary>
        /// pTime is ref, not out, so it must be definitely assigned before the call even though the
        /// method reads a value.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFileTimeMilliSec(ref int pTime);
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetPictureSize(out int pWidth, out int pHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)]
        public virtual extern void GetFileTotalFrames(out int pFrames);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        public virtual extern void GetPlayedFrames(out int nFrames);
        /// <summary>
        /// UnmanagedType.R8 fixes the out value as an 8-byte double, matching the default for
        /// double.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetDynamicBPS([MarshalAs(UnmanagedType.R8)] out double pBps);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        public virtual extern void GetAverageBPS([MarshalAs(UnmanagedType.R8)] out double pBps);
        /// <summary>
        /// These two flags are ints, not bools, so they marshal as 4-byte integers rather than as
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        public virtual extern void SetPlayOption([In] int bEnableDisplay, [In] int bEnableSound);
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetParseOnly([In] bool bParseOnly);
        /// <summary>
        /// DispIds 0x2c and 0x2d (44 and 45) are unused. Snapshot is 0x2b and GetDecFrameInfo is
        /// 0x2e.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Snapshot([In, MarshalAs(UnmanagedType.BStr)] string sFile);
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetDecFrameInfo(out int pWidth, out int pHeight, out int pStamp, out int pFrameRate);
        /// <summary>
        /// The native side receives pDecCB as a COM interface pointer for the managed object.
        /// varContext is an in-only VARIANT, so native changes to it are not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        public virtual extern void SetDecCallBackEx([In, MarshalAs(UnmanagedType.Interface)] IDecCB pDecCB, [In] int nOutFormat, [In, MarshalAs(UnmanagedType.Struct)] object varContext);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30)]
        public virtual extern void SetParseCallBackEx([In, MarshalAs(UnmanagedType.Interface)] IParseCB pParse, [In, MarshalAs(UnmanagedType.Struct)] object varContext);
        /// <summary>
        /// pETS and pulOffset are 8-byte unsigned values. The algorithm and version come back as
        /// single unsigned bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x31)]
        public virtual extern void GetParseInfo(out byte pcbAlgorithm, out byte pcbVersion, out int pdwDTS, out ulong pETS, out ulong pulOffset);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        public virtual extern void GetParseEncrypt(out int pEncryptFlag, out int pEncryptKey, out int pEncryptText);
        /// <summary>
        /// pOsd is a VARIANT in both directions, and its size is reported separately in pSize
        /// alongside the flag and line count.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetParseOSD(out int pOsdFlag, out int pOsdLines, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pOsd, out int pSize);
        /// <summary>
        /// pHeader and pData are two independent two-way VARIANT buffers, each reporting its own
        /// size through its own out parameter.
        /// </summary>
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetParseData([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pHeader, out int pHeaderSize, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pData, out int pDataSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        public virtual extern void EnableIndexThread([In] bool bEnable);
        /// <summary>
        /// DispId 0x36 (54) is unused; SetDisplayScale is 0x37 and follows EnableIndexThread at
        /// 0x35.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        public virtual extern void SetDisplayScale([In] int nType);
        /// <summary>
        /// This uses the same interface-pointer handoff as SetDecCallBackEx and SetParseCallBackEx,
        /// with no context argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        public virtual extern void RegisterDrawDCFun([In, MarshalAs(UnmanagedType.Interface)] IDrawCB pDrawCB);
        /// <summary>
        /// These extern events carry no DispId because they are not outgoing calls. The runtime
        /// implements their add and remove accessors.
        /// </summary>
        public virtual extern event _IPBAVEvents_LButtonDownEventHandler LButtonDown;
        public virtual extern event _IPBAVEvents_RButtonDownEventHandler RButtonDown;
        /// <summary>
        /// IndexEnd takes no arguments and is raised from source DispId 3.
        /// </summary>
        public virtual extern event _IPBAVEvents_IndexEndEventHandler IndexEnd;
        /// <summary>
        /// FileEnd takes no arguments and is raised from source DispId 4.
        /// </summary>
        public virtual extern event _IPBAVEvents_FileEndEventHandler FileEnd;
    }

    /// <summary>
    /// Coclass interface: declaring a variable of this type and calling new on it creates
    /// PBAVClass, whose members come from IPBAV and the .NET event interface.
    /// </summary>
    [ComImport, Guid("9476973B-EDB9-4D84-A1F4-8C06925210CD"), CoClass(typeof(PBAVClass))]
    public interface PBAV : IPBAV, _IPBAVEvents_Event
    {
    }

    /// <summary>
    /// The control's events as .NET events; the runtime serves them through the event provider,
    /// which advises one sink helper on _IPBAVEvents for each handler.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_IPBAVEvents), typeof(_IPBAVEvents_EventProvider))]
    public interface _IPBAVEvents_Event
    {
        /// <summary>
        /// Each event here corresponds by name to a method of _IPBAVEvents, and its delegate must
        /// take the same parameters as that method.
        /// </summary>
        event _IPBAVEvents_LButtonDownEventHandler LButtonDown;
        event _IPBAVEvents_RButtonDownEventHandler RButtonDown;
        event _IPBAVEvents_IndexEndEventHandler IndexEnd;
        event _IPBAVEvents_FileEndEventHandler FileEnd;
    }

    /// <summary>
    /// InterfaceIsIDispatch makes this a dispatch-only source interface, so the native control
    /// raises these events through IDispatch::Invoke by DispId rather than by vtable slot.
    /// </summary>
    [ComImport, Guid("6FA5BC01-66A5-4B4C-8FFF-3B496DF7ACBA"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IPBAVEvents
    {
        /// <summary>
        /// DispIds here are out of declaration order on purpose; events are dispatched by number,
        /// so reordering the methods is harmless but renumbering breaks event delivery.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FileEnd();
        /// <summary>
        /// IndexEnd is DispId 3, and an empty argument list matches
        /// _IPBAVEvents_IndexEndEventHandler.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IndexEnd();
        /// <summary>
        /// LButtonDown is DispId 1 and carries two in-only 4-byte ints, the same shape as the
        /// LButtonDown handler delegate.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LButtonDown([In] int x, [In] int y);
        /// <summary>
        /// RButtonDown is DispId 2 with the same two-int shape as LButtonDown. The two are told
        /// apart only by their numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void RButtonDown([In] int x, [In] int y);
    }

    /// <summary>
    /// ComVisible false keeps these handler delegates out of the exported type library; they exist
    /// only for the managed event pattern.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IPBAVEvents_FileEndEventHandler();

    /// <summary>
    /// Its empty parameter list must stay in step with IndexEnd in _IPBAVEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IPBAVEvents_IndexEndEventHandler();

    /// <summary>
    /// x and y arrive in the order the native control passes them with DispId 1.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IPBAVEvents_LButtonDownEventHandler([In] int x, [In] int y);

    /// <summary>
    /// This mirrors the LButtonDown delegate for DispId 2, so a signature change must be made in
    /// both the interface and here.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IPBAVEvents_RButtonDownEventHandler([In] int x, [In] int y);
}
