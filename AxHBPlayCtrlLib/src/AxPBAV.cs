/*
 * Exposes an ActiveX control to Windows Forms by hosting it in an AxHost subclass and forwarding
 * each call to its IPBAV interface. AttachInterfaces stores that interface in the ocx field, and
 * every public method first checks the field, then passes its arguments through unchanged. Events
 * go the other way: CreateSink connects an AxPBAVEventMulticaster to the control's _IPBAVEvents
 * connection point, the multicaster wraps each callback's arguments in an event object, and the
 * parent's internal Raise methods invoke the delegates that the public event accessors collected.
 * DetachSink later disconnects that connection point.
 */
namespace AxHBPlayCtrlLib {
    
    
    /// <summary>
    /// DefaultEventAttribute makes LButtonDown the event the Forms designer wires up by default,
    /// and DesignTimeVisible lets the control appear on design surfaces. The ClsidAttribute value
    /// must match the class id string given to the base constructor.
    /// </summary>
    [System.ComponentModel.DefaultEventAttribute("LButtonDown")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{0529b2d2-f06f-4a1a-be15-48e80d03ca71}")]
    public class AxPBAV : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Stays null until AttachInterfaces succeeds. Each forwarding method tests it and throws
        /// InvalidActiveXStateException instead of calling through a null reference, so calls made
        /// before the control exists, or after a failed cast, fail with a clear state error.
        /// </summary>
        private HBPlayCtrlLib.IPBAV ocx;
        
        /// <summary>
        /// Kept in a field so the sink object stays referenced for as long as the connection point
        /// holds it. Created anew on each CreateSink call.
        /// </summary>
        private AxPBAVEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Holds the connection point advise made in CreateSink. DetachSink needs it to disconnect.
        /// It stays null if CreateSink failed.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegates for the four public events. The add and remove accessors combine into
        /// and remove from these fields, and the internal Raise methods read them.
        /// </summary>
        private _IPBAVEvents_LButtonDownEventHandler _IPBAVEvents_LButtonDownEvent;
        
        private _IPBAVEvents_RButtonDownEventHandler _IPBAVEvents_RButtonDownEvent;
        
        /// <summary>
        /// IndexEnd and FileEnd carry no data from the control, so they use the plain EventHandler
        /// with empty EventArgs.
        /// </summary>
        private System.EventHandler _IPBAVEvents_IndexEndEvent;
        
        private System.EventHandler _IPBAVEvents_FileEndEvent;
        
        /// <summary>
        /// AxHost uses this class id string to create the underlying COM object when the control is
        /// created. Nothing is attached yet, so ocx is still null after construction.
        /// </summary>
        public AxPBAV() : 
                base("0529b2d2-f06f-4a1a-be15-48e80d03ca71") {
        }

        /// <summary>
        /// The Synchronized attribute makes each accessor lock on this instance, so two threads
        /// subscribing at once cannot lose a handler when the delegate field is read, combined and
        /// written back.
        /// </summary>
        public event _IPBAVEvents_LButtonDownEventHandler LButtonDown {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                _IPBAVEvents_LButtonDownEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                _IPBAVEvents_LButtonDownEvent -= value;
            }
        }
        
