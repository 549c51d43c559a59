using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AxHBPlayCtrlLib;
using CSharpDemo;

namespace HBPlayCtrl.Tests
{
    // Runs the demo's window for a test and makes the test's H.264 input.
    internal static class Demo
    {
        public static readonly byte[] Head = { 0, 0, 0, 1, 0x67, 0x42, 0x00, 0x1e, 0, 0, 0, 1, 0x68, 0xce, 0x38, 0x80 };

        public static void Run(Action<Form1, AxPBAV> test)
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Application.DoEvents();
                test(form, (AxPBAV) form.Controls["axPBAV1"]);
            }
        }

        // Pumps the window's messages until the condition holds or the time is up.
        public static bool Pump(Func<bool> until, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        public static object Call(Form1 form, string method, params object[] args)
        {
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        public static bool Polling(Form1 form)
        {
            return (bool) typeof(Form1).GetField("m_bStart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Frames of two slices each: an IDR frame, then P frames; the second slice of a frame has
        // first_mb_in_slice > 0 (its first bit is 0), so it continues the frame.
        public static byte[] Frames(int count)
        {
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < count; i++)
            {
                byte header = (byte) (i == 0 ? 0x65 : 0x41);
                bytes.AddRange(new byte[] { 0, 0, 1, header, 0x88, 0x21, (byte) (i + 1), 0, 0, 1, header, 0x40, 0x22, 0x33 });
            }
            return bytes.ToArray();
        }

        public static string File(int frames)
        {
            List<byte> bytes = new List<byte>(Head);
            bytes.AddRange(Frames(frames));
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".264");
            System.IO.File.WriteAllBytes(path, bytes.ToArray());
            return path;
        }
    }
}
