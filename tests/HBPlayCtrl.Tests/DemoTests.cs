/*
 * Tests that drive Form1 as a user would, through its buttons and, by reflection, its private
 * OpenFile method and m_bStart flag, checking the hosted AxPBAV player, the progress bar and
 * whether the form is still polling. The stub PBAVControl plays at 25 frames a second, so a
 * 25-frame file ends after about a second and the speed arithmetic below follows from its
 * doubling, halving and 1/16 to 16 clamp. The extern alias reaches the AxHost exception type by
 * way of the demo's own assembly. Parallel runs are turned off because each test pumps the shared
 * message loop and one test scans Application.OpenForms, where another test's windows would also
 * show up.
 */
extern alias demo;

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AxHBPlayCtrlLib;
using CSharpDemo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HBPlayCtrl.Tests
{
    public class DemoTests
    {
        [Fact]
        public void TheProgramStartsWithItsWindow()
        {
            // Showing the form must make it visible, with the caption that Form1 sets.
            Demo.Run((form, player) =>
            {
                Assert.True(form.Visible);
                Assert.Equal("C#Demo", form.Text);
            });
        }

        [Fact]
        public void ACallWithoutTheControlObjectIsRefused()
        {
            // A player that was never shown never gets a window handle, so the stub host never
            // creates its control object and the wrapper has nothing to call.
            using (AxPBAV player = new AxPBAV())
            {
                var ex = Assert.Throws<demo::System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => player.Play());
                // The refusal has to name the call that failed.
                Assert.Contains("Play", ex.Message);
            }
        }

        [Fact]
        public void OpenPlaysTheFileWithTheBarFollowingItToTheEnd()
        {
            Demo.Run((form, player) =>
            {
                ProgressBar bar = (ProgressBar) form.Controls["progressBar1"];
                bool ended = false;
                // The highest bar value seen while pumping, so the test can tell that the bar
                // moved before the end reset it.
                int most = 0;
                bool elsewhere = false;
                player.FileEnd += (sender, e) => ended = true;
                // The bar is a window of the UI thread: the polling timer must not set it from another.
                bar.Invalidated += (sender, e) => elsewhere |= form.InvokeRequired;

                // 25 frames at 25 a second play for about one second; opening must also start the
                // form's polling at once.
                Demo.Call(form, "OpenFile", Demo.File(25));
                Assert.True(Demo.Polling(form));
                // Pumps until FileEnd is raised, sampling the bar on every pass.
                Assert.True(Demo.Pump(() => { most = Math.Max(most, bar.Value); return ended; }));

                // The bar must have been seen part way, between 1 and 99, and never set off the UI
                // thread.
                Assert.InRange(most, 1, 99);
                Assert.False(elsewhere);
                // After the end the form resets the bar, stops polling and closes the file, so the
                // player reports no frames.
                Assert.Equal(0, bar.Value);
                Assert.False(Demo.Polling(form));
                player.GetFileTotalFrames(out int frames);
                Assert.Equal(0, frames);
            });
        }

        [Fact]
        public void TheButtonsDriveThePlayer()
        {
            int frame = 0, rate, frames;
            // Keeps the player so that, after Demo.Run disposes the form, the test can check it.
            AxPBAV closed = null;
            Demo.Run((form, player) =>
            {
                closed = player;
                Action<string> click = name => ((Button) form.Controls[name]).PerformClick();
                ProgressBar bar = (ProgressBar) form.Controls["progressBar1"];
                Demo.Call(form, "OpenFile", Demo.File(100));

                // Opening must start playback on its own, so waiting until frame 3 is shown proves
                // that it runs.
                Assert.True(Demo.Pump(() => { player.GetCurrentFrameNum(out frame); return frame >= 3; }));
                click("Pause");
                player.GetCurrentFrameNum(out int held);
                // About 200 ms, roughly five frames at normal speed, must pass without the paused
                // frame changing.
                Demo.Pump(() => false, 200);
                player.GetCurrentFrameNum(out frame);
                Assert.Equal(held, frame);

                // Stop holds and seeks to frame 0, which is shown, so the frame is 0 and the form
                // resets the bar.
                click("Stop");
                player.GetCurrentFrameNum(out frame);
                Assert.Equal(0, frame);
                Assert.Equal(0, bar.Value);

                // After Stop a frame has been played, so each step moves from the current frame: 0
                // to 1, to 2, then back to 1.
                click("OneByOne");
                click("OneByOne");
                click("OneByOneBack");
                player.GetCurrentFrameNum(out frame);
                Assert.Equal(1, frame);

                // Fast doubles the speed from 1 to 2, giving 25 × 2 = 50 frames a second.
                click("Fast");
                player.GetCurrFrameRate(out rate);
                Assert.Equal(50, rate);
                // Two Slows halve 2 to 1 and then to 0.5; 25 × 0.5 = 12.5 is truncated to 12.
                click("Slow");
                click("Slow");
                player.GetCurrFrameRate(out rate);
                Assert.Equal(12, rate);
                // From 0.5, eight doublings give 1, 2, 4, 8, 16, and then stay at 16 because of
                // the clamp, so the rate is 25 × 16 = 400.
                for (int i = 0; i < 8; i++)
                {
                    click("Fast");
                }
                player.GetCurrFrameRate(out rate);
                Assert.Equal(400, rate);

                // From frame 50, playing backward at 16 times normal speed must soon pass below
                // 45.
                player.SetCurrentFrameNum(50);
                click("PlayBack");
                Assert.True(Demo.Pump(() => { player.GetCurrentFrameNum(out frame); return frame < 45; }));

                // Closing must drop the file and stop the form's polling.
                click("AVClose");
                player.GetFileTotalFrames(out frames);
                Assert.Equal(0, frames);
                Assert.False(Demo.Polling(form));

                // A file is opened just before the form is disposed; the check after Demo.Run
                // shows that disposing the form closed it.
                Demo.Call(form, "OpenFile", Demo.File(10));
            });
            closed.GetFileTotalFrames(out frames);
            Assert.Equal(0, frames);
        }

        [Fact]
        public void AFileWithoutFramesGivesAMessageBox()
        {
            // Text without any H.264 start code gives the player no frames, so its OpenFile throws
            // and the form has to report the failure.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".264");
            File.WriteAllText(file, "no video here\n");
            Demo.Run((form, player) =>
            {
                string shown = null;
                // The message box is modal, so OpenFile does not return until it closes; this
                // timer ticks inside the box's message loop, finds the box as the open form with a
                // private msgbox_text field, keeps its text and closes it.
                Timer closer = new Timer { Interval = 50 };
                closer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms)
                    {
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null)
                        {
                            shown = (string) text.GetValue(box);
                            closer.Stop();
                            box.Close();
                            return;
                        }
                    }
                };
                closer.Start();

                Demo.Call(form, "OpenFile", file);
                // Only after the box has closed does OpenFile return here.
                closer.Dispose();

                // The box must name the file, and the failed open must leave the form not polling.
                Assert.Contains(file, shown);
                Assert.False(Demo.Polling(form));
            });
        }
    }
}
