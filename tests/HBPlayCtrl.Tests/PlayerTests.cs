/*
 * Tests AxPBAV hosted in Form1, as the program hosts it, with the stub PBAVControl behind it. They
 * cover events raised by the control and reaching the wrapper's handlers, stream input that plays
 * as its frames become complete, seeks that keep frame, time and position consistent, and the
 * parse and decode callbacks. Frames come from Demo.Frames, each 14 bytes made of two 7-byte
 * slices, so byte counts and positions below are multiples of 14.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HBPlayCtrlLib;
using Xunit;

namespace HBPlayCtrl.Tests
{
    // AxPBAV's calls, hosted in the demo's window as the program hosts it.
    public class PlayerTests
    {
        /// <summary>
        /// Records both kinds of callback: each parse as "context frame:type", and each decode as a
        /// copy of the first nSize bytes it was given.
        /// </summary>
        private class Callbacks : IParseCB, IDecCB
        {
            public readonly List<string> Parsed = new List<string>();
            public readonly List<byte[]> Decoded = new List<byte[]>();

            public void ParseNotify(int dwFrameNumber, int wFrameType, int wWidth, int wHeight, object context)
            {
                Parsed.Add(context + " " + dwFrameNumber + ":" + wFrameType);
            }

            public void DecNotify(ref object varData, int nSize, object context)
            {
                Assert.Equal("dec", context);
                Decoded.Add(((byte[]) varData).Take(nSize).ToArray());
            }
        }

        [Fact]
        public void TheControlsEventsReachAxPBAV()
        {
            Demo.Run((form, player) =>
            {
                List<string> events = new List<string>();
                player.LButtonDown += (sender, e) => events.Add("L " + e.x + "," + e.y);
                player.RButtonDown += (sender, e) => events.Add("R " + e.x + "," + e.y);
                player.IndexEnd += (sender, e) => events.Add("IndexEnd");
                player.FileEnd += (sender, e) => events.Add("FileEnd");
                // OnMouseDown is protected, so it is invoked by reflection on the hosted control
                // to stand in for left and right clicks at known points.
                MethodInfo press = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                press.Invoke(player.GetOcx(), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 20, 0) });
                press.Invoke(player.GetOcx(), new object[] { new MouseEventArgs(MouseButtons.Right, 1, 30, 40, 0) });

                // With the index thread enabled, OpenFile raises IndexEnd before it returns.
                player.EnableIndexThread(true);
                player.OpenFile(Demo.File(5));
                // Seeking to 4, the last of 5 frames, means the first frame Play steps to is 5,
                // which is past the end, so FileEnd follows at once.
                player.SetCurrentFrameNum(4);
                player.Play();
                Assert.True(Demo.Pump(() => events.Contains("FileEnd")));

                // The events must arrive in the order they were caused.
                Assert.Equal(new[] { "L 10,20", "R 30,40", "IndexEnd", "FileEnd" }, events);
            });
        }

        [Fact]
        public void AStreamPlaysItsFramesAsTheyComeAndWaitsForMore()
        {
            Demo.Run((form, player) =>
            {
                int frame = 0, frames;
                object head = Demo.Head;
                // The bytes given as the stream's head are kept apart from the frame data and
                // returned later by GetFileHead.
                player.OpenStream(ref head, Demo.Head.Length);
                player.Play();
                bool ended = false;
                player.FileEnd += (sender, e) => ended = true;

                // Three whole frames and half of the fourth: the third is complete only once the
                // fourth begins.
                byte[] input = Demo.Frames(6);
                // 49 bytes = 3 × 14 + 7, so frame starts are found at 0, 14, 28 and 42; with only
                // the first slice of frame 3 present, frames 0 to 2 count as complete.
                object part = input.Take(3 * 14 + 7).ToArray();
                player.InputData(ref part, 3 * 14 + 7);
                player.GetFileTotalFrames(out frames);
                Assert.Equal(3, frames);
                // Play shows frames up to 2 and then waits, because a stream has no end until more
                // data comes.
                Assert.True(Demo.Pump(() => { player.GetCurrentFrameNum(out frame); return frame == 2; }));
                // 200 ms later the frame is unchanged and no FileEnd has been raised, since a
                // stream never ends that way.
                Demo.Pump(() => false, 200);
                player.GetCurrentFrameNum(out frame);
                Assert.Equal(2, frame);
                Assert.False(ended);

                // The rest adds starts at 56 and 70, so frames 0 to 4 are complete; frame 5 stays
                // incomplete because no later frame begins.
                object rest = input.Skip(3 * 14 + 7).ToArray();
                player.InputData(ref rest, input.Length - (3 * 14 + 7));
                Assert.True(Demo.Pump(() => { player.GetCurrentFrameNum(out frame); return frame == 4; }));
                // Each shown frame counts once: 0 to 2 before the wait and 3 to 4 after it, 5 in
                // all.
                player.GetPlayedFrames(out int played);
                Assert.Equal(5, played);
                object got = null;
                player.GetFileHead(ref got, out int size);
                Assert.Equal(Demo.Head, (byte[]) got);
                Assert.Equal(Demo.Head.Length, size);
            });
        }

        [Fact]
        public void SeekingMovesTheFrameThatTimeAndPositionReport()
        {
            Demo.Run((form, player) =>
            {
                int frame, time;
                float pos;
                player.OpenFile(Demo.File(50));

                // 0.5 × 50 frames = frame 25, and 25 × 40 ms = 1000 ms.
                player.SetPlayPos(0.5f);
                player.GetCurrentFrameNum(out frame);
                player.GetPlayedTimeEx(out time);
                Assert.Equal(25, frame);
                Assert.Equal(1000, time);

                // Frame 10 of 50 is position 0.2 and 10 × 40 = 400 ms.
                player.SetCurrentFrameNum(10);
                player.GetPlayPos(out pos);
                player.GetPlayedTimeEx(out time);
                Assert.Equal(0.2f, pos);
                Assert.Equal(400, time);

                // 1200 / 40 ms = frame 30; frame 50 is outside 0 to 49 and is ignored, so the
                // position stays 30 / 50 = 0.6.
                player.SetPlayedTimeEx(1200);
                player.SetCurrentFrameNum(50);
                player.GetPlayPos(out pos);
                Assert.Equal(0.6f, pos);

                // Position 1 would be frame 50, so it is held to the last frame, 49.
                player.SetPlayPos(1f);
                player.GetCurrentFrameNum(out frame);
                Assert.Equal(49, frame);

                // An unreadable file must be refused with a COMException that names its path.
                var ex = Assert.Throws<COMException>(() => player.OpenFile("/no/such/file.264"));
                Assert.Contains("/no/such/file.264", ex.Message);
            });
        }

        [Fact]
        public void CallbacksSeeEachFrameParsedAndEachFrameShown()
        {
            Demo.Run((form, player) =>
            {
                Callbacks callbacks = new Callbacks();
                // Parse callbacks fire while OpenFile splits the file: the first frame's NAL type
                // is 5, an IDR, and the later frames' type is 1.
                player.SetParseCallBackEx(callbacks, "parse");
                player.SetDecCallBackEx(callbacks, 0, "dec");
                player.OpenFile(Demo.File(3));
                Assert.Equal(new[] { "parse 0:5", "parse 1:1", "parse 2:1" }, callbacks.Parsed);

                // With nothing played yet, the first step shows frame 0 and the second frame 1;
                // each decode carries the whole 14-byte frame, both slices, without the head.
                player.OneByOne();
                player.OneByOne();
                byte[] frames = Demo.Frames(3);
                Assert.Equal(new[] { frames.Take(14).ToArray(), frames.Skip(14).Take(14).ToArray() }, callbacks.Decoded);

                // In parse-only mode a step still shows a frame but makes no decode callback, so
                // the count stays at 2.
                player.SetParseOnly(true);
                player.OneByOne();
                Assert.Equal(2, callbacks.Decoded.Count);
            });
        }
    }
}