        /// <summary>
        /// Same locking pattern as LButtonDown. Handlers receive a _IPBAVEvents_RButtonDownEvent
        /// with the coordinates the control reported.
        /// </summary>
        public event _IPBAVEvents_RButtonDownEventHandler RButtonDown {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                _IPBAVEvents_RButtonDownEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                _IPBAVEvents_RButtonDownEvent -= value;
            }
        }
        
        /// <summary>
        /// Raised only when the control calls IndexEnd on the sink. Handlers get the AxPBAV as
        /// sender and an empty EventArgs.
        /// </summary>
        public event System.EventHandler IndexEnd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                _IPBAVEvents_IndexEndEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                _IPBAVEvents_IndexEndEvent -= value;
            }
        }
        
        /// <summary>
        /// Raised when the control calls FileEnd on the sink, with the same sender and empty
        /// arguments as IndexEnd.
        /// </summary>
        public event System.EventHandler FileEnd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                _IPBAVEvents_FileEndEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                _IPBAVEvents_FileEndEvent -= value;
            }
        }
        
        /// <summary>
        /// Each forwarding method follows one pattern. It throws when ocx is null, naming the
        /// method and the MethodInvoke kind, and otherwise returns whatever the control writes to
        /// the out parameters. Any error raised by the control itself reaches the caller unchanged.
        /// </summary>
        public virtual void GetFileTime(out int nTime) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFileTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetFileTime(out nTime);
        }
        
        /// <summary>
        /// Unlike GetFileTime, this takes ref, so C# requires the caller to assign pTime before the
        /// call. The control may then overwrite it.
        /// </summary>
        public virtual void GetFileTimeMilliSec(ref int pTime) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFileTimeMilliSec", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetFileTimeMilliSec(ref pTime);
        }
        
        /// <summary>
        /// Both dimensions come back in a single call to the control, so they describe the same
        /// moment.
        /// </summary>
        public virtual void GetPictureSize(out int pWidth, out int pHeight) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPictureSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetPictureSize(out pWidth, out pHeight);
        }
        
        public virtual void GetFileTotalFrames(out int pFrames) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFileTotalFrames", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetFileTotalFrames(out pFrames);
        }
        
        public virtual void GetPlayedFrames(out int nFrames) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPlayedFrames", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetPlayedFrames(out nFrames);
        }
        
        /// <summary>
        /// Returns a double rather than an int. Nothing in the wrapper computes or averages the
        /// rate; the value is whatever the control reports, as it is for GetAverageBPS.
        /// </summary>
        public virtual void GetDynamicBPS(out System.Double pBps) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDynamicBPS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetDynamicBPS(out pBps);
        }
        
        public virtual void GetAverageBPS(out System.Double pBps) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAverageBPS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetAverageBPS(out pBps);
        }
        
        /// <summary>
        /// Both flags are ints, not bools, and are passed to the control without conversion. Any
        /// value range is enforced only by the control.
        /// </summary>
        public virtual void SetPlayOption(int bEnableDisplay, int bEnableSound) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPlayOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPlayOption(bEnableDisplay, bEnableSound);
        }
        
        /// <summary>
        /// A bool is passed straight through here, unlike the int flags of SetPlayOption.
        /// </summary>
        public virtual void SetParseOnly(bool bParseOnly) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetParseOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetParseOnly(bParseOnly);
        }
        
        /// <summary>
        /// The path string is handed to the control as given. The wrapper does no validation or
        /// path resolution, and no file access of its own.
        /// </summary>
        public virtual void Snapshot(string sFile) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Snapshot", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Snapshot(sFile);
        }
        
        /// <summary>
        /// Four values come back from one call, so width, height, stamp and frame rate all belong
        /// to the same decoded frame.
        /// </summary>
        public virtual void GetDecFrameInfo(out int pWidth, out int pHeight, out int pStamp, out int pFrameRate) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDecFrameInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetDecFrameInfo(out pWidth, out pHeight, out pStamp, out pFrameRate);
        }
        
        /// <summary>
        /// Passes a COM callback object, an int format code and an arbitrary context object to the
        /// control. The wrapper keeps no reference to any of them.
        /// </summary>
        public virtual void SetDecCallBackEx(HBPlayCtrlLib.IDecCB pDecCB, int nOutFormat, object varContext) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDecCallBackEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDecCallBackEx(pDecCB, nOutFormat, varContext);
        }
        
        /// <summary>
        /// Same shape as SetDecCallBackEx but without an output format. The context object is
        /// forwarded as is.
        /// </summary>
        public virtual void SetParseCallBackEx(HBPlayCtrlLib.IParseCB pParse, object varContext) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetParseCallBackEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetParseCallBackEx(pParse, varContext);
        }
        
        /// <summary>
        /// The outputs mix widths: two bytes, one int and two 64-bit unsigned values. Callers must
        /// use matching variable types because out parameters allow no implicit conversion.
        /// </summary>
        public virtual void GetParseInfo(out byte pcbAlgorithm, out byte pcbVersion, out int pdwDTS, out ulong pETS, out ulong pulOffset) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetParseInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetParseInfo(out pcbAlgorithm, out pcbVersion, out pdwDTS, out pETS, out pulOffset);
        }
        
        public virtual void GetParseEncrypt(out int pEncryptFlag, out int pEncryptKey, out int pEncryptText) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetParseEncrypt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetParseEncrypt(out pEncryptFlag, out pEncryptKey, out pEncryptText);
        }
        
        /// <summary>
        /// pOsd is ref object, so the caller supplies an initial object, possibly null, and may
        /// receive a different object back. pSize is reported separately from that object.
        /// </summary>
        public virtual void GetParseOSD(out int pOsdFlag, out int pOsdLines, ref object pOsd, out int pSize) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetParseOSD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetParseOSD(out pOsdFlag, out pOsdLines, ref pOsd, out pSize);
        }
        
        /// <summary>
        /// Header and data each come back as a ref object with its own out size. Treat each size as
        /// the one reported for its paired object rather than checking it against that object's
        /// length.
        /// </summary>
        public virtual void GetParseData(ref object pHeader, out int pHeaderSize, ref object pData, out int pDataSize) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetParseData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetParseData(ref pHeader, out pHeaderSize, ref pData, out pDataSize);
        }
        
        /// <summary>
        /// The bool goes straight to the control. Completion of any indexing is signalled through
        /// the IndexEnd event, not through this call's return.
        /// </summary>
        public virtual void EnableIndexThread(bool bEnable) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableIndexThread", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableIndexThread(bEnable);
        }
        
        /// <summary>
        /// The int type code is forwarded unchanged. The wrapper defines no constants for it.
        /// </summary>
        public virtual void SetDisplayScale(int nType) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDisplayScale", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDisplayScale(nType);
        }
        
        /// <summary>
        /// Registers a COM draw callback with the control. Nothing is stored on the managed side.
        /// </summary>
        public virtual void RegisterDrawDCFun(HBPlayCtrlLib.IDrawCB pDrawCB) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RegisterDrawDCFun", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RegisterDrawDCFun(pDrawCB);
        }
        
        /// <summary>
        /// Opens a file by path. Play position, frame and time queries further down operate on
        /// whatever the control currently has open, and FileEnd is the event that reports reaching
        /// the end.
        /// </summary>
        public virtual void OpenFile(string sFile) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OpenFile(sFile);
        }
        
        /// <summary>
        /// Forwards the close request. The wrapper keeps no state of its own, so nothing changes on
        /// the managed side.
        /// </summary>
        public virtual void CloseFile() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CloseFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseFile();
        }
        
        /// <summary>
        /// The header buffer travels as ref object together with a separate size. The wrapper does
        /// not compare nSize with the buffer, so the two must agree before the call.
        /// </summary>
        public virtual void OpenStream(ref object pFileHeadBuf, int nSize) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OpenStream(ref pFileHeadBuf, nSize);
        }
        
        public virtual void CloseStream() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CloseStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseStream();
        }
        
        /// <summary>
        /// One of the two forwarding methods besides GetVolume that returns a value directly
        /// instead of through an out parameter.
        /// </summary>
        public virtual int GetStreamOpenMode() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetStreamOpenMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetStreamOpenMode();
        }
        
        public virtual void SetStreamOpenMode(int nMode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetStreamOpenMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetStreamOpenMode(nMode);
        }
        
        /// <summary>
        /// Same buffer-plus-size contract as OpenStream. Each call forwards one chunk, and the
        /// wrapper neither copies nor queues data itself.
        /// </summary>
        public virtual void InputData(ref object pBuf, int nSize) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InputData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InputData(ref pBuf, nSize);
        }
        
        /// <summary>
        /// The transport commands that follow (Play, Pause, Slow, Fast, Stop, PlayBack and the
        /// single-step pair) take no arguments and return nothing. Any result or failure is the
        /// control's own, surfaced only as an exception from the COM call.
        /// </summary>
        public virtual void Play() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Play", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Play();
        }
        
        public virtual void Pause() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pause", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Pause();
        }
        
        public virtual void Slow() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Slow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Slow();
        }
        
        public virtual void Fast() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Fast", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Fast();
        }
        
        public virtual void Stop() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Stop();
        }
        
        public virtual void PlayBack() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayBack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PlayBack();
        }
        
        public virtual void OneByOne() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OneByOne", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OneByOne();
        }
        
        public virtual void OneByOneBack() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OneByOneBack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OneByOneBack();
        }
        
        /// <summary>
        /// The speed value and the slow flag are forwarded as a pair. Their meaning and range are
        /// defined by the control.
        /// </summary>
        public virtual void SetPlaySpeed(int nSpeed, bool bSlow) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPlaySpeed", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPlaySpeed(nSpeed, bSlow);
        }
        
        public virtual void OpenSound() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenSound", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OpenSound();
        }
        
        public virtual void CloseSound() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CloseSound", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseSound();
        }
        
        /// <summary>
        /// Returns the control's current volume as an int. SetVolume below forwards its argument
        /// without clamping.
        /// </summary>
        public virtual int GetVolume() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetVolume();
        }
        
        public virtual void SetVolume(int nVolume) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetVolume(nVolume);
        }
        
        /// <summary>
        /// Saturation is ref while the other three are out, so the caller must initialize the
        /// saturation variable before calling even though the rest need no initial value.
        /// </summary>
        public virtual void GetVideoColor(out int pBrightness, out int pContrast, ref int pSaturation, out int pHue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVideoColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetVideoColor(out pBrightness, out pContrast, ref pSaturation, out pHue);
        }
        
        /// <summary>
        /// All four color values are passed in one call, so the control receives them together
        /// rather than one at a time.
        /// </summary>
        public virtual void SetVideoColor(int nBrightness, int nContrast, int nSaturation, int nHue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVideoColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetVideoColor(nBrightness, nContrast, nSaturation, nHue);
        }
        
        public virtual void GetPicQuality(out bool bHightQuality) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPicQuality", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetPicQuality(out bHightQuality);
        }
        
        public virtual void SetPicQuality(bool bHightQuality) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPicQuality", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPicQuality(bHightQuality);
        }
        
        /// <summary>
        /// Pairs with SetCurrentFrameNum. The frame number is forwarded unchanged, with no bounds
        /// check against GetFileTotalFrames.
        /// </summary>
        public virtual void GetCurrentFrameNum(out int pFrameNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCurrentFrameNum", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetCurrentFrameNum(out pFrameNum);
        }
        
        public virtual void SetCurrentFrameNum(int nFrameNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCurrentFrameNum", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetCurrentFrameNum(nFrameNum);
        }
        
        public virtual void GetCurrFrameRate(out int pFrameRate) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCurrFrameRate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetCurrFrameRate(out pFrameRate);
        }
        
        /// <summary>
        /// Pairs with SetPlayedTimeEx. Both use int values that the wrapper does not convert.
        /// </summary>
        public virtual void GetPlayedTimeEx(out int pTime) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPlayedTimeEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetPlayedTimeEx(out pTime);
        }
        
        public virtual void SetPlayedTimeEx(int nTime) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPlayedTimeEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPlayedTimeEx(nTime);
        }
        
        /// <summary>
        /// Position is a single-precision float both here and in SetPlayPos. No range is enforced
        /// on the managed side.
        /// </summary>
        public virtual void GetPlayPos(out System.Single pPos) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPlayPos", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetPlayPos(out pPos);
        }
        
        public virtual void SetPlayPos(float fPos) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPlayPos", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPlayPos(fPos);
        }
        
        /// <summary>
        /// Returns the header through ref object plus a size. The result can be fed back into
        /// OpenStream, which takes the same kind of buffer and size.
        /// </summary>
        public virtual void GetFileHead(ref object pBuffer, out int pSize) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFileHead", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetFileHead(ref pBuffer, out pSize);
        }
        
        /// <summary>
        /// Called by AxHost to hook up events. It uses ocx, so it depends on AttachInterfaces
        /// having set it. Any exception, for example when the control offers no matching connection
        /// point, is swallowed. The control then still accepts method calls but never raises
        /// events.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxPBAVEventMulticaster(this);
                // Advises the multicaster on the control's _IPBAVEvents connection point. From
                // here on the control's callbacks land in the multicaster methods.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(HBPlayCtrlLib._IPBAVEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Disconnects the advise made in CreateSink. If CreateSink had failed, cookie is null, and
        /// the resulting exception is swallowed by the same empty catch.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called by AxHost once the COM object exists. The cast to IPBAV is what every forwarding
        /// method relies on. If it throws, the catch leaves ocx null, so later calls raise
        /// InvalidActiveXStateException instead of failing here.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((HBPlayCtrlLib.IPBAV)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called only by the multicaster. With no subscribers the field is null and the event is
        /// dropped silently. Each Raise method passes sender through, which the multicaster sets to
        /// this control.
        /// </summary>
        internal void RaiseOnLButtonDown(object sender, _IPBAVEvents_LButtonDownEvent e) {
            if ((this._IPBAVEvents_LButtonDownEvent != null)) {
                this._IPBAVEvents_LButtonDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnRButtonDown(object sender, _IPBAVEvents_RButtonDownEvent e) {
            if ((this._IPBAVEvents_RButtonDownEvent != null)) {
                this._IPBAVEvents_RButtonDownEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same null check as the button events. A missing handler is not an error.
        /// </summary>
        internal void RaiseOnIndexEnd(object sender, System.EventArgs e) {
            if ((this._IPBAVEvents_IndexEndEvent != null)) {
                this._IPBAVEvents_IndexEndEvent(sender, e);
            }
        }
        
        internal void RaiseOnFileEnd(object sender, System.EventArgs e) {
            if ((this._IPBAVEvents_FileEndEvent != null)) {
                this._IPBAVEvents_FileEndEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Carries the click coordinates exactly as the control passed them to the sink. The fields are
    /// public and mutable, so one handler can change what later handlers see.
    /// </summary>
    public class _IPBAVEvents_LButtonDownEvent {
            
            public int x;
            
            public int y;
            
            public _IPBAVEvents_LButtonDownEvent(int x, int y) {
                    this.x = x;
                    this.y = y;
                }
        }
    
    /// <summary>
    /// Same layout as the left-button event object, built from the RButtonDown callback's
    /// coordinates.
    /// </summary>
    public class _IPBAVEvents_RButtonDownEvent {
            
            public int x;
            
            public int y;
            
            public _IPBAVEvents_RButtonDownEvent(int x, int y) {
                    this.x = x;
                    this.y = y;
                }
        }
    
    /// <summary>
    /// Signature for LButtonDown handlers. The RButtonDown delegate below differs only in its
    /// argument type.
    /// </summary>
    public delegate void _IPBAVEvents_LButtonDownEventHandler(object sender, _IPBAVEvents_LButtonDownEvent e);
    
    public delegate void _IPBAVEvents_RButtonDownEventHandler(object sender, _IPBAVEvents_RButtonDownEvent e);
    
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so the control
    /// sees this object only through the _IPBAVEvents interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxPBAVEventMulticaster : HBPlayCtrlLib._IPBAVEvents {
        
        /// <summary>
        /// Set once in the constructor. Every callback forwards to it, so a sink serves exactly one
        /// host control.
        /// </summary>
        private AxPBAV parent;
        
        public AxPBAVEventMulticaster(AxPBAV parent) {
            this.parent = parent;
        }

        /// <summary>
        /// Invoked by the control through the connection point. It wraps x and y in a new event
        /// object for each call, then hands it to the parent.
        /// </summary>
        public virtual void LButtonDown(int x, int y) {
            _IPBAVEvents_LButtonDownEvent e = new _IPBAVEvents_LButtonDownEvent(x, y);
            // The parent, not the multicaster, is passed as sender, so handlers see the AxPBAV
            // they subscribed to.
            this.parent.RaiseOnLButtonDown(parent, e);
        }
        
        public virtual void RButtonDown(int x, int y) {
            _IPBAVEvents_RButtonDownEvent e = new _IPBAVEvents_RButtonDownEvent(x, y);
            this.parent.RaiseOnRButtonDown(parent, e);
        }
        
        /// <summary>
        /// No data arrives with this callback, so a fresh empty EventArgs is created and the parent
        /// passed as sender, as FileEnd does below.
        /// </summary>
        public virtual void IndexEnd() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnIndexEnd(parent, e);
        }
        
        public virtual void FileEnd() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnFileEnd(parent, e);
        }
    }
}
