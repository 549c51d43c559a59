// Stand-in for the native player control behind CLSID 0529B2D2-F06F-4A1A-BE15-48E80D03CA71, a
// Windows ActiveX decoder and renderer of H.264 recordings that can't be had here. It splits H.264
// Annex-B input into frames and plays through them on a timer, 25 frames a second at normal speed,
// and raises the _IPBAVEvents events through its connection point. It decodes nothing, plays no
// sound and draws no picture: its window stays black.
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    using HBPlayCtrlLib;

    [Guid("0529B2D2-F06F-4A1A-BE15-48E80D03CA71")]
    public class PBAVControl : Control, IPBAV, IConnectionPointContainer
    {
        private const int FrameRate = 25;
        private const int FrameTime = 1000 / FrameRate;

        private readonly EventPoint events = new EventPoint();
        private readonly Timer clock = new Timer { Interval = 10 };
        // Frames fall due as time passes at the present speed; each tick shows those due.
        private readonly Stopwatch watch = new Stopwatch();
        private double due;
        // The input: a file's bytes, or what a stream has been given so far; null while closed.
        private List<byte> data;
        private byte[] head = new byte[0];
        private bool isStream;
        // Offsets in data where frames begin; for a stream the last one is complete only once the
        // next one begins.
        private readonly List<int> starts = new List<int>();
        private int scanned;
        private int count;
        private int current;
        private int played;
        private int direction;
        private double speed = 1;
        private int streamMode;
        private int volume;
        private int brightness, contrast, saturation, hue;
        private bool highQuality;
        private bool display = true;
        private bool parseOnly;
        private bool indexThread;
        private IParseCB parseCB;
        private object parseContext;
        private IDecCB decCB;
        private object decContext;
        private IDrawCB drawCB;

        public PBAVControl()
        {
            BackColor = Color.Black;
            clock.Tick += Tick;
        }

        public void OpenFile(string sFile)
        {
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(sFile);
            }
            catch (Exception e)
            {
                throw new COMException("Cannot read " + sFile + ": " + e.Message);
            }
            Open(bytes, false);
            Split(true);
            if (count == 0)
            {
                CloseFile();
                throw new COMException(sFile + " holds no H.264 frame.");
            }
            head = data.GetRange(0, starts[0]).ToArray();
            if (indexThread)
            {
                Raise(sink => sink.IndexEnd());
            }
        }

        public void CloseFile()
        {
            Hold();
            data = null;
            head = new byte[0];
            starts.Clear();
            scanned = 0;
            count = 0;
            current = 0;
            played = 0;
        }

        public void OpenStream(ref object pFileHeadBuf, int nSize)
        {
            Open(new byte[0], true);
            head = Bytes(pFileHeadBuf, nSize);
        }

        public void CloseStream()
        {
            CloseFile();
        }

        public int GetStreamOpenMode()
        {
            return streamMode;
        }

        public void SetStreamOpenMode(int nMode)
        {
            streamMode = nMode;
        }

        public void InputData(ref object pBuf, int nSize)
        {
            if (data != null && isStream)
            {
                data.AddRange(Bytes(pBuf, nSize));
                Split(false);
            }
        }

        public void Play()
        {
            Run(1);
        }

        public void PlayBack()
        {
            Run(-1);
        }

        public void Pause()
        {
            Hold();
        }

        public void Stop()
        {
            if (data != null)
            {
                Hold();
                Seek(0);
            }
        }

        public void OneByOne()
        {
            Step(1);
        }

        public void OneByOneBack()
        {
            Step(-1);
        }

        public void Fast()
        {
            SetSpeed(speed * 2);
        }

        public void Slow()
        {
            SetSpeed(speed / 2);
        }

        public void SetPlaySpeed(int nSpeed, bool bSlow)
        {
            SetSpeed(bSlow ? 1.0 / nSpeed : nSpeed);
        }

        // No sound is played, so there is nothing to open or close.
        public void OpenSound() { }
        public void CloseSound() { }

        public int GetVolume()
        {
            return volume;
        }

        public void SetVolume(int nVolume)
        {
            volume = nVolume;
        }

        public void GetVideoColor(out int pBrightness, out int pContrast, ref int pSaturation, out int pHue)
        {
            pBrightness = brightness;
            pContrast = contrast;
            pSaturation = saturation;
            pHue = hue;
        }

        public void SetVideoColor(int nBrightness, int nContrast, int nSaturation, int nHue)
        {
            brightness = nBrightness;
            contrast = nContrast;
            saturation = nSaturation;
            hue = nHue;
        }

        public void GetPicQuality(out bool bHightQuality)
        {
            bHightQuality = highQuality;
        }

        public void SetPicQuality(bool bHightQuality)
        {
            highQuality = bHightQuality;
        }

        public void GetCurrentFrameNum(out int pFrameNum)
        {
            pFrameNum = current;
        }

        public void SetCurrentFrameNum(int nFrameNum)
        {
            Seek(nFrameNum);
        }

        public void GetCurrFrameRate(out int pFrameRate)
        {
            pFrameRate = (int) (FrameRate * speed);
        }

        public void GetPlayedTimeEx(out int pTime)
        {
            pTime = current * FrameTime;
        }

        public void SetPlayedTimeEx(int nTime)
        {
            Seek(nTime / FrameTime);
        }

        public void GetPlayPos(out float pPos)
        {
            pPos = count == 0 ? 0 : (float) current / count;
        }

        public void SetPlayPos(float fPos)
        {
            Seek(Math.Min((int) (fPos * count), count - 1));
        }

        public void GetFileHead(ref object pBuffer, out int pSize)
        {
            pBuffer = head.Clone();
            pSize = head.Length;
        }

        public void GetFileTime(out int nTime)
        {
            nTime = count * FrameTime / 1000;
        }

        public void GetFileTimeMilliSec(ref int pTime)
        {
            pTime = count * FrameTime;
        }

        public void GetPictureSize(out int pWidth, out int pHeight)
        {
            // This stub always reports a picture of 0 by 0, because it decodes nothing; a decoder
            // that renders H.264 reports the width and height of the picture it decoded.
            pWidth = 0;
            pHeight = 0;
        }

        public void GetFileTotalFrames(out int pFrames)
        {
            pFrames = count;
        }

        public void GetPlayedFrames(out int nFrames)
        {
            nFrames = played;
        }

        public void GetDynamicBPS(out double pBps)
        {
            pBps = count == 0 ? 0 : 8.0 * Frame(current).Length * FrameRate;
        }

        public void GetAverageBPS(out double pBps)
        {
            pBps = count == 0 ? 0 : 8.0 * (End(count - 1) - starts[0]) * FrameRate / count;
        }

        public void SetPlayOption(int bEnableDisplay, int bEnableSound)
        {
            display = bEnableDisplay != 0;
        }

        public void SetParseOnly(bool bParseOnly)
        {
            parseOnly = bParseOnly;
        }

        public void Snapshot(string sFile)
        {
            using (Bitmap picture = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                // The saved image is a blank bitmap the size of the control, at least 1 by 1, not
                // a decoded frame.
                picture.Save(sFile);
            }
        }

        public void GetDecFrameInfo(out int pWidth, out int pHeight, out int pStamp, out int pFrameRate)
        {
            GetPictureSize(out pWidth, out pHeight);
            GetPlayedTimeEx(out pStamp);
            GetCurrFrameRate(out pFrameRate);
        }

        public void SetDecCallBackEx(IDecCB pDecCB, int nOutFormat, object varContext)
        {
            decCB = pDecCB;
            decContext = varContext;
        }

        public void SetParseCallBackEx(IParseCB pParse, object varContext)
        {
            parseCB = pParse;
            parseContext = varContext;
        }

        public void GetParseInfo(out byte pcbAlgorithm, out byte pcbVersion, out int pdwDTS, out ulong pETS, out ulong pulOffset)
        {
            pcbAlgorithm = 0;
            pcbVersion = 0;
            GetPlayedTimeEx(out pdwDTS);
            pETS = 0;
            pulOffset = count == 0 ? 0 : (ulong) starts[current];
        }

        public void GetParseEncrypt(out int pEncryptFlag, out int pEncryptKey, out int pEncryptText)
        {
            pEncryptFlag = 0;
            pEncryptKey = 0;
            pEncryptText = 0;
        }

        public void GetParseOSD(out int pOsdFlag, out int pOsdLines, ref object pOsd, out int pSize)
        {
            pOsdFlag = 0;
            pOsdLines = 0;
            pSize = 0;
        }

        public void GetParseData(ref object pHeader, out int pHeaderSize, ref object pData, out int pDataSize)
        {
            GetFileHead(ref pHeader, out pHeaderSize);
            byte[] frame = count == 0 ? new byte[0] : Frame(current);
            pData = frame;
            pDataSize = frame.Length;
        }

        public void EnableIndexThread(bool bEnable)
        {
            indexThread = bEnable;
        }

        // The picture is not decoded, so there is nothing to scale.
        public void SetDisplayScale(int nType) { }

        public void RegisterDrawDCFun(IDrawCB pDrawCB)
        {
            drawCB = pDrawCB;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IPBAVEvents).GUID)
            {
                throw new COMException("No connection point for " + riid, unchecked((int) 0x80040200));
            }
            ppCP = events;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                Raise(sink => sink.LButtonDown(e.X, e.Y));
            }
            else if (e.Button == MouseButtons.Right)
            {
                Raise(sink => sink.RButtonDown(e.X, e.Y));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (display && drawCB != null)
            {
                IntPtr hdc = e.Graphics.GetHdc();
                try
                {
                    drawCB.DrawNotify(hdc.ToInt32());
                }
                finally
                {
                    e.Graphics.ReleaseHdc(hdc);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                clock.Dispose();
            }
            base.Dispose(disposing);
        }

        private static byte[] Bytes(object buffer, int size)
        {
            byte[] bytes = new byte[size];
            Array.Copy((byte[]) buffer, bytes, size);
            return bytes;
        }

        private void Open(byte[] bytes, bool stream)
        {
            CloseFile();
            data = new List<byte>(bytes);
            isStream = stream;
            SetSpeed(1);
        }

        // Finds the frames in the input not yet scanned. A coded slice (NAL type 1 or 5) whose
        // first_mb_in_slice is 0, that is whose first bit after the NAL header is 1, begins a
        // frame. With whole set the input is complete and its last frame runs to its end.
        private void Split(bool whole)
        {
            for (; scanned + 4 < data.Count; scanned++)
            {
                int type = data[scanned + 3] & 0x1f;
                if (data[scanned] == 0 && data[scanned + 1] == 0 && data[scanned + 2] == 1
                    && (type == 1 || type == 5) && (data[scanned + 4] & 0x80) != 0)
                {
                    starts.Add(scanned);
                }
            }
            for (int complete = whole ? starts.Count : starts.Count - 1; count < complete; count++)
            {
                if (parseCB != null)
                {
                    parseCB.ParseNotify(count, data[starts[count] + 3] & 0x1f, 0, 0, parseContext);
                }
            }
        }

        private int End(int frame)
        {
            return frame + 1 < starts.Count ? starts[frame + 1] : data.Count;
        }

        private byte[] Frame(int frame)
        {
            return data.GetRange(starts[frame], End(frame) - starts[frame]).ToArray();
        }

        // The frame that a step in the given direction shows: the first one while none was shown.
        private int Next(int step)
        {
            return played == 0 ? 0 : current + step;
        }

        private void Show(int frame)
        {
            current = frame;
            played++;
            if (decCB != null && !parseOnly)
            {
                object bytes = Frame(frame);
                decCB.DecNotify(ref bytes, ((byte[]) bytes).Length, decContext);
            }
            Invalidate();
        }

        private void Seek(int frame)
        {
            if (frame >= 0 && frame < count)
            {
                Show(frame);
            }
        }

        private void Run(int step)
        {
            if (data != null)
            {
                direction = step;
                due = 0;
                watch.Restart();
                clock.Start();
            }
        }

        private void Hold()
        {
            direction = 0;
            clock.Stop();
        }

        private void Step(int step)
        {
            if (data != null)
            {
                Hold();
                Seek(Next(step));
            }
        }

        private void SetSpeed(double value)
        {
            if (data != null)
            {
                speed = Math.Max(1.0 / 16, Math.Min(16, value));
            }
        }

        private void Tick(object sender, EventArgs e)
        {
            due += watch.Elapsed.TotalMilliseconds * speed / FrameTime;
            watch.Restart();
            while (due >= 1 && clock.Enabled)
            {
                due--;
                int next = Next(direction);
                if (next >= count && isStream)
                {
                    // A stream waits for more frames.
                    due = 0;
                }
                else if (next >= count)
                {
                    Hold();
                    Raise(sink => sink.FileEnd());
                }
                else if (next < 0)
                {
                    Hold();
                }
                else
                {
                    Show(next);
                }
            }
        }

        private void Raise(Action<_IPBAVEvents> call)
        {
            foreach (_IPBAVEvents sink in new List<_IPBAVEvents>(events.Sinks.Values))
            {
                call(sink);
            }
        }

        // The connection point for _IPBAVEvents: each advised sink is kept under its own cookie.
        private class EventPoint : IConnectionPoint
        {
            public readonly Dictionary<int, _IPBAVEvents> Sinks = new Dictionary<int, _IPBAVEvents>();
            private int lastCookie;

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++lastCookie;
                Sinks.Add(pdwCookie, (_IPBAVEvents) pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                Sinks.Remove(dwCookie);
            }

            public void GetConnectionInterface(out Guid pIID) { pIID = typeof(_IPBAVEvents).GUID; }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
        }
    }
}
